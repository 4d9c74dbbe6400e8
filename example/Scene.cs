// Plays the engine's part for the scripts in src/: builds in code the scene that they expect, runs its
// frames, and turns typed player actions into the clicks, trigger and collision messages that Unity sends.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Static fields hold the objects that Build makes, so Main, Act and the tests can reach them
/// afterwards; each Build call replaces every one of them.
/// </summary>
public static class Scene {
	public static MainMenu menu;
	public static GameController game;
	public static GameObject car, traffic;
	/// <summary>
	/// The checkpoint action sends this as the trigger argument, so checkpoints see the car's own
	/// collider and not some other one.
	/// </summary>
	static Collider carCollider;
	public static Text timer;
	public static LevelObjectivesManager manager;
	public static List<LevelObjectives> checkpoints;
	/// <summary>
	/// The objects whose state Act reports: the hidden dialogues and every checkpoint, in the order
	/// they were made.
	/// </summary>
	static List<GameObject> shown;

	/// <summary>
	/// The first argument is the level number and the second is the car name. Actions are read one
	/// per line until input ends or no active object named PoliceCar is left, as happens after a
	/// scene load empties the scene.
	/// </summary>
	static void Main(string[] args) {
		Build(int.Parse(args[0]), args[1]);
		string line;
		while (GameObject.Find("PoliceCar") && (line = Console.ReadLine()) != null)
			Act(line);
	}

	public static void Build(int level, string carName) {
		// Loading empties the stub's scene, coroutines, camera and skybox, so a second Build
		// starts from nothing. The preferences set next survive because PlayerPrefs is not
		// cleared.
		Application.LoadLevel("Level");
		// These are set before the first frame so that the scripts' Awake and Start can read them.
		PlayerPrefs.SetInt("Level", level);
		PlayerPrefs.SetString("SelectedCArs", carName);
		shown = new();
		checkpoints = new();

		var camera = new GameObject("Main Camera");
		Camera.main = camera.AddComponent<Camera>();
		camera.AddComponent<AudioSource>();
		menu = new GameObject("MainMenu").AddComponent<MainMenu>();
		menu.clickSound = new AudioClip { name = "click" };
		menu.exitDialog = Hidden("ExitDialog");

		// Main and Act look the car up by this name to tell whether the scene still stands.
		car = new GameObject("PoliceCar");
		car.AddComponent<VehicleControl>();
		car.AddComponent<Rigidbody>();
		car.AddComponent<AudioSource>();
		// The body is the car's first child, which the printout below and the tests read through
		// GetChild(0). Its Police material stays unless a script swaps it.
		Child("Body", car).AddComponent<Renderer>().material = new Material { name = "Police" };
		carCollider = Child("Collision", car).AddComponent<Collider>();

		game = new GameObject("GameController").AddComponent<GameController>();
		game.NextObjective_Message = Hidden("NextObjectiveMessage");
		game.LevelCompleted_Dialogue = Hidden("LevelCompletedDialogue");
		game.LevelFailed_Dialogue = Hidden("LevelFailedDialogue");
		game.TimesUp_Dialogue = Hidden("TimesUpDialogue");
		timer = new GameObject("Timer").AddComponent<Text>();
		timer.gameObject.AddComponent<Timer>();

		traffic = new GameObject("TrafficCar");
		traffic.AddComponent<Pathss>();
		traffic.AddComponent<Animation>();
		traffic.AddComponent<TrafficCollision>().CrashSound = new AudioClip { name = "crash" };
		new GameObject("Race").AddComponent<Race>().pickuptruck = car.GetComponent<VehicleControl>();

		manager = new GameObject("LevelObjectivesManager").AddComponent<LevelObjectivesManager>();
		manager.mats = Materials("Blue", "Red", "Yellow", "Green");
		manager.sky = Materials("Dusk", "Night", "Snow", "Desert");
		// The start positions lie at x 100, 200, 300 and 400, so a test can tell from x alone
		// which one the car was moved to.
		manager.CarPositions = Enumerable.Range(1, 4).Select(i => new GameObject("Start" + i)).ToArray();
		for (int i = 0; i < 4; i++)
			manager.CarPositions[i].transform.position.x = 100 * (i + 1);
		// Ten levels of three checkpoints each give 30 entries in checkpoints; level n holds
		// indices 3n-3 to 3n-1.
		manager.Level_Objectives = Enumerable.Range(1, 10).Select(Level).ToArray();

		// One frame of 0.1 s runs the Awake and Start of every active script before the state is
		// printed.
		PlayerLoop.RunFrame(0.1f);
		Console.WriteLine("car {0} at x {1}, skybox {2}", car.transform.GetChild(0).GetComponent<Renderer>().material.name,
			car.transform.position.x, RenderSettings.skybox ? RenderSettings.skybox.name : "of the scene");
	}

	// One action of the player, then a frame, then what shows.
	public static void Act(string line) {
		var words = line.Split(' ');
		// The end of a level sets the time scale to 0, so the checkpoint and crash actions do
		// nothing after it.
		var physics = Time.timeScale > 0;
		// Activity counts the parent too, so the first active checkpoint is the next one to reach,
		// provided only the chosen level's parent is active, as the tests expect.
		var target = checkpoints.FirstOrDefault(c => c.gameObject.activeInHierarchy);
		// A wait of n seconds runs 10n frames of 0.1 s; "wait 0.5" gives 5.
		if (words[0] == "checkpoint" && physics && target)
			target.gameObject.SendMessage("OnTriggerEnter", carCollider);
		else if (words[0] == "crash" && physics)
			traffic.SendMessage("OnCollisionEnter", new Collision { gameObject = car });
		else if (words[0] == "wait")
			for (int i = 0; i < decimal.Parse(words[1]) * 10; i++)
				PlayerLoop.RunFrame(0.1f);
		else if (words[0] == "exit")
			menu.exitDialog.SetActive(true);
		else if (words[0].EndsWith("_OnClickListener") || words[0] == "privacy")
			menu.SendMessage(words[0]);
		// An action that loaded another scene has emptied the scene list, so Find gives null and
		// no frame or report follows.
		if (!GameObject.Find("PoliceCar"))
			return;
		// Every action ends with one more frame, so "wait 1" runs 11 frames, which is 1.1 s of
		// game time while the time scale is 1.
		PlayerLoop.RunFrame(0.1f);
		Console.WriteLine("timer {0}; showing: {1}", timer.text, string.Join(", ", shown.Where(g => g.activeInHierarchy).Select(g => g.name)));
	}

	// A level: a chain of checkpoints, each hidden until the one before it is reached.
	static GameObject Level(int level) {
		var parent = new GameObject("Level" + level);
		LevelObjectives previous = null;
		// Each new checkpoint becomes the NextTarget of the one before it, so the chain runs 1 to
		// 2 to 3 and the third has none.
		for (int i = 1; i <= 3; i++) {
			var checkpoint = Child("Level" + level + "Checkpoint" + i, parent);
			checkpoint.AddComponent<Renderer>();
			checkpoint.AddComponent<SphereCollider>();
			Child("Arrow", checkpoint);
			if (previous)
				previous.NextTarget = checkpoint;
			checkpoints.Add(previous = checkpoint.AddComponent<LevelObjectives>());
			checkpoint.SetActive(i == 1);
			shown.Add(checkpoint);
		}
		return parent;
	}

	static GameObject Child(string name, GameObject parent) {
		var child = new GameObject(name);
		// The stub's parent setter also appends to the parent's child list, which is what GetChild
		// indexes.
		child.transform.parent = parent.transform;
		return child;
	}

	/// <summary>
	/// Dialogues start hidden and are listed in shown, so Act reports when a script makes them
	/// visible.
	/// </summary>
	static GameObject Hidden(string name) {
		var hidden = new GameObject(name);
		hidden.SetActive(false);
		shown.Add(hidden);
		return hidden;
	}

	static Material[] Materials(params string[] names) {
		return names.Select(name => new Material { name = name }).ToArray();
	}
}

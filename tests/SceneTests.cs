/*
 * Drives the example scene through Scene.Build and Scene.Act and checks its objects, PlayerPrefs
 * and the printed output. Console output goes to a writer per test, so that sounds, ads, links and
 * scene loads can be matched as text. Each test builds its own scene first, and Build clears the
 * previous one. PlayerPrefs carry over between tests, which is why the removeAds test puts its key
 * back.
 */
using System;
using System.IO;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.Purchasing;
using Xunit;

// The scene and PlayerPrefs are shared, so these tests stay in one class and run one at a time.
public class SceneTests {
	StringWriter output = new StringWriter();

	/// <summary>
	/// xUnit makes a new instance for each test, so once SetOut points the console at it, each
	/// writer holds only that test's output.
	/// </summary>
	public SceneTests() { Console.SetOut(output); }

	static Renderer CarBody() { return Scene.car.transform.GetChild(0).GetComponent<Renderer>(); }

	[Fact]
	public void LevelSetupAndRaceStart() {
		Scene.Build(3, "BlueCar");
		// For level 3 with BlueCar the test expects the first material, the first start position,
		// the second skybox, and only the third level's parent active.
		Assert.Same(Scene.manager.mats[0], CarBody().material);
		Assert.Equal(Scene.manager.CarPositions[0].transform.position, Scene.car.transform.position);
		Assert.Same(Scene.manager.sky[1], RenderSettings.skybox);
		for (int i = 0; i < 10; i++)
			Assert.Equal(i == 2, Scene.manager.Level_Objectives[i].activeSelf);
	}

	[Fact]
	public void CheckpointChainFromTheCarsColliderEndsInLevelCompleted() {
		Scene.Build(1, "RedCar");
		// A collider that does not belong to the car is sent first, and the next-objective message
		// should stay hidden.
		Scene.checkpoints[0].gameObject.SendMessage("OnTriggerEnter", new GameObject("Bumper").AddComponent<Collider>());
		Assert.False(Scene.game.NextObjective_Message.activeSelf);
		Scene.Act("checkpoint");
		Assert.True(Scene.game.NextObjective_Message.activeSelf);
		Assert.False(Scene.checkpoints[0].gameObject.activeSelf);
		Assert.True(Scene.checkpoints[1].gameObject.activeSelf);
		// Reaching checkpoints 2 and 3 should end the level, stopping the car and setting the time
		// scale to 0.
		Scene.Act("checkpoint");
		Scene.Act("checkpoint");
		Assert.True(Scene.game.LevelCompleted_Dialogue.activeSelf);
		Assert.False(Scene.car.GetComponent<VehicleControl>().enabled);
		Assert.True(Scene.car.GetComponent<Rigidbody>().isKinematic);
		Assert.Equal(0, Time.timeScale);
	}

	[Fact]
	public void CountdownEndsInTimesUp() {
		Scene.Build(1, "BlueCar");
		Assert.Equal("1 : 59", Scene.timer.text);
		// Build's frame took 0.1 s. "wait 1" adds 1.1 s and "wait 119" adds another 119.1 s, which
		// runs past the two minutes of the countdown.
		Scene.Act("wait 1");
		Assert.Equal("1 : 58", Scene.timer.text);
		Scene.Act("wait 119");
		Assert.Equal("0 : 0", Scene.timer.text);
		Assert.True(Scene.game.TimesUp_Dialogue.activeSelf);
		Assert.False(Scene.timer.GetComponent<Timer>().enabled);
		Assert.Equal("GameOver", PlayerPrefs.GetString("LevelEnd"));
		Assert.Equal(1, PlayerPrefs.GetInt("timeUp"));
	}

	[Fact]
	public void TrafficCrashFailsTheLevelAndSoundsOnceIn4Seconds() {
		Scene.Build(2, "BlueCar");
		Scene.Act("crash");
		Assert.False(Scene.traffic.GetComponent<Pathss>().enabled);
		Assert.False(Scene.traffic.GetComponent<Animation>().isPlaying);
		Assert.True(Scene.game.LevelFailed_Dialogue.activeSelf);
		// A second crash straight after, well within four seconds, must not vibrate or sound
		// again, so the output should hold only one pair.
		Scene.traffic.SendMessage("OnCollisionEnter", new Collision { gameObject = Scene.car });
		Assert.Single(Regex.Matches(output.ToString(), "Vibrate\nSound: crash"));
	}

	[Fact]
	public void MainMenuButtons() {
		Scene.Build(1, "BlueCar");
		Scene.Act("exit");
		Assert.True(Scene.menu.exitDialog.activeSelf);
		Scene.Act("Exit_NoButton_OnClickListener");
		Assert.False(Scene.menu.exitDialog.activeSelf);
		Scene.Act("MoreButton_OnClickListener");
		Scene.Act("FeedbackButton_OnClickListener");
		Scene.Act("privacy");
		Scene.Act("PlayButton_OnClickListener");
		var text = output.ToString();
		// The five actions after exit are expected to sound four clicks.
		Assert.Equal(4, Regex.Matches(text, "Sound: click").Count);
		Assert.Contains("http://studio.example/moreapps.html", text);
		Assert.Contains("mailto:feedback@studio.example", text);
		Assert.Contains("http://studio.example/privacy.html", text);
		Assert.Contains("Interstitial ad\nLoad scene: CarChooseScene 1", text);
		// Play loaded another scene, so a fresh one is built before the yes button is clicked.
		Scene.Build(1, "BlueCar");
		Scene.Act("Exit_YesButton_OnClickListener");
		Assert.EndsWith("Sound: click\nQuit\n", output.ToString());
	}

	[Fact]
	public void RemoveAdsPurchaseStopsInterstitials() {
		Scene.Build(1, "BlueCar");
		try {
			new GameObject("Store").AddComponent<PurchaseResults>().Fulfill(new Product { definition = new ProductDefinition { id = "com.off.road.hill.climb.removeads" } });
			Scene.Act("PlayButton_OnClickListener");
			Assert.Contains("Banner ad hidden", output.ToString());
			Assert.DoesNotContain("Interstitial", output.ToString());
		} finally {
			// PlayerPrefs outlive this test, so the key is set back even when an assertion fails.
			PlayerPrefs.SetInt("removeAds", 0);
		}
	}

	[Fact]
	public void UnknownCarKeepsItsMaterialAndLevelFiveItsSkybox() {
		// An unknown car name should leave the Police material, and level 5 should set no skybox
		// and start at the third position.
		Scene.Build(5, "PinkCar");
		Assert.Equal("Police", CarBody().material.name);
		Assert.Null(RenderSettings.skybox);
		Assert.Equal(Scene.manager.CarPositions[2].transform.position, Scene.car.transform.position);
	}
}

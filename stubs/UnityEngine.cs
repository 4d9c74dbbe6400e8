// Stand-in for the Unity engine, not the engine itself: only the members that the scripts in src/ call,
// so that they compile and run here. What would reach the screen, the speaker or the phone is printed.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
	public class Object {
		public string name;
		/// <summary>
		/// Only a null reference counts as false here; Unity also gives false for an object that
		/// has been destroyed.
		/// </summary>
		public static implicit operator bool(Object o) => o != null;
		public override string ToString() => name;
	}

	public class GameObject : Object {
		internal static List<GameObject> scene = new();
		internal List<Component> components = new();
		public Transform transform;
		public bool activeSelf { get; private set; } = true;
		public GameObject gameObject => this;
		public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

		public GameObject(string name) {
			this.name = name;
			scene.Add(this);
			transform = AddComponent<Transform>();
		}

		public void SetActive(bool value) => activeSelf = value;

		public T AddComponent<T>() where T : Component, new() {
			var component = new T { gameObject = this };
			components.Add(component);
			return component;
		}

		public T GetComponent<T>() where T : Component => components.OfType<T>().FirstOrDefault();

		public static GameObject Find(string name) => scene.FirstOrDefault(g => g.name == name && g.activeInHierarchy);

		/// <summary>
		/// A message that no component handles is silently ignored here, while Unity by default
		/// logs an error for it.
		/// </summary>
		public void SendMessage(string method, object value = null) {
			foreach (var component in components.ToList())
				Call(component, method, value);
		}

		internal static void Call(object target, string method, object value = null) {
			var m = target.GetType().GetMethod(method, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance);
			if (m != null)
				m.Invoke(target, m.GetParameters().Length > 0 ? new[] { value } : null);
		}
	}

	public class Component : Object {
		public GameObject gameObject;
		public Transform transform => gameObject.transform;
		public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();

		public T GetComponentInParent<T>() where T : Component {
			for (var t = transform; t != null; t = t.parent)
				if (t.GetComponent<T>() is T found)
					return found;
			return null;
		}

		public void SendMessage(string method) => gameObject.SendMessage(method);
	}

	public class Transform : Component, IEnumerable {
		Transform parentTransform;
		List<Transform> children = new();
		public Vector3 position;
		public Transform parent {
			get => parentTransform;
			// Unlike in Unity, the old parent keeps this child in its list, and a null parent
			// throws.
			set { parentTransform = value; value.children.Add(this); }
		}
		public Transform GetChild(int index) => children[index];
		public IEnumerator GetEnumerator() => children.GetEnumerator();
	}

	public class RectTransform : Transform { }

	public struct Vector3 {
		public float x, y, z;
	}

	public class Behaviour : Component {
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour {
		internal bool awoken, started;
		internal static List<(IEnumerator routine, float due)> waiting = new();

		public void StartCoroutine(IEnumerator routine) => Resume(routine);

		static void Resume(IEnumerator routine) {
			if (routine.MoveNext())
				waiting.Add((routine, Time.time + ((routine.Current as WaitForSeconds)?.seconds ?? 0)));
		}

		internal static void ResumeDue() {
			var due = waiting.Where(w => w.due <= Time.time).ToList();
			waiting.RemoveAll(due.Contains);
			foreach (var w in due)
				Resume(w.routine);
		}
	}

	// The engine's player loop: one call runs one frame of the given seconds.
	public static class PlayerLoop {
		public static void RunFrame(float seconds) {
			Time.deltaTime = seconds * Time.timeScale;
			Time.time += Time.deltaTime;
			foreach (var s in Scripts().Where(s => !s.awoken)) {
				s.awoken = true;
				GameObject.Call(s, "Awake");
			}
			foreach (var s in Scripts().Where(s => s.enabled && !s.started)) {
				s.started = true;
				GameObject.Call(s, "Start");
			}
			foreach (var s in Scripts().Where(s => s.enabled))
				GameObject.Call(s, "Update");
			MonoBehaviour.ResumeDue();
		}

		static List<MonoBehaviour> Scripts() =>
			GameObject.scene.Where(g => g.activeInHierarchy).SelectMany(g => g.components).OfType<MonoBehaviour>().ToList();
	}

	public class Renderer : Behaviour { public Material material; }
	public class Collider : Behaviour { }
	public class SphereCollider : Collider { }
	public class Rigidbody : Component { public bool isKinematic; }
	public class Material : Object { }
	public class AudioClip : Object { }
	public class Collision { public GameObject gameObject; }

	public class Animation : Component {
		public bool isPlaying = true;
		public void Stop() => isPlaying = false;
	}

	public class AudioSource : Component {
		public void PlayOneShot(AudioClip clip) => Console.WriteLine("Sound: " + clip.name);
	}

	public class Camera : Component { public static Camera main; }

	public class WaitForSeconds {
		public float seconds;
		public WaitForSeconds(float seconds) => this.seconds = seconds;
	}

	public static class Debug {
		public static void Log(object message) => Console.WriteLine(message);
	}

	public static class Handheld {
		public static void Vibrate() => Console.WriteLine("Vibrate");
	}

	public static class RenderSettings { public static Material skybox; }

	public static class Time { public static float timeScale = 1, deltaTime, time; }

	public static class Application {
		public static void OpenURL(string url) => Console.WriteLine("Open URL: " + url);

		/// <summary>
		/// The scene is emptied at once here, whereas Unity finishes the load only at the end of
		/// the frame.
		/// </summary>
		public static void LoadLevel(string name) {
			Console.WriteLine("Load scene: " + name);
			EndScene();
		}

		public static void Quit() {
			Console.WriteLine("Quit");
			EndScene();
		}

		static void EndScene() {
			MonoBehaviour.waiting.Clear();
			GameObject.scene.Clear();
			Camera.main = null;
			RenderSettings.skybox = null;
		}
	}

	public static class PlayerPrefs {
		static Dictionary<string, object> prefs = new();
		public static int GetInt(string key) => prefs.TryGetValue(key, out var v) ? (int)v : 0;
		public static string GetString(string key) => prefs.TryGetValue(key, out var v) ? (string)v : "";
		public static void SetInt(string key, int value) => prefs[key] = value;
		public static void SetString(string key, string value) => prefs[key] = value;
		/// <summary>
		/// Preferences live only in memory here, while Unity writes them to storage.
		/// </summary>
		public static void Save() { }
	}
}

namespace UnityEngine.UI {
	public class Text : Component { public string text; }
}

namespace UnityEngine.Purchasing {
	public class Product { public ProductDefinition definition; }
	public class ProductDefinition { public string id; }
}

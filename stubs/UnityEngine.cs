// Stand-in for the Unity engine: only the members the scripts call, and a plain frame loop (Engine) that plays
// scenes built by the start. Nothing is drawn.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {

	/// <summary>
	/// Destroy takes effect at once, where Unity waits until the end of the frame, and a component
	/// passed to it is not removed, unlike in Unity.
	/// </summary>
	public class Object {

		// The object leaves the scene.
		public static void Destroy (Object obj) => Engine.objects.Remove(obj as GameObject);

		// Clones a prefab with its components into the running scene.
		public static Object Instantiate (Object original) {
			var prefab = (GameObject)original;
			// The copy keeps the prefab's name, where Unity adds "(Clone)" to it.
			var copy = new GameObject(prefab.name) { tag = prefab.tag };
			copy.transform.position = prefab.transform.position;
			foreach (var part in prefab.components) copy.Add(part.Clone());
			return copy;
		}
	}

	public class GameObject : Object {

		public string name, tag = "Untagged";
		public Transform transform = new Transform();
		internal List<Component> components = new List<Component>();
		internal bool started;

		public GameObject (string name, params Type[] parts) {
			this.name = name;
			foreach (var part in parts) Add((Component)Activator.CreateInstance(part));
			Engine.objects.Add(this);
		}

		internal void Add (Component part) {
			part.gameObject = this;
			components.Add(part);
		}

		public Renderer renderer => GetComponent<Renderer>();
		public T GetComponent<T> () => components.OfType<T>().FirstOrDefault();
		/// <summary>
		/// Gives null for any tag no object has, even one that is not defined, where Unity throws
		/// for an undefined tag.
		/// </summary>
		public static GameObject FindGameObjectWithTag (string tag) => Engine.objects.Find(o => o.tag == tag);
	}

	public class Component : Object {

		public GameObject gameObject;
		public Transform transform => gameObject.transform;
		public T GetComponent<T> () => gameObject.GetComponent<T>();
		internal Component Clone () => (Component)MemberwiseClone();
	}

	/// <summary>
	/// InvokeRepeating counts whole frames, unlike Unity's timing: delay and rate are rounded to
	/// steps of Time.deltaTime, so 1.8 s at 0.02 s is 90 frames.
	/// </summary>
	public class MonoBehaviour : Component {

		// Calls the named method once game time reaches delay, then every rate seconds.
		public void InvokeRepeating (string methodName, float delay, float rate) =>
			Engine.repeats.Add((this, methodName, Engine.frame + (int)Math.Round(delay / Time.deltaTime), (int)Math.Round(rate / Time.deltaTime)));
	}

	public class Transform { public Vector3 position; }
	public class Collider2D : Component { public float width = 0.5f, height = 0.5f; }
	public class Rigidbody2D : Component { }
	public class Renderer : Component { public bool enabled = true; }
	public class TextMesh : Component { public string text = ""; }

	public class Animator : Component {

		public List<string> triggers = new List<string>();
		public void SetTrigger (string name) => triggers.Add(name);
	}

	public struct Vector3 {

		public float x, y, z;
		public Vector3 (float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public float this[int index] => index == 0 ? x : index == 1 ? y : z;
	}

	public enum KeyCode { Escape }
	public enum ScreenOrientation { Portrait }

	public static class Input {

		public static Vector3 acceleration;
		public static bool escape;	// set by the start, held for one frame
		public static bool GetKeyUp (KeyCode key) => key == KeyCode.Escape && escape;
	}

	public static class Time { public static float deltaTime = 0.02f; }
	public static class Mathf { public static float Clamp (float value, float min, float max) => Math.Clamp(value, min, max); }
	public static class Screen { public static int sleepTimeout = -2; }
	public static class SleepTimeout { public const int NeverSleep = -1; }
	/// <summary>
	/// Never returns max, where Unity's float Range can.
	/// </summary>
	public static class Random { public static float Range (float min, float max) => min + (float)System.Random.Shared.NextDouble() * (max - min); }

	public static class PlayerPrefs {

		/// <summary>
		/// Kept in memory only, so the values are lost when the program ends, unlike Unity, which
		/// saves them.
		/// </summary>
		static Dictionary<string, int> keys = new Dictionary<string, int>();
		public static bool HasKey (string key) => keys.ContainsKey(key);
		public static int GetInt (string key) => keys.GetValueOrDefault(key);
		public static void SetInt (string key, int value) => keys[key] = value;
		public static void DeleteAll () => keys.Clear();
	}

	public static class Application {

		public static void LoadLevel (string name) => Engine.level = name;
		public static void Quit () => Engine.quit = true;
	}

	// The engine's part: the running scene and a frame step of Time.deltaTime.
	public static class Engine {

		public static Action<string> build;	// builds a scene by name
		public static string scene, level;
		public static bool quit;
		public static int frame;
		public static List<GameObject> objects = new List<GameObject>();
		internal static List<(MonoBehaviour target, string method, int first, int every)> repeats = new();
		static HashSet<(Collider2D, Collider2D)> touching = new();
		const float fallSpeed = 4f;

		public static void Step () {
			Settle();
			foreach (var (target, method, first, every) in repeats.ToArray())
				if (frame >= first && (frame - first) % every == 0) Call(target, method);
			Broadcast("FixedUpdate");
			foreach (var body in objects.Where(o => o.GetComponent<Rigidbody2D>() != null)) body.transform.position.y -= fallSpeed * Time.deltaTime;
			var boxes = objects.Select(o => o.GetComponent<Collider2D>()).Where(c => c != null).ToArray();
			var now = new HashSet<(Collider2D, Collider2D)>();
			for (int i = 0; i < boxes.Length; i++)
				for (int j = i + 1; j < boxes.Length; j++) {
					Collider2D a = boxes[i], b = boxes[j];
					Vector3 p = a.transform.position, q = b.transform.position;
					if (Math.Abs(p.x - q.x) < (a.width + b.width) / 2 && Math.Abs(p.y - q.y) < (a.height + b.height) / 2 && now.Add((a, b)) && !touching.Contains((a, b))) {
						Send(a.gameObject, "OnTriggerEnter2D", b);
						Send(b.gameObject, "OnTriggerEnter2D", a);
					}
				}
			touching = now;
			Broadcast("Update");
			Broadcast("LateUpdate");
			frame++;
			Input.escape = false;
			Settle();
		}

		// Loads a pending level, then sends Start once to each new script.
		static void Settle () {
			if (level != null) {
				objects.Clear();
				repeats.Clear();
				scene = level;
				level = null;
				build(scene);
			}
			foreach (var o in objects.Where(o => !o.started).ToArray()) {
				o.started = true;
				Send(o, "Start");
			}
		}

		static void Broadcast (string message) {
			foreach (var o in objects.ToArray()) Send(o, message);
		}

		// Sends a message to the scripts of an object by method name, as Unity does.
		public static void Send (GameObject o, string message, params object[] args) {
			foreach (var script in o.components.OfType<MonoBehaviour>().ToArray()) Call(script, message, args);
		}

		static void Call (Component script, string method, params object[] args) =>
			script.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(script, args);
	}
}

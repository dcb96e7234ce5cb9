// Stand-in for the Unity engine's player loop, scenes and PlayerPrefs: not Unity. Engine is the
// host's side of it (Unity has no such class): the host registers the scene layouts, keeps prefabs
// out of the scene and runs the frames.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine {

	public static class Engine {
		/// <summary>
		/// Every object of the loaded scene, active or not, in the order they were made.
		/// </summary>
		public static readonly List<GameObject> scene = new List<GameObject> ();
		internal static string sceneName;
		public static bool quit;
		internal static int frames;
		static double time;
		static Dictionary<string, Action> layouts = new Dictionary<string, Action> ();
		static HashSet<(BoxCollider, BoxCollider)> touching = new HashSet<(BoxCollider, BoxCollider)> ();

		/// <summary>
		/// The layout makes the scene's objects, as its scene file would.
		/// </summary>
		public static void AddScene (string name, Action layout) {
			layouts [name] = layout;
		}

		/// <summary>
		/// Takes the object and its children out of the scene: no messages, not found by Find, and
		/// copied into the scene by Instantiate.
		/// </summary>
		public static GameObject Prefab (GameObject prefab) {
			scene.Remove (prefab);
			foreach (Transform child in prefab.transform.children)
				Prefab (child.gameObject);
			return prefab;
		}

		internal static void Load (string name) {
			Unload ();
			sceneName = name;
			layouts [name] ();
		}

		internal static void Unload () {
			foreach (GameObject g in scene.ToArray ())
				Object.Destroy (g);
			touching.Clear ();
			sceneName = null;
		}

		/// <summary>
		/// Runs Start once for each enabled script of an active object that has not had it yet.
		/// </summary>
		public static void StartScripts () {
			foreach (MonoBehaviour m in Scripts (scene.ToArray ()))
				if (!m.started) {
					m.started = true;
					Send (m, "Start");
				}
		}

		/// <summary>
		/// One frame: Start where it is due, Update, the coroutines, then each Rigidbody moves by its
		/// velocity and the colliders that start or stop overlapping get OnTriggerEnter/OnTriggerExit.
		/// </summary>
		public static void Frame (float deltaTime) {
			frames++;
			time += deltaTime;
			Time.time = (float)time;
			Time.deltaTime = deltaTime;
			StartScripts ();
			foreach (MonoBehaviour m in Scripts (scene.ToArray ()))
				Send (m, "Update");
			foreach (GameObject g in scene.ToArray ())
				foreach (MonoBehaviour m in g.GetComponents<MonoBehaviour> ()) {
					if (!g.activeInHierarchy)
						m.routines.Clear ();
					foreach (Routine r in m.routines.ToArray ())
						if (g.activeInHierarchy && m.routines.Contains (r) && r.frame < frames && Time.time >= r.wakeAt)
							r.Step (m);
				}
			foreach (GameObject g in scene.ToArray ()) {
				Rigidbody rb = g.GetComponent<Rigidbody> ();
				if (g.activeInHierarchy && rb != null)
					rb.position = rb.position + rb.velocity * deltaTime;
			}
			Triggers ();
			Input.mouseHeldBefore = Input.mouseHeld;
		}

		static void Triggers () {
			List<BoxCollider> boxes = new List<BoxCollider> ();
			foreach (GameObject g in scene)
				if (g.activeInHierarchy)
					boxes.AddRange (g.GetComponents<BoxCollider> ());
			HashSet<(BoxCollider, BoxCollider)> now = new HashSet<(BoxCollider, BoxCollider)> ();
			for (int i = 0; i < boxes.Count; i++)
				for (int j = i + 1; j < boxes.Count; j++)
					if (Overlap (boxes [i], boxes [j]))
						now.Add ((boxes [i], boxes [j]));
			foreach ((BoxCollider a, BoxCollider b) in now)
				if (!touching.Contains ((a, b)))
					Message ("OnTriggerEnter", a, b);
			foreach ((BoxCollider a, BoxCollider b) in touching)
				if (!now.Contains ((a, b)))
					Message ("OnTriggerExit", a, b);
			touching = now;
		}

		static bool Overlap (BoxCollider a, BoxCollider b) {
			Vector3 d = a.transform.position - b.transform.position;
			Vector3 s = a.size + b.size;
			return Math.Abs (d.x) * 2 < s.x && Math.Abs (d.y) * 2 < s.y && Math.Abs (d.z) * 2 < s.z;
		}

		/// <summary>
		/// Both objects' scripts hear of the other, while both are still active.
		/// </summary>
		static void Message (string message, Collider a, Collider b) {
			foreach (MonoBehaviour m in Scripts (a.gameObject))
				if (b.gameObject.activeInHierarchy)
					Send (m, message, b);
			foreach (MonoBehaviour m in Scripts (b.gameObject))
				if (a.gameObject.activeInHierarchy)
					Send (m, message, a);
		}

		static IEnumerable<MonoBehaviour> Scripts (params GameObject[] objects) {
			foreach (GameObject g in objects)
				foreach (MonoBehaviour m in g.GetComponents<MonoBehaviour> ())
					if (m.enabled && g.activeInHierarchy)
						yield return m;
		}

		static void Send (MonoBehaviour m, string message, params object[] args) {
			MethodInfo method = m.GetType ().GetMethod (message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (method != null)
				method.Invoke (m, BindingFlags.DoNotWrapExceptions, null, args, null);
		}
	}

	/// <summary>
	/// Kept in a plain text file beside the program, one key=value a line, so that the next run
	/// starts with what this one saved, as a device keeps them.
	/// </summary>
	public static class PlayerPrefs {
		static readonly string file = Path.Combine (AppContext.BaseDirectory, "PlayerPrefs.txt");
		static Dictionary<string, string> prefs;

		static Dictionary<string, string> Prefs {
			get {
				if (prefs == null)
					prefs = File.Exists (file) ? File.ReadAllLines (file).Select (l => l.Split ('=', 2)).ToDictionary (p => p [0], p => p [1]) : new Dictionary<string, string> ();
				return prefs;
			}
		}

		static void Set (string key, string value) {
			Prefs [key] = value;
			File.WriteAllLines (file, Prefs.Select (p => p.Key + "=" + p.Value));
		}

		public static void SetString (string key, string value) { Set (key, value); }
		public static void SetInt (string key, int value) { Set (key, value.ToString (CultureInfo.InvariantCulture)); }
		public static void SetFloat (string key, float value) { Set (key, value.ToString ("R", CultureInfo.InvariantCulture)); }

		public static string GetString (string key, string defaultValue = "") {
			string value;
			return Prefs.TryGetValue (key, out value) ? value : defaultValue;
		}

		public static int GetInt (string key, int defaultValue = 0) {
			int value;
			return int.TryParse (GetString (key, null), NumberStyles.Integer, CultureInfo.InvariantCulture, out value) ? value : defaultValue;
		}

		public static float GetFloat (string key, float defaultValue = 0) {
			float value;
			return float.TryParse (GetString (key, null), NumberStyles.Float, CultureInfo.InvariantCulture, out value) ? value : defaultValue;
		}

		public static void DeleteAll () {
			Prefs.Clear ();
			File.Delete (file);
		}
	}
}

namespace UnityEngine.SceneManagement {

	public struct Scene {
		public string name;
	}

	/// <summary>
	/// A scene is loaded by name from the layouts the host registered; loading one ends the
	/// objects of the one before. Static fields live on.
	/// </summary>
	public static class SceneManager {
		public static void LoadScene (string sceneName) {
			Engine.Load (sceneName);
		}

		public static void UnloadScene (string sceneName) {
			if (Engine.sceneName == sceneName)
				Engine.Unload ();
		}

		public static Scene GetActiveScene () {
			return new Scene { name = Engine.sceneName };
		}
	}
}

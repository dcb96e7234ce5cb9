// Stand-in for the Unity engine: not Unity, only the types and members that the game's scripts and
// the example host call, written from those callers and doing that work in plain C#. The frame loop,
// the scenes and the host's side of it are in Engine.cs.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine {

	public class Object {
		public string name;
		internal bool destroyed;

		// As in Unity, a destroyed object compares equal to null and reads as false.
		static bool Gone (Object o) { return ReferenceEquals (o, null) || o.destroyed; }
		public static implicit operator bool (Object o) { return !Gone (o); }
		public static bool operator == (Object a, Object b) { return ReferenceEquals (a, b) || Gone (a) && Gone (b); }
		public static bool operator != (Object a, Object b) { return !(a == b); }

		public override string ToString () { return name + " (" + GetType ().FullName + ")"; }

		public static T Instantiate<T> (T original) where T : Object {
			Transform t = (original as GameObject).transform;
			return Instantiate (original, t.position, t.rotation);
		}

		/// <summary>
		/// Copies a GameObject with its children and its components' field values into the scene.
		/// </summary>
		public static T Instantiate<T> (T original, Vector3 position, Quaternion rotation) where T : Object {
			GameObject copy = Copy (original as GameObject, null);
			copy.name += "(Clone)";
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			return copy as T;
		}

		static GameObject Copy (GameObject from, Transform parent) {
			GameObject to = new GameObject (from.name);
			to.tag = from.tag;
			to.SetActive (from.activeSelf);
			to.transform.parent = parent;
			to.transform.localPosition = from.transform.localPosition;
			to.transform.localRotation = from.transform.localRotation;
			foreach (Component c in from.components)
				if (!(c is Transform))
					to.components.Add (c.CopyTo (to));
			foreach (Transform child in from.transform.children)
				Copy (child.gameObject, to.transform);
			return to;
		}

		/// <summary>
		/// A GameObject goes with its components and children: Find no longer sees it, its scripts
		/// get no more messages and its coroutines stop.
		/// </summary>
		public static void Destroy (Object obj) {
			obj.destroyed = true;
			if (!(obj is GameObject go))
				return;
			Engine.scene.Remove (go);
			foreach (Component c in go.components)
				c.destroyed = true;
			foreach (Transform child in go.transform.children.ToArray ())
				Destroy (child.gameObject);
		}
	}

	public class GameObject : Object {
		public string tag = "Untagged";
		public Transform transform;
		internal List<Component> components = new List<Component> ();
		bool active = true;

		/// <summary>
		/// A new GameObject stands in the loaded scene, as in Unity.
		/// </summary>
		public GameObject (string name) {
			this.name = name;
			transform = AddComponent<Transform> ();
			Engine.scene.Add (this);
		}

		public GameObject gameObject { get { return this; } }
		public bool activeSelf { get { return active; } }
		public bool activeInHierarchy {
			get { return active && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public void SetActive (bool value) {
			active = value;
		}

		public T GetComponent<T> () {
			foreach (Component c in components)
				if (c is T)
					return (T)(object)c;
			return default (T);
		}

		public T[] GetComponents<T> () {
			List<T> found = new List<T> ();
			foreach (Component c in components)
				if (c is T)
					found.Add ((T)(object)c);
			return found.ToArray ();
		}

		public T GetComponentInChildren<T> () {
			T found = GetComponent<T> ();
			foreach (Transform child in transform.children)
				if (found == null)
					found = child.gameObject.GetComponentInChildren<T> ();
			return found;
		}

		public T AddComponent<T> () where T : Component {
			return (T)AddComponent (typeof (T));
		}

		/// <summary>
		/// Adds what [RequireComponent] asks for first, and, as Unity's serializer does, fills each
		/// public or [SerializeField] field of a [System.Serializable] class.
		/// </summary>
		public Component AddComponent (Type type) {
			foreach (RequireComponent r in type.GetCustomAttributes (typeof (RequireComponent), true))
				if (!components.Exists (r.type.IsInstanceOfType))
					AddComponent (r.type);
			Component c = (Component)Activator.CreateInstance (type);
			c.gameObject = this;
			c.name = name;
			foreach (FieldInfo f in type.GetFields (BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
				if ((f.IsPublic || f.IsDefined (typeof (SerializeField))) && f.FieldType.IsDefined (typeof (SerializableAttribute), false)
				    && f.FieldType.GetConstructor (Type.EmptyTypes) != null && f.GetValue (c) == null)
					f.SetValue (c, Activator.CreateInstance (f.FieldType));
			components.Add (c);
			return c;
		}

		/// <summary>
		/// Find, FindWithTag and FindGameObjectWithTag see active objects of the loaded scene only.
		/// </summary>
		public static GameObject Find (string name) {
			return Engine.scene.Find (g => g.name == name && g.activeInHierarchy);
		}

		public static GameObject FindWithTag (string tag) {
			return Engine.scene.Find (g => g.tag == tag && g.activeInHierarchy);
		}

		public static GameObject FindGameObjectWithTag (string tag) {
			return FindWithTag (tag);
		}
	}

	public class Component : Object {
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public string tag { get { return gameObject.tag; } }

		public T GetComponent<T> () {
			return gameObject.GetComponent<T> ();
		}

		public T GetComponentInChildren<T> () {
			return gameObject.GetComponentInChildren<T> ();
		}

		internal Component CopyTo (GameObject to) {
			Component c = (Component)MemberwiseClone ();
			c.gameObject = to;
			MonoBehaviour m = c as MonoBehaviour;
			if (m != null) {
				m.started = false;
				m.routines = new List<Routine> ();
			}
			return c;
		}
	}

	public class Behaviour : Component {
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour {
		internal bool started;
		internal List<Routine> routines = new List<Routine> ();

		/// <summary>
		/// Runs the routine to its first yield at once; the frame loop resumes it after that.
		/// </summary>
		public void StartCoroutine (IEnumerator routine) {
			Routine r = new Routine { body = routine };
			routines.Add (r);
			r.Step (this);
		}

		public void StopAllCoroutines () {
			routines.Clear ();
		}
	}

	class Routine {
		public IEnumerator body;
		public float wakeAt;
		public int frame;

		/// <summary>
		/// WaitForSeconds waits game time; any other yield waits for the next frame.
		/// </summary>
		public void Step (MonoBehaviour owner) {
			frame = Engine.frames;
			if (!body.MoveNext ()) {
				owner.routines.Remove (this);
				return;
			}
			WaitForSeconds wait = body.Current as WaitForSeconds;
			wakeAt = wait == null ? 0 : Time.time + wait.seconds;
		}
	}

	public class WaitForSeconds {
		internal float seconds;

		public WaitForSeconds (float seconds) {
			this.seconds = seconds;
		}
	}

	/// <summary>
	/// A child follows its parent's position and rotation.
	/// </summary>
	public class Transform : Component {
		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;
		Transform parentTransform;
		internal List<Transform> children = new List<Transform> ();

		/// <summary>
		/// The world position and rotation stay as they were.
		/// </summary>
		public Transform parent {
			get { return parentTransform; }
			set {
				Vector3 p = position;
				Quaternion r = rotation;
				if (parentTransform != null)
					parentTransform.children.Remove (this);
				parentTransform = value;
				if (value != null)
					value.children.Add (this);
				position = p;
				rotation = r;
			}
		}

		public Vector3 position {
			get { return parent == null ? localPosition : parent.position + parent.rotation * localPosition; }
			set { localPosition = parent == null ? value : Quaternion.Inverse (parent.rotation) * (value - parent.position); }
		}

		public Quaternion rotation {
			get { return parent == null ? localRotation : parent.rotation * localRotation; }
			set { localRotation = parent == null ? value : Quaternion.Inverse (parent.rotation) * value; }
		}

		public Vector3 forward { get { return rotation * Vector3.forward; } }

		// Rotate and Translate work in the object's own axes, as Unity's do by default.
		public void Rotate (float x, float y, float z) {
			localRotation = localRotation * Quaternion.Euler (x, y, z);
		}

		public void Rotate (Vector3 eulers) {
			Rotate (eulers.x, eulers.y, eulers.z);
		}

		public void Rotate (Vector3 axis, float angle) {
			localRotation = localRotation * Quaternion.AngleAxis (angle, axis);
		}

		public void Translate (float x, float y, float z) {
			position = position + rotation * new Vector3 (x, y, z);
		}
	}

	/// <summary>
	/// The frame loop moves the object by its velocity each frame.
	/// </summary>
	public class Rigidbody : Component {
		public Vector3 velocity;
		public Vector3 position { get { return transform.position; } set { transform.position = value; } }
		public Quaternion rotation { get { return transform.rotation; } set { transform.rotation = value; } }
	}

	public class Collider : Component {
	}

	/// <summary>
	/// An axis-aligned box of the given size around the object's position; the frame loop sends
	/// OnTriggerEnter and OnTriggerExit when two boxes start or stop overlapping.
	/// </summary>
	public class BoxCollider : Collider {
		public Vector3 size = new Vector3 (1, 1, 1);
	}

	public class Texture : Object {
	}

	public class Sprite : Object {
	}

	public class Material : Object {
		public Texture mainTexture;
		public Color color = new Color (1, 1, 1, 1);
		Dictionary<string, float> floats = new Dictionary<string, float> ();

		public void SetFloat (string name, float value) {
			floats [name] = value;
		}
	}

	/// <summary>
	/// Nothing is drawn; the renderer keeps its material.
	/// </summary>
	public class Renderer : Component {
		public Material material = new Material ();
	}

	/// <summary>
	/// No sound is played; the source only knows whether it is playing.
	/// </summary>
	public class AudioSource : Behaviour {
		public bool isPlaying { get; private set; }

		public void Play () {
			isPlaying = true;
		}

		public void Stop () {
			isPlaying = false;
		}
	}

	[AttributeUsage (AttributeTargets.Field)]
	public class SerializeField : Attribute {
	}

	[AttributeUsage (AttributeTargets.Class)]
	public class RequireComponent : Attribute {
		public Type type;

		public RequireComponent (Type type) {
			this.type = type;
		}
	}

	public static class Debug {
		public static void Log (object message) {
			Console.WriteLine (message);
		}
	}

	/// <summary>
	/// Set by the frame loop.
	/// </summary>
	public static class Time {
		public static float time, deltaTime;
	}

	public static class SleepTimeout {
		public const int NeverSleep = -1;
	}

	public static class Screen {
		public static int sleepTimeout;
	}

	public static class Application {
		/// <summary>
		/// Ends the host's command loop.
		/// </summary>
		public static void Quit () {
			Engine.quit = true;
		}
	}

	public static class Random {
		static System.Random random = new System.Random ();

		/// <summary>
		/// The maximum is excluded.
		/// </summary>
		public static int Range (int min, int max) {
			return random.Next (min, max);
		}

		public static float Range (float min, float max) {
			return min + (float)random.NextDouble () * (max - min);
		}
	}

	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public struct Touch {
		public Vector2 position;
		public TouchPhase phase;
	}

	/// <summary>
	/// The host sets the device's state: acceleration, mousePosition, mouseHeld (the left button)
	/// and touches. A button is down in the first frame it is held and up in the first it is not.
	/// </summary>
	public static class Input {
		public static Vector3 acceleration, mousePosition;
		public static bool mouseHeld;
		internal static bool mouseHeldBefore;
		public static Touch[] touches = new Touch[0];

		public static int touchCount { get { return touches.Length; } }

		public static Touch GetTouch (int index) {
			return touches [index];
		}

		public static bool GetMouseButton (int button) {
			return button == 0 && mouseHeld;
		}

		public static bool GetMouseButtonDown (int button) {
			return button == 0 && mouseHeld && !mouseHeldBefore;
		}

		public static bool GetMouseButtonUp (int button) {
			return button == 0 && !mouseHeld && mouseHeldBefore;
		}
	}
}

// Stand-in for the Unity engine (UnityEngine), not the engine itself: only the members the scripts in
// src/ call, run as the engine runs them, plus the few that only the host program calls, marked "host:".
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine {

	public class Object {
		public string name { get; set; }
		internal bool destroyed;
		static readonly List<Object> doomed = new List<Object>();

		// Takes effect at the end of the frame.
		public static void Destroy(Object obj) {
			if (obj != null) doomed.Add(obj);
		}

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) {
			if (original == null) throw new ArgumentException("The Object you want to instantiate is null.");
			// Only a GameObject can be cloned here, so passing a component throws an
			// InvalidCastException, unlike Unity, which clones that component's whole object,
			// children too, while this copies only the object's own components.
			var source = (GameObject)original;
			var copy = new GameObject(source.name + "(Clone)") { tag = source.tag };
			copy.SetActive(false);
			foreach (var c in source.components.Skip(1)) copy.Add((Component)c.MemberwiseClone());
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			copy.SetActive(source.activeSelf);
			return copy;
		}

		public static void DontDestroyOnLoad(Object target) {
			(target as GameObject ?? ((Component)target).gameObject).kept = true;
		}

		// host: the active objects, or the components of that type on them
		public static T[] FindObjectsOfType<T>() where T : Object {
			var found = new List<T>();
			foreach (var g in GameObject.all.Where(g => g.activeInHierarchy)) {
				if (g is T t) found.Add(t);
				found.AddRange(g.components.OfType<T>());
			}
			return found.ToArray();
		}

		internal static void DestroyNow() {
			foreach (var o in doomed.ToList()) {
				o.destroyed = true;
				if (o is GameObject g) GameObject.all.Remove(g);
				else if (o is Component c) c.gameObject.components.Remove(c);
			}
			doomed.Clear();
		}
	}

	public sealed class GameObject : Object {
		internal static readonly List<GameObject> all = new List<GameObject>();
		internal readonly List<Component> components = new List<Component>();
		internal bool kept;
		public string tag = "Untagged";
		public bool activeSelf { get; private set; } = true;

		public GameObject(string name) {
			this.name = name;
			Add(new Transform());
			all.Add(this);
		}

		public GameObject gameObject { get { return this; } }
		public Transform transform { get { return (Transform)components[0]; } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
		internal bool activeInHierarchy {
			get { return activeSelf && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		// Awake of a script added to an inactive object waits for the object's first activation.
		public void SetActive(bool value) {
			activeSelf = value;
			if (activeInHierarchy) foreach (var m in components.OfType<MonoBehaviour>().ToList()) m.Wake();
		}

		public T GetComponent<T>() where T : class {
			return components.OfType<T>().FirstOrDefault();
		}

		public T AddComponent<T>() where T : Component, new() {
			var c = new T();
			Add(c);
			return c;
		}

		internal void Add(Component c) {
			c.gameObject = this;
			components.Add(c);
			if (c is MonoBehaviour m && activeInHierarchy) m.Wake();
		}

		public static GameObject Find(string name) {
			return all.FirstOrDefault(g => g.name == name && g.activeInHierarchy);
		}

		/// <summary>
		/// A tag that is not defined gives null in this stub, unlike Unity, which throws.
		/// </summary>
		public static GameObject FindGameObjectWithTag(string tag) {
			return all.FirstOrDefault(g => g.tag == tag && g.activeInHierarchy);
		}

		// Calls the named method, private ones too, on every script of the object.
		public void SendMessage(string methodName, object value = null) {
			// An object with no script having the method is skipped silently, whereas Unity's
			// SendMessage with its default options logs an error when nothing receives it.
			foreach (var m in components.OfType<MonoBehaviour>().ToList()) m.Call(methodName, value);
		}
	}

	public class Component : Object {
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public string tag { get { return gameObject.tag; } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }
		public GUIText guiText { get { return GetComponent<GUIText>(); } }
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
		public Animation animation { get { return GetComponent<Animation>(); } }

		public T GetComponent<T>() where T : class {
			return gameObject.GetComponent<T>();
		}
	}

	public class Behaviour : Component {
		public bool enabled { get; set; } = true;
	}

	public class MonoBehaviour : Behaviour {
		class Routine {
			public MonoBehaviour owner;
			public IEnumerator body;
			public double resumeAt;
			public int frame;
		}
		static readonly List<Routine> routines = new List<Routine>();
		bool awake;
		internal bool started;

		public void StartCoroutine(IEnumerator routine) {
			var r = new Routine { owner = this, body = routine };
			if (Resume(r)) routines.Add(r);
		}

		public static void print(object message) {
			Debug.Log(message);
		}

		internal void Wake() {
			if (awake) return;
			awake = true;
			Call("Awake");
		}

		// An exception in a script is printed and the frame goes on, as in the engine.
		internal void Call(string method, object arg = null) {
			var m = GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			try {
				if (m != null) m.Invoke(this, m.GetParameters().Length == 0 ? null : new[] { arg });
			} catch (TargetInvocationException e) {
				Debug.Log(e.InnerException);
			}
		}

		static bool Resume(Routine r) {
			try {
				if (!r.body.MoveNext()) return false;
			} catch (Exception e) {
				Debug.Log(e);
				return false;
			}
			r.resumeAt = Time.clock + ((r.body.Current as WaitForSeconds)?.seconds ?? 0);
			r.frame = Time.frameCount;
			return true;
		}

		// A routine ends when its object is destroyed or deactivated.
		internal static void RunRoutines() {
			foreach (var r in routines.ToList()) {
				if (!r.owner.gameObject.activeInHierarchy || r.owner.destroyed) routines.Remove(r);
				else if (r.frame < Time.frameCount && Time.clock + 1e-4 >= r.resumeAt && !Resume(r)) routines.Remove(r);
			}
		}

		internal static void StopAll() {
			routines.Clear();
		}
	}

	public class WaitForSeconds {
		internal readonly float seconds;

		public WaitForSeconds(float seconds) {
			this.seconds = seconds;
		}
	}

	public class Transform : Component {
		public Vector3 position;
		public Quaternion rotation = Quaternion.identity;
		public Transform parent;

		public void RotateAround(Vector3 point, Vector3 axis, float angle) {
			var turn = Quaternion.AngleAxis(angle, axis);
			position = point + turn * (position - point);
			rotation = turn * rotation;
		}

		public void LookAt(Vector3 worldPosition) {
			rotation = Quaternion.LookRotation(worldPosition - position);
		}
	}

	[Flags]
	public enum RigidbodyConstraints {
		None = 0, FreezePositionX = 2, FreezePositionY = 4, FreezePositionZ = 8, FreezeAll = 126
	}

	public class Rigidbody : Component {
		public Vector3 velocity;
		public bool freezeRotation;
		public RigidbodyConstraints constraints;

		public void AddForce(Vector3 force) {
			velocity += force * Time.deltaTime;
		}

		public void AddForce(float x, float y, float z) {
			AddForce(new Vector3(x, y, z));
		}

		/// <summary>
		/// Bodies move only by their velocity here, with no gravity and no collisions, unlike
		/// Unity, where a rigidbody falls under gravity by default.
		/// </summary>
		internal void Move() {
			if ((constraints & RigidbodyConstraints.FreezePositionX) != 0) velocity.x = 0;
			if ((constraints & RigidbodyConstraints.FreezePositionY) != 0) velocity.y = 0;
			if ((constraints & RigidbodyConstraints.FreezePositionZ) != 0) velocity.z = 0;
			transform.position += velocity * Time.deltaTime;
		}
	}

	public class Renderer : Component {
		public Material material = new Material();
		public bool enabled = true;
	}

	public class Material {
		public Color color = Color.white;
		public Vector2 mainTextureOffset;
	}

	public class Collider : Component {
	}

	public class Collision {
		public GameObject gameObject { get; }
		public Transform transform { get { return gameObject.transform; } }

		// host: the other object of the contact
		public Collision(GameObject other) {
			gameObject = other;
		}
	}

	public class AudioClip : Object {
	}

	public class AudioSource : Behaviour {
		public AudioClip clip;

		public void PlayOneShot(AudioClip clip) {
			// Prints a line instead of playing any sound.
			Debug.Log(gameObject.name + " plays " + (clip == null ? "nothing" : clip.name));
		}
	}

	public enum WrapMode {
		Default = 0, Once = 1, Loop = 2
	}

	public class Animation : Behaviour {
		public WrapMode wrapMode;
		public bool isPlaying { get; private set; }

		public void Play() {
			isPlaying = true;
		}
	}

	public class Animator : Behaviour {
		readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();

		public void SetBool(string name, bool value) {
			bools[name] = value;
		}

		public bool GetBool(string name) {
			return bools.TryGetValue(name, out var value) && value;
		}
	}

	public class Camera : Behaviour {
		public float depth;
	}

	public class GUIText : Behaviour {
		public string text;
	}

	public class GUITexture : Behaviour {
	}

	public struct Color {
		public float r, g, b, a;

		public Color(float r, float g, float b, float a = 1) {
			this.r = r; this.g = g; this.b = b; this.a = a;
		}

		public static Color white { get { return new Color(1, 1, 1); } }
		public static Color black { get { return new Color(0, 0, 0); } }
		public static Color red { get { return new Color(1, 0, 0); } }
		public static Color green { get { return new Color(0, 1, 0); } }
		public static Color blue { get { return new Color(0, 0, 1); } }
		public static Color yellow { get { return new Color(1, 0.92f, 0.016f); } }
		public static Color grey { get { return new Color(0.5f, 0.5f, 0.5f); } }

		public static Color operator +(Color x, Color y) {
			return new Color(x.r + y.r, x.g + y.g, x.b + y.b, x.a + y.a);
		}

		public override string ToString() {
			return string.Format(CultureInfo.InvariantCulture, "RGBA({0:F3}, {1:F3}, {2:F3}, {3:F3})", r, g, b, a);
		}
	}

	public struct Vector2 {
		public float x, y;

		public Vector2(float x, float y) {
			this.x = x; this.y = y;
		}
	}

	public struct Vector3 {
		public float x, y, z;

		public Vector3(float x, float y, float z) {
			this.x = x; this.y = y; this.z = z;
		}

		public static Vector3 zero { get { return new Vector3(0, 0, 0); } }
		public static Vector3 up { get { return new Vector3(0, 1, 0); } }
		public float magnitude { get { return (float)Math.Sqrt(x * x + y * y + z * z); } }
		/// <summary>
		/// A zero vector gives NaN components here, while Unity returns the zero vector for a
		/// magnitude that is too small.
		/// </summary>
		public Vector3 normalized { get { return this * (1 / magnitude); } }

		public static Vector3 operator +(Vector3 p, Vector3 q) { return new Vector3(p.x + q.x, p.y + q.y, p.z + q.z); }
		public static Vector3 operator -(Vector3 p, Vector3 q) { return new Vector3(p.x - q.x, p.y - q.y, p.z - q.z); }
		public static Vector3 operator *(Vector3 p, float k) { return new Vector3(p.x * k, p.y * k, p.z * k); }

		public static Vector3 Cross(Vector3 p, Vector3 q) {
			return new Vector3(p.y * q.z - p.z * q.y, p.z * q.x - p.x * q.z, p.x * q.y - p.y * q.x);
		}

		public override string ToString() {
			return string.Format(CultureInfo.InvariantCulture, "({0:F2}, {1:F2}, {2:F2})", x, y, z);
		}
	}

	public struct Quaternion {
		public float x, y, z, w;

		public Quaternion(float x, float y, float z, float w) {
			this.x = x; this.y = y; this.z = z; this.w = w;
		}

		public static Quaternion identity { get { return new Quaternion(0, 0, 0, 1); } }

		public static Quaternion AngleAxis(float angle, Vector3 axis) {
			var n = axis.normalized;
			double half = angle * Math.PI / 360;
			var s = (float)Math.Sin(half);
			return new Quaternion(n.x * s, n.y * s, n.z * s, (float)Math.Cos(half));
		}

		// The rotation whose forward (z) axis points along forward, with its up axis towards world up.
		public static Quaternion LookRotation(Vector3 forward) {
			Vector3 f = forward.normalized, r = Vector3.Cross(Vector3.up, f).normalized, u = Vector3.Cross(f, r);
			float trace = r.x + u.y + f.z, s;
			if (trace > 0) {
				s = (float)Math.Sqrt(trace + 1) * 2;
				return new Quaternion((u.z - f.y) / s, (f.x - r.z) / s, (r.y - u.x) / s, s / 4);
			}
			if (r.x > u.y && r.x > f.z) {
				s = (float)Math.Sqrt(1 + r.x - u.y - f.z) * 2;
				return new Quaternion(s / 4, (u.x + r.y) / s, (f.x + r.z) / s, (u.z - f.y) / s);
			}
			if (u.y > f.z) {
				s = (float)Math.Sqrt(1 + u.y - r.x - f.z) * 2;
				return new Quaternion((u.x + r.y) / s, s / 4, (f.y + u.z) / s, (f.x - r.z) / s);
			}
			s = (float)Math.Sqrt(1 + f.z - r.x - u.y) * 2;
			return new Quaternion((f.x + r.z) / s, (f.y + u.z) / s, s / 4, (r.y - u.x) / s);
		}

		public static Quaternion operator *(Quaternion p, Quaternion q) {
			return new Quaternion(
				p.w * q.x + p.x * q.w + p.y * q.z - p.z * q.y,
				p.w * q.y - p.x * q.z + p.y * q.w + p.z * q.x,
				p.w * q.z + p.x * q.y - p.y * q.x + p.z * q.w,
				p.w * q.w - p.x * q.x - p.y * q.y - p.z * q.z);
		}

		public static Vector3 operator *(Quaternion q, Vector3 v) {
			var axis = new Vector3(q.x, q.y, q.z);
			var t = Vector3.Cross(axis, v) * 2;
			return v + t * q.w + Vector3.Cross(axis, t);
		}
	}

	// Keys last across runs of the program in one plain file, a line a key: type, key, value.
	public static class PlayerPrefs {
		static readonly Dictionary<string, object> keys = new Dictionary<string, object>();
		static string file;

		public static int GetInt(string key) {
			return keys.TryGetValue(key, out var v) && v is int i ? i : 0;
		}

		public static float GetFloat(string key) {
			return keys.TryGetValue(key, out var v) && v is float f ? f : 0;
		}

		public static void SetInt(string key, int value) {
			Set(key, value);
		}

		public static void SetFloat(string key, float value) {
			Set(key, value);
		}

		static void Set(string key, object value) {
			keys[key] = value;
			// Rewrites the whole file on every set, while Unity writes prefs to disk only on
			// PlayerPrefs.Save or when the application quits.
			if (file != null) File.WriteAllLines(file, keys.Select(k => (k.Value is int ? "i\t" : "f\t") + k.Key + "\t" + Convert.ToString(k.Value, CultureInfo.InvariantCulture)));
		}

		// host: the file the prefs are read from now and saved to (null: kept in memory only)
		public static void Load(string path) {
			file = path;
			keys.Clear();
			if (path == null || !File.Exists(path)) return;
			foreach (var p in File.ReadAllLines(path).Select(l => l.Split('\t'))) {
				keys[p[1]] = p[0] == "i" ? int.Parse(p[2], CultureInfo.InvariantCulture) : (object)float.Parse(p[2], CultureInfo.InvariantCulture);
			}
		}
	}

	public static class Application {
		static readonly List<KeyValuePair<string, Action>> scenes = new List<KeyValuePair<string, Action>>();
		static int? pending;

		public static int loadedLevel { get; private set; }
		public static string loadedLevelName { get { return scenes[loadedLevel].Key; } }
		// host: set once Quit is called
		public static bool hasQuit { get; private set; }

		// Takes effect at the end of the frame.
		public static void LoadLevel(int index) {
			pending = index;
		}

		public static void LoadLevel(string name) {
			int index = scenes.FindIndex(s => s.Key == name);
			if (index < 0) Debug.Log("Level '" + name + "' couldn't be loaded because it has not been added to the build settings.");
			else pending = index;
		}

		public static void OpenURL(string url) {
			// Prints the URL instead of opening it.
			Debug.Log("OpenURL " + url);
		}

		public static void Quit() {
			Debug.Log("Quit");
			// Only sets the flag that the host's loop checks; the frame still finishes, and
			// nothing else is stopped.
			hasQuit = true;
		}

		// host: adds the builder of the next scene of the build, in order from index 0
		public static void AddScene(string name, Action build) {
			scenes.Add(new KeyValuePair<string, Action>(name, build));
		}

		// host: forgets every scene, object and routine, as at the start of the program
		public static void Reset() {
			scenes.Clear();
			GameObject.all.Clear();
			MonoBehaviour.StopAll();
			Input.Clear();
			Time.timeScale = 1;
			pending = null;
			hasQuit = false;
		}

		// host: runs one frame of that many seconds; true when a scene was loaded at its end
		public static bool RunFrame(float seconds) {
			Time.frameCount++;
			Time.deltaTime = seconds * Time.timeScale;
			Time.clock += Time.deltaTime;
			foreach (var body in Object.FindObjectsOfType<Rigidbody>()) body.Move();
			var scripts = Object.FindObjectsOfType<MonoBehaviour>();
			foreach (var m in scripts.Where(m => m.enabled && !m.started && m.gameObject.activeInHierarchy)) {
				m.started = true;
				m.Call("Start");
			}
			foreach (var m in scripts.Where(m => m.started && m.enabled && m.gameObject.activeInHierarchy)) m.Call("Update");
			MonoBehaviour.RunRoutines();
			Input.Clear(false);
			Object.DestroyNow();
			if (pending == null) return false;
			loadedLevel = pending.Value;
			pending = null;
			foreach (var g in GameObject.all.Where(g => !g.kept)) Object.Destroy(g);
			Object.DestroyNow();
			scenes[loadedLevel].Value();
			return true;
		}
	}

	public static class Time {
		public static float deltaTime { get; internal set; }
		public static float timeScale = 1;
		internal static double clock;
		internal static int frameCount;
	}

	public struct Touch {
		public TouchPhase phase;
	}

	public enum TouchPhase {
		Began, Moved, Stationary, Ended, Canceled
	}

	public enum KeyCode {
		None = 0, Space = 32
	}

	// Axes stay as the host sets them; keys down and touches last one frame.
	public static class Input {
		static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
		static readonly HashSet<KeyCode> down = new HashSet<KeyCode>();

		// host: set for the next frame
		public static Touch[] touches { get; set; } = new Touch[0];

		/// <summary>
		/// An axis never set gives 0 here, while Unity throws an ArgumentException for an axis not
		/// set up in its input settings; values also come back exactly as set, with no smoothing.
		/// </summary>
		public static float GetAxis(string axisName) {
			return axes.TryGetValue(axisName, out var value) ? value : 0;
		}

		public static bool GetKeyDown(KeyCode key) {
			return down.Contains(key);
		}

		// host: an axis held from now on
		public static void SetAxis(string axisName, float value) {
			axes[axisName] = value;
		}

		// host: a key going down in the next frame
		public static void PressKey(KeyCode key) {
			down.Add(key);
		}

		internal static void Clear(bool axesToo = true) {
			down.Clear();
			touches = new Touch[0];
			if (axesToo) axes.Clear();
		}
	}

	public static class Random {
		static System.Random numbers = new System.Random();
		static int current;

		// host: restarts the sequence from that seed
		public static int seed {
			get { return current; }
			set { current = value; numbers = new System.Random(value); }
		}

		public static int Range(int min, int max) {
			// Uses System.Random, so a given seed yields a different sequence from Unity's
			// generator.
			return numbers.Next(min, max);
		}
	}

	public static class RenderSettings {
		public static Color fogColor;
		public static float fogDensity;
	}

	public static class Debug {
		public static void Log(object message) {
			Console.WriteLine(message);
		}
	}
}

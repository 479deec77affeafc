// Stand-in for the Unity engine, not Unity: objects, components, messages, coroutines, level loading
// and input, on simulated time with a fixed frame step. Engine is the host's side of it: the
// example and the tests build levels, give input and step frames through it.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
	public static class Engine {
		/// <summary>
		/// Time is simulated: each Step adds exactly 0.05 s and Time.deltaTime always returns it,
		/// unlike Unity, whose frames follow real time and vary.
		/// </summary>
		public const float FrameStep = 0.05f;
		public static int frame;
		public static List<GameObject> scene = new List<GameObject>();
		public static List<string> levels = new List<string>();
		public static Action<string> buildLevel = name => { };
		public static List<string> printed = new List<string>();
		public static bool quit, building;
		public static int loadedLevel;
		internal static object levelToLoad;
		internal static List<GameObject> toDestroy = new List<GameObject>();
		internal static List<Coroutine> routines = new List<Coroutine>();
		internal static List<Tuple<MonoBehaviour, string, float>> invokes = new List<Tuple<MonoBehaviour, string, float>>();
		internal static HashSet<KeyCode> keys = new HashSet<KeyCode>();
		internal static HashSet<int> buttons = new HashSet<int>();
		static Collider pointer, hovered;

		public static float time { get { return frame * FrameStep; } }

		public static void Reset() {
			frame = loadedLevel = 0; quit = false; levelToLoad = null; pointer = hovered = null;
			scene.Clear(); printed.Clear(); toDestroy.Clear(); routines.Clear(); invokes.Clear(); keys.Clear(); buttons.Clear();
		}

		public static void Print(string text) {
			text = string.Format("[{0,6:0.00}] {1}", time, text);
			printed.Add(text);
			Console.WriteLine(text);
		}

		/// <summary>The host builds level n (by index or name) now, as at the start of the game.</summary>
		public static void Load(object level) {
			var index = level is int ? (int)level : levels.IndexOf((string)level);
			if (index < 0 || index >= levels.Count) throw new ArgumentException("no level " + level);
			foreach (var g in scene.Where(g => !g.Root.kept).ToList()) Kill(g);
			loadedLevel = index;
			Print("level " + levels[index] + " loaded");
			building = true;
			try { buildLevel(levels[index]); } finally { building = false; }
			foreach (var b in Behaviours()) Send(b, "OnLevelWasLoaded", index);
		}

		public static void Step() {
			frame++;
			// Only Start, Update, OnLevelWasLoaded, OnDestroy, mouse messages and Invoke targets
			// are ever sent; unlike Unity, Awake, OnEnable and LateUpdate never run here.
			foreach (var b in Behaviours().Where(b => !b.started)) {
				b.started = true;
				Send(b, "Start");
			}
			var over = Under();
			if (over != hovered) {
				if (hovered != null && hovered.Live) hovered.gameObject.SendMessage("OnMouseExit");
				hovered = over;
				if (over != null) over.gameObject.SendMessage("OnMouseEnter");
			}
			if (over != null && buttons.Contains(0)) over.gameObject.SendMessage("OnMouseDown");
			foreach (var b in Behaviours()) Send(b, "Update");
			foreach (var i in invokes.Where(i => time + 1e-4f >= i.Item3).ToList()) {
				invokes.Remove(i);
				if (i.Item1.Live) Send(i.Item1, i.Item2);
			}
			foreach (var c in routines.ToList()) Advance(c);
			foreach (var g in toDestroy.ToList()) Kill(g);
			toDestroy.Clear();
			if (levelToLoad != null) {
				var level = levelToLoad;
				levelToLoad = null;
				Load(level);
			}
		}

		public static void Wait(float seconds) {
			for (var end = time + seconds - 1e-4f; time < end && !quit; ) Step();
		}

		public static void Key(KeyCode key) {
			keys.Add(key);
			Step();
			keys.Clear();
		}

		public static void Click(int button) {
			buttons.Add(button);
			Step();
			buttons.Clear();
		}

		/// <summary>Puts the pointer over the object's collider (null: over nothing).</summary>
		public static void Point(GameObject target) {
			pointer = target == null ? null : target.collider;
			Step();
		}

		public static Collider Under() {
			return pointer != null && pointer.Live && pointer.gameObject.activeInHierarchy ? pointer : null;
		}

		public static GameObject Named(string name) {
			return scene.FirstOrDefault(g => g.name == name && g.activeInHierarchy);
		}

		/// <summary>Prints every shown object that has something to see.</summary>
		public static void Look() {
			foreach (var g in scene.Where(g => g.activeInHierarchy)) {
				var text = g.GetComponent<TextMesh>();
				var r = g.renderer;
				if (text == null && r == null) continue;
				var s = "  " + g.name;
				if (text != null) s += " \"" + text.text + "\"";
				if (r != null) {
					var m = r.material;
					s += (r.enabled ? "" : " (hidden)") + " colour " + m.color;
					if (m.mainTexture != null) s += " texture " + m.mainTexture.name;
					if (!m.mainTextureOffset.Equals(Vector2.zero)) s += " offset " + m.mainTextureOffset;
				}
				if (!g.transform.localScale.Equals(Vector3.one)) s += " scale " + g.transform.localScale;
				Print(s);
			}
		}

		internal static List<MonoBehaviour> Behaviours() {
			return scene.SelectMany(g => g.components.OfType<MonoBehaviour>()).Where(b => b.enabled && b.gameObject.activeInHierarchy).ToList();
		}

		/// <summary>Calls the named method if the behaviour has one; an IEnumerator it gives runs as a coroutine.</summary>
		internal static void Send(MonoBehaviour b, string method, params object[] args) {
			var m = b.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
				.FirstOrDefault(x => x.Name == method && x.GetParameters().Length <= args.Length);
			if (m == null) return;
			object result;
			try { result = m.Invoke(b, args.Take(m.GetParameters().Length).ToArray()); }
			catch (TargetInvocationException e) { throw e.InnerException; }
			var routine = result as IEnumerator;
			if (routine != null) b.StartCoroutine(routine);
		}

		internal static void Advance(Coroutine c) {
			if (c.done || c.frame == frame) return;
			if (!c.owner.Live) { c.done = true; routines.Remove(c); return; }
			var waitFor = c.current as Coroutine;
			if ((waitFor != null && !waitFor.done) || time + 1e-4f < c.until) return;
			c.frame = frame;
			if (!c.routine.MoveNext()) { c.done = true; routines.Remove(c); return; }
			c.current = c.routine.Current;
			var seconds = c.current as WaitForSeconds;
			c.until = seconds == null ? 0f : time + seconds.seconds;
		}

		static void Kill(GameObject g) {
			if (g.destroyed) return;
			foreach (Transform child in g.transform) Kill(child.gameObject);
			foreach (var b in g.components.OfType<MonoBehaviour>()) Send(b, "OnDestroy");
			g.destroyed = true;
			g.transform.parent = null;
			scene.Remove(g);
		}
	}

	public class Object {
		public string name;

		public static void Destroy(Object obj) {
			var g = obj as GameObject;
			// Destroying a component does nothing in this stub, unlike Unity, which removes it;
			// GameObjects go at the end of the Step.
			if (g != null) Engine.toDestroy.Add(g);
		}

		/// <summary>A copy of a GameObject with its children and components; each renderer gets its own material.</summary>
		public static Object Instantiate(Object original) {
			// A component passed in throws InvalidCastException here, unlike Unity, which clones
			// its GameObject; copied fields still point at the original's components, which Unity
			// remaps within the copy.
			var o = (GameObject)original;
			var g = new GameObject(o.name + "(Clone)");
			g.SetActive(o.activeSelf);
			g.transform.localPosition = o.transform.localPosition;
			g.transform.localScale = o.transform.localScale;
			foreach (var c in o.components.Where(c => !(c is Transform))) {
				var copy = (Component)c.MemberwiseClone();
				copy.gameObject = g;
				var r = copy as Renderer;
				if (r != null) r.material = (Material)r.material.MemberwiseClone();
				var b = copy as MonoBehaviour;
				if (b != null) b.started = false;
				g.components.Add(copy);
			}
			foreach (Transform child in o.transform) ((GameObject)Instantiate(child.gameObject)).transform.parent = g.transform;
			return g;
		}

		public static void DontDestroyOnLoad(Object target) {
			var c = target as Component;
			((GameObject)(c != null ? c.gameObject : target)).kept = true;
		}
	}

	public class GameObject : Object {
		internal List<Component> components = new List<Component>();
		internal bool active = true, kept, destroyed;
		public Transform transform;

		public GameObject(string name) {
			this.name = name;
			transform = AddComponent<Transform>();
			Engine.scene.Add(this);
		}

		internal GameObject Root { get { return transform.parent == null ? this : transform.parent.gameObject.Root; } }
		public GameObject gameObject { get { return this; } }
		public bool activeSelf { get { return active; } }
		public bool activeInHierarchy { get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public Collider collider { get { return GetComponent<Collider>(); } }

		public T AddComponent<T>() where T : Component, new() {
			var c = new T();
			c.gameObject = this;
			components.Add(c);
			return c;
		}

		public T GetComponent<T>() where T : Component { return components.OfType<T>().FirstOrDefault(); }
		public T[] GetComponents<T>() where T : Component { return components.OfType<T>().ToArray(); }

		public void SetActive(bool value) {
			if (value != active && !Engine.building && Engine.scene.Contains(this)) {
				var text = GetComponent<TextMesh>();
				Engine.Print((value ? "shows " : "hides ") + name + (text != null ? ": \"" + text.text + "\"" : ""));
			}
			active = value;
		}

		/// <summary>
		/// A message no behaviour handles is dropped silently, unlike Unity's default, which logs
		/// an error.
		/// </summary>
		public void SendMessage(string method) {
			foreach (var b in components.OfType<MonoBehaviour>().ToList()) Engine.Send(b, method);
		}

		/// <summary>
		/// Names with "/" paths match nothing here, unlike Unity, which follows the path through
		/// the hierarchy.
		/// </summary>
		public static GameObject Find(string name) { return Engine.Named(name); }
	}

	public class Component : Object {
		public GameObject gameObject;
		internal bool Live { get { return !gameObject.destroyed; } }
		public Transform transform { get { return gameObject.transform; } }
		public Renderer renderer { get { return gameObject.renderer; } }
		public Collider collider { get { return gameObject.collider; } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }
		public T GetComponent<T>() where T : Component { return gameObject.GetComponent<T>(); }
	}

	public class Transform : Component, IEnumerable {
		Transform parentTransform;
		List<Transform> children = new List<Transform>();
		public Vector3 localPosition, localEulerAngles;
		public Vector3 localScale = Vector3.one;

		public Transform parent {
			get { return parentTransform; }
			set {
				if (parentTransform != null) parentTransform.children.Remove(this);
				parentTransform = value;
				if (value != null) value.children.Add(this);
			}
		}

		/// <summary>A child by name, or by a path of names such as "a/b".</summary>
		public Transform Find(string path) {
			var t = this;
			foreach (var part in path.Split('/')) t = t == null ? null : t.children.FirstOrDefault(c => c.gameObject.name == part);
			return t;
		}

		public IEnumerator GetEnumerator() { return children.ToList().GetEnumerator(); }
	}

	public class Behaviour : Component {
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour {
		internal bool started;

		public void Invoke(string methodName, float time) {
			Engine.invokes.Add(Tuple.Create(this, methodName, Engine.time + time));
		}

		/// <summary>Runs the routine to its first yield now, and on from there in later frames.</summary>
		public Coroutine StartCoroutine(IEnumerator routine) {
			var c = new Coroutine { owner = this, routine = routine, frame = -1 };
			Engine.routines.Add(c);
			Engine.Advance(c);
			return c;
		}
	}

	public class YieldInstruction {
	}

	public class Coroutine : YieldInstruction {
		internal MonoBehaviour owner;
		internal IEnumerator routine;
		internal object current;
		internal float until;
		internal int frame;
		internal bool done;
	}

	public class WaitForSeconds : YieldInstruction {
		internal float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}
}

// Stand-in for the Unity engine (UnityEngine, Unity 4.6 API), which is not rebuilt: a plain host
// that keeps a scene of objects, sends them Unity's messages, runs their invokes, coroutines and
// rigidbodies frame by frame, and prints a line for what a player would see or hear. Host is the
// side that the example program drives.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine {

	public class Object {
		public string name;
		internal bool destroyed;

		static bool Alive(Object o) { return !ReferenceEquals(o, null) && !o.destroyed; }
		// As in Unity, a destroyed object compares equal to null.
		public static bool operator ==(Object a, Object b) { return Alive(a) ? ReferenceEquals(a, b) : !Alive(b); }
		public static bool operator !=(Object a, Object b) { return !(a == b); }

		// Takes effect at the end of the frame.
		public static void Destroy(Object o) {
			// Only a GameObject is destroyed in this stub; a component passed here is ignored,
			// unlike Unity, which removes that component.
			if (Alive(o) && o is GameObject) Host.doomed.Add((GameObject)o);
		}

		public static Object Instantiate(Object original) {
			// This stub takes only a GameObject, and a component passed here throws
			// InvalidCastException. Components are copied field by field, so a field that points
			// into the original tree still points there, unlike Unity, which remaps such
			// references to the copy.
			GameObject copy = ((GameObject)original).Copy();
			copy.name += "(Clone)";
			foreach (GameObject g in copy.Tree()) if (g.activeInHierarchy) Host.Activated(g);
			return copy;
		}
	}

	public class Component : Object {
		public GameObject gameObject;
		internal bool awake, started;
		public Transform transform { get { return gameObject.transform; } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
		public T GetComponent<T>() { return gameObject.GetComponent<T>(); }

		internal Component CopyTo(GameObject owner) {
			Component c = (Component)MemberwiseClone();
			c.gameObject = owner;
			c.awake = c.started = false;
			return c;
		}
	}

	public class Behaviour : Component {
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour {
		public void Invoke(string method, float time) {
			Host.invokes.Add(new Host.Call { owner = this, method = method, due = Time.now + time });
		}

		public void CancelInvoke(string method) {
			Host.invokes.RemoveAll(c => c.owner == this && c.method == method);
		}

		public void StartCoroutine(string method) {
			StartCoroutine((IEnumerator)Host.Send(this, method));
		}

		// Runs at once up to the first yield.
		public void StartCoroutine(IEnumerator routine) {
			Host.Routine r = new Host.Routine { owner = this, steps = routine };
			Host.routines.Add(r);
			r.Step();
		}
	}

	public class GameObject : Object {
		public string tag = "Untagged";
		public Transform transform;
		public bool activeSelf { get; private set; } = true;
		internal List<Component> components = new List<Component>();

		public GameObject(string name) {
			this.name = name;
			transform = new Transform { gameObject = this };
			Host.objects.Add(this);
		}

		public bool activeInHierarchy {
			get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }

		public T GetComponent<T>() {
			foreach (Component c in components) if (c is T) return (T)(object)c;
			return default(T);
		}

		public T AddComponent<T>() where T : Component {
			T c = Activator.CreateInstance<T>();
			c.gameObject = this;
			components.Add(c);
			if (Host.objects.Contains(this) && activeInHierarchy) Host.Enable(c);
			return c;
		}

		// OnEnable or OnDisable goes to each object whose activeInHierarchy changes.
		public void SetActive(bool value) {
			List<GameObject> tree = Tree();
			bool[] was = tree.Select(g => g.activeInHierarchy).ToArray();
			activeSelf = value;
			for (int i = 0; i < tree.Count; i++) {
				if (was[i] && !tree[i].activeInHierarchy) Host.Deactivated(tree[i]);
				if (!was[i] && tree[i].activeInHierarchy) Host.Activated(tree[i]);
			}
		}

		// Active objects of the scene only.
		public static GameObject Find(string name) {
			// Only an exact name matches in this stub; Unity also takes a path such as
			// "rivales/rival1".
			return Host.objects.FirstOrDefault(g => g.name == name && g.activeInHierarchy);
		}

		public static GameObject[] FindGameObjectsWithTag(string tag) {
			return Host.objects.Where(g => g.tag == tag && g.activeInHierarchy).ToArray();
		}

		// Calls the method on each component that has it, as NGUI does with OnPress and OnHover.
		public void SendMessage(string method, object value) {
			// A component without the method is skipped silently here, unlike Unity, which logs an
			// error when no component receives the message.
			foreach (Component c in components.ToArray()) Host.Send(c, method, value);
		}

		internal List<GameObject> Tree() {
			List<GameObject> tree = new List<GameObject> { this };
			for (int i = 0; i < tree.Count; i++) tree.AddRange(tree[i].transform.children.Select(t => t.gameObject));
			return tree;
		}

		internal GameObject Copy() {
			GameObject g = new GameObject(name) { tag = tag, activeSelf = activeSelf };
			g.transform.position = transform.position;
			g.transform.localScale = transform.localScale;
			foreach (Component c in components) g.components.Add(c.CopyTo(g));
			foreach (Transform t in transform.children) t.gameObject.Copy().transform.parent = g.transform;
			return g;
		}
	}

	public class Transform : Component {
		public Vector3 position, eulerAngles;
		public Vector3 localScale = new Vector3(1, 1, 1);
		internal List<Transform> children = new List<Transform>();
		Transform mParent;

		/// <summary>
		/// Setting the parent moves nothing in this stub: position is a plain world value, and
		/// children do not follow a parent that moves, unlike in Unity.
		/// </summary>
		public Transform parent {
			get { return mParent; }
			set {
				if (mParent != null) mParent.children.Remove(this);
				mParent = value;
				if (value != null) value.children.Add(this);
			}
		}

		public void Rotate(Vector3 eulers) { eulerAngles += eulers; }
	}

	public struct Vector3 {
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 zero { get { return new Vector3(0, 0, 0); } }
		public float magnitude { get { return (float)Math.Sqrt(x * x + y * y + z * z); } }
		public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }
		public static Vector3 Scale(Vector3 a, Vector3 b) { return new Vector3(a.x * b.x, a.y * b.y, a.z * b.z); }
	}

	public static class Time {
		public static float deltaTime;
		public static float timeScale = 1;
		// Scaled time since the run began: Invoke and WaitForSeconds wait on it.
		internal static float now;
	}

	public enum KeyCode { Escape }
	public enum ForceMode { Impulse }

	// No keyboard on a phone; the mouse is the host's touch.
	public static class Input {
		public static Vector3 mousePosition;
		/// <summary>
		/// This stub always returns false; Unity reports whether the key was pressed this frame.
		/// </summary>
		public static bool GetKeyDown(KeyCode key) { return false; }
		public static bool GetMouseButtonDown(int button) { return button == 0 && Host.touch == 1; }
		public static bool GetMouseButtonUp(int button) { return button == 0 && Host.touch == -1; }
	}

	public static class Debug {
		public static void Log(object message) { Console.WriteLine(message); }
	}

	public static class Resources {
		public static Object Load(string path) {
			GameObject prefab;
			return Host.prefabs.TryGetValue(path, out prefab) ? prefab : null;
		}
	}

	public static class Application {
		public static void LoadLevel(int level) {
			Host.Say("level " + level);
			Host.nextLevel = level;
		}

		public static void Quit() {
			Host.Say("quit");
			Host.quitting = true;
		}

		public static void OpenURL(string url) { Host.Say("url " + url); }
	}

	// Kept in Host.prefsFile, one key=value a line.
	public static class PlayerPrefs {
		public static int GetInt(string key, int defaultValue) {
			int value;
			return Read().TryGetValue(key, out value) ? value : defaultValue;
		}

		public static void SetInt(string key, int value) {
			Dictionary<string, int> prefs = Read();
			prefs[key] = value;
			// This stub writes the file on every SetInt, where Unity writes to disk on quitting or
			// on PlayerPrefs.Save.
			File.WriteAllLines(Host.prefsFile, prefs.Select(p => p.Key + "=" + p.Value));
		}

		static Dictionary<string, int> Read() {
			if (!File.Exists(Host.prefsFile)) return new Dictionary<string, int>();
			return File.ReadAllLines(Host.prefsFile).Select(l => l.Split('=')).ToDictionary(p => p[0], p => int.Parse(p[1]));
		}
	}

	public class AudioClip : Object { }

	public class AudioSource : Behaviour {
		public AudioClip clip;
		public bool loop;
		public float volume = 1;
		public void Play() { if (clip != null) Host.Say("sound " + clip.name); }
		/// <summary>
		/// This stub does nothing here; Unity stops the playing clip.
		/// </summary>
		public void Stop() { }
		public void PlayOneShot(AudioClip clip, float volumeScale = 1) { Host.Say("sound " + clip.name); }
	}

	public class Rigidbody : Component {
		public Vector3 velocity;
		public float mass = 1;
		public void AddForce(float x, float y, float z, ForceMode mode) {
			velocity += new Vector3(x, y, z) * (1 / mass);
		}
	}

	public static class Handheld {
		public static void Vibrate() { Host.Say("vibrate"); }
	}

	public static class Random {
		/// <summary>
		/// This stub starts from a fixed seed of 1, so every run draws the same numbers, where
		/// Unity seeds differently each run.
		/// </summary>
		static System.Random numbers = new System.Random(1);
		public static int seed { set { numbers = new System.Random(value); } }
		public static int Range(int min, int max) { return numbers.Next(min, max); }
	}

	public class WaitForSeconds {
		internal float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public class WaitForEndOfFrame { }

	public class HideInInspector : Attribute { }

	public class AddComponentMenu : Attribute {
		public AddComponentMenu(string menuName) { }
	}

	// The host's side: levels, prefabs, frames and the touch.
	public static class Host {
		public static Action<int> levels;
		public static Action physics;
		public static string prefsFile = "PlayerPrefs.txt";
		public static bool quitting;
		internal static List<GameObject> objects = new List<GameObject>(), doomed = new List<GameObject>();
		internal static List<Call> invokes = new List<Call>();
		internal static List<Routine> routines = new List<Routine>();
		internal static Dictionary<string, GameObject> prefabs = new Dictionary<string, GameObject>();
		internal static int frame, touch, nextLevel = -1;
		internal static Action resets;
		static bool loading;
		static Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();

		public static IEnumerable<GameObject> scene { get { return objects; } }

		internal class Call {
			public MonoBehaviour owner;
			public string method;
			public float due;
		}

		internal class Routine {
			public MonoBehaviour owner;
			public IEnumerator steps;
			public object wait;
			public float due;
			public int frame;

			public void Step() {
				if (!steps.MoveNext()) {
					routines.Remove(this);
					return;
				}
				wait = steps.Current;
				frame = Host.frame;
				if (wait is WaitForSeconds) due = Time.now + ((WaitForSeconds)wait).seconds;
			}
		}

		public static void Reset() {
			Kill(objects.ToList());
			prefabs.Clear();
			invokes.Clear();
			routines.Clear();
			quitting = false;
			nextLevel = -1;
			touch = 0;
			Time.now = 0;
			Time.timeScale = 1;
			Random.seed = 1;
			UICamera.hoveredObject = null;
			if (resets != null) resets();
		}

		// Builds objects as a scene file would: Awake and OnEnable come once all are made.
		public static void Build(Action builder) {
			loading = true;
			builder();
			loading = false;
			foreach (GameObject g in objects.ToList()) if (g.activeInHierarchy) Activated(g);
		}

		public static void LoadLevel(int level) {
			Kill(objects.ToList());
			Build(() => levels(level));
		}

		// A prefab is kept out of the scene.
		public static void Prefab(string path, GameObject prefab) {
			foreach (GameObject g in prefab.Tree()) objects.Remove(g);
			prefabs[path] = prefab;
		}

		// A finger put down (1) or lifted (-1) at a point, seen by the next frame.
		public static void Touch(int state, Vector3 at) {
			touch = state;
			Input.mousePosition = at;
		}

		// One frame; during, if given, runs after the scripts' Update, where a UI reads its input.
		public static void Frame(float dt, Action during = null) {
			frame++;
			Time.deltaTime = dt * Time.timeScale;
			Time.now += Time.deltaTime;
			foreach (GameObject g in objects.ToList()) {
				Rigidbody body = g.rigidbody;
				// In this stub, bodies only move at their velocity, with no gravity, drag or
				// collisions as in Unity; any contact comes only from the physics action.
				if (body != null && g.activeInHierarchy) g.transform.position += body.velocity * Time.deltaTime;
			}
			if (physics != null) physics();
			List<MonoBehaviour> live = objects.Where(g => g.activeInHierarchy).SelectMany(g => g.components).OfType<MonoBehaviour>().ToList();
			foreach (MonoBehaviour m in live) {
				if (!m.started && Runs(m)) {
					m.started = true;
					Send(m, "Start");
				}
			}
			foreach (MonoBehaviour m in live) if (m.started && Runs(m)) Send(m, "Update");
			if (during != null) during();
			for (Call c; (c = invokes.Where(i => i.due <= Time.now).OrderBy(i => i.due).FirstOrDefault()) != null;) {
				invokes.Remove(c);
				if (c.owner != null) Send(c.owner, c.method);
			}
			foreach (Routine r in routines.ToList()) {
				if (r.owner == null || !r.owner.gameObject.activeInHierarchy) routines.Remove(r);
				else if (r.wait == null ? r.frame < frame : r.wait is WaitForSeconds && r.due <= Time.now) r.Step();
			}
			foreach (Routine r in routines.Where(r => r.wait is WaitForEndOfFrame).ToList()) r.Step();
			Kill(doomed.ToList());
			doomed.Clear();
			touch = 0;
			if (nextLevel >= 0) {
				int level = nextLevel;
				nextLevel = -1;
				LoadLevel(level);
			}
		}

		// Destroys the scene as Unity does on quitting.
		public static void Quit() {
			Kill(objects.ToList());
		}

		static bool Runs(MonoBehaviour m) {
			return m.enabled && !m.destroyed && m.gameObject.activeInHierarchy;
		}

		internal static void Say(string line) {
			Console.WriteLine(line);
		}

		internal static object Send(Component c, string method, params object[] args) {
			Type type = c.GetType();
			string key = type.FullName + "." + method + args.Length;
			MethodInfo m;
			if (!methods.TryGetValue(key, out m)) {
				m = type.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).FirstOrDefault(x => x.Name == method && x.GetParameters().Length == args.Length);
				methods[key] = m;
			}
			return m == null ? null : m.Invoke(c, args);
		}

		internal static void Enable(Component c) {
			if (loading) return;
			if (!c.awake) {
				c.awake = true;
				Send(c, "Awake");
			}
			Behaviour b = c as Behaviour;
			if (b != null && b.enabled) Send(c, "OnEnable");
		}

		internal static void Activated(GameObject g) {
			if (!loading && objects.Contains(g)) foreach (Component c in g.components.ToList()) Enable(c);
		}

		internal static void Deactivated(GameObject g) {
			if (loading || !objects.Contains(g)) return;
			foreach (Component c in g.components.ToList()) {
				Behaviour b = c as Behaviour;
				if (c.awake && b != null && b.enabled) Send(c, "OnDisable");
			}
		}

		static void Kill(List<GameObject> roots) {
			foreach (GameObject root in roots) {
				if (root.destroyed) continue;
				List<GameObject> tree = root.Tree();
				foreach (GameObject g in tree.Where(g => g.activeInHierarchy)) Deactivated(g);
				root.transform.parent = null;
				foreach (GameObject g in tree) {
					foreach (Component c in g.components) {
						if (c.awake) Send(c, "OnDestroy");
						c.destroyed = true;
					}
					g.destroyed = true;
					objects.Remove(g);
				}
			}
			invokes.RemoveAll(c => c.owner.destroyed);
			routines.RemoveAll(r => r.owner.destroyed);
		}
	}
}

namespace UnityEngine.UI {

	public class Toggle : MonoBehaviour {
		public bool isOn;
	}

	public class Button : MonoBehaviour {
		public ButtonClickedEvent onClick = new ButtonClickedEvent();

		public class ButtonClickedEvent {
			List<Action> calls = new List<Action>();
			public void AddListener(Action call) { calls.Add(call); }
			public void RemoveListener(Action call) { calls.Remove(call); }
			public void Invoke() { foreach (Action call in calls.ToList()) call(); }
		}
	}
}

// Stand-in for the Unity 4 engine (UnityEngine): objects, components, messages and the frame loop.
// A plain replacement written for this project from its callers; it is not Unity.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
	public class Object {
		public string name;
		internal bool destroyed;

		public static implicit operator bool (Object obj) { return (object)obj != null && !obj.destroyed; }

		public static void Destroy (Object obj, float t) { Engine.destroys.Add (new KeyValuePair<Object, float> (obj, Time.time + t)); }
	}

	public class Component : Object {
		internal bool awoken, started;
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }
		public Collider collider { get { return GetComponent<Collider> (); } }
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody> (); } }

		public T GetComponent<T> () where T : class { return gameObject.GetComponent<T> (); }
	}

	public class Behaviour : Component {
		bool isEnabled = true;
		public bool enabled {
			get { return isEnabled; }
			set {
				if (isEnabled == value) return;
				isEnabled = value;
				if (awoken && gameObject.activeInHierarchy) Engine.Send (this, value ? "OnEnable" : "OnDisable");
			}
		}
	}

	public class MonoBehaviour : Behaviour {
		public void StartCoroutine (IEnumerator routine) { Engine.StartRoutine (this, routine); }

		public void Invoke (string methodName, float time) { Engine.invokes.Add (new Engine.Call { owner = this, method = methodName, at = Time.time + time }); }

		public void CancelInvoke (string methodName) { Engine.invokes.RemoveAll (c => c.owner == this && c.method == methodName); }

		public static void print (object message) { Console.WriteLine (message); }
	}

	public class Transform : Component {
		/// <summary>
		/// Position and rotation are plain values with no parent space here, so moving a parent
		/// leaves its children in place; in Unity, child transforms follow their parent.
		/// </summary>
		public Vector3 position;
		public Vector3 eulerAngles;
		internal List<Transform> children = new List<Transform> ();
		Transform parentTransform;

		public Quaternion rotation { get { return new Quaternion (eulerAngles); } set { eulerAngles = value.eulerAngles; } }
		public Vector3 forward { get { return rotation * new Vector3 (0f, 0f, 1f); } }
		public Transform parent {
			get { return parentTransform; }
			set {
				if (parentTransform != null) parentTransform.children.Remove (this);
				parentTransform = value;
				if (value != null) value.children.Add (this);
			}
		}
	}

	public class GameObject : Object {
		internal List<Component> components = new List<Component> ();
		public string tag = "Untagged";
		public int layer;
		public Transform transform { get; private set; }
		public bool activeSelf { get; private set; }
		public bool activeInHierarchy { get { return activeSelf && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }

		public GameObject (string name) {
			this.name = name;
			activeSelf = true;
			transform = new Transform { gameObject = this };
			components.Add (transform);
			Engine.objects.Add (this);
		}

		public T AddComponent<T> () where T : Component { return (T)AddComponent (typeof (T)); }

		internal Component AddComponent (Type type) {
			Component component = (Component)Activator.CreateInstance (type);
			component.gameObject = this;
			components.Add (component);
			if (activeInHierarchy) Engine.Activate (component);
			return component;
		}

		public T GetComponent<T> () where T : class { return components.OfType<T> ().FirstOrDefault (); }

		public void SetActive (bool value) {
			List<GameObject> tree = Engine.Tree (this);
			bool[] before = tree.Select (o => o.activeInHierarchy).ToArray ();
			activeSelf = value;
			for (int i = 0; i < tree.Count; i++) {
				if (before [i] == tree [i].activeInHierarchy) continue;
				foreach (Component c in tree [i].components.ToArray ()) {
					if (value) Engine.Activate (c);
					else if (c.awoken && !(c is Behaviour && !((Behaviour)c).enabled)) Engine.Send (c, "OnDisable");
				}
			}
		}

		public void SendMessage (string methodName) { SendMessage (methodName, null); }

		public void SendMessage (string methodName, object value) {
			if (!activeInHierarchy) return;
			// A message that no component answers is ignored silently here, while Unity's
			// SendMessage by default logs an error for a missing receiver.
			foreach (Component c in components.ToArray ()) Engine.Send (c, methodName, value);
		}
	}

	/// <summary>The frame loop that Unity runs; the host and the tests drive it.</summary>
	public static class Engine {
		internal class Call { public MonoBehaviour owner; public string method; public float at; }
		class Routine { public MonoBehaviour owner; public IEnumerator body; public int frame; }

		internal static List<GameObject> objects = new List<GameObject> ();
		internal static List<Call> invokes = new List<Call> ();
		internal static List<KeyValuePair<Object, float>> destroys = new List<KeyValuePair<Object, float>> ();
		static List<Routine> routines = new List<Routine> ();
		static int frameCount;
		public static List<Exception> Errors = new List<Exception> ();

		public static void Frame () {
			frameCount++;
			Input.down = Input.pressed;
			Input.pressed = new HashSet<KeyCode> ();
			// Each frame lasts a fixed timeScale / 60 seconds here, while Unity measures the real
			// frame time.
			Time.deltaTime = Time.timeScale / 60f;
			foreach (MonoBehaviour b in Live ()) {
				if (!b.started && Running (b)) {
					b.started = true;
					Send (b, "Start");
				}
			}
			foreach (MonoBehaviour b in Live ()) {
				if (Running (b)) Send (b, "Update");
			}
			foreach (Routine r in routines.ToArray ()) {
				if (!r.owner || !r.owner.gameObject.activeInHierarchy) routines.Remove (r);
				else if (r.frame < frameCount && !(r.body.Current is WWW && !((WWW)r.body.Current).isDone)) Step (r);
			}
			foreach (MonoBehaviour b in Live ()) {
				if (Running (b)) Send (b, "LateUpdate");
			}
			Time.time += Time.deltaTime;
			foreach (Call c in invokes.Where (c => c.at <= Time.time).ToArray ()) {
				invokes.Remove (c);
				if (c.owner) Send (c.owner, c.method);
			}
			foreach (KeyValuePair<Object, float> d in destroys.Where (d => d.Value <= Time.time).ToArray ()) {
				destroys.Remove (d);
				DestroyNow (d.Key);
			}
		}

		public static void PressKey (KeyCode key) { Input.pressed.Add (key); }

		public static void Reset () {
			foreach (GameObject o in objects.Where (o => o.transform.parent == null).ToArray ()) DestroyNow (o);
			objects.Clear ();
			invokes.Clear ();
			destroys.Clear ();
			routines.Clear ();
			Errors.Clear ();
		}

		static IEnumerable<MonoBehaviour> Live () {
			return objects.Where (o => o.activeInHierarchy).SelectMany (o => o.components).OfType<MonoBehaviour> ().ToArray ();
		}

		static bool Running (MonoBehaviour b) { return b && b.enabled && b.awoken && b.gameObject.activeInHierarchy; }

		internal static List<GameObject> Tree (GameObject root) {
			List<GameObject> tree = new List<GameObject> { root };
			foreach (Transform child in root.transform.children.ToArray ()) tree.AddRange (Tree (child.gameObject));
			return tree;
		}

		internal static void Activate (Component c) {
			if (!c.awoken) {
				c.awoken = true;
				Send (c, "Awake");
			}
			if (!(c is Behaviour) || ((Behaviour)c).enabled) Send (c, "OnEnable");
		}

		internal static void StartRoutine (MonoBehaviour owner, IEnumerator body) {
			Routine r = new Routine { owner = owner, body = body };
			routines.Add (r);
			Step (r);
		}

		static void Step (Routine r) {
			r.frame = frameCount;
			bool more = false;
			try {
				more = r.body.MoveNext ();
			} catch (Exception e) {
				Log (e);
			}
			if (!more) routines.Remove (r);
		}

		static void DestroyNow (Object obj) {
			GameObject go = obj as GameObject;
			if (go == null) {
				Component c = (Component)obj;
				if (c.gameObject.activeInHierarchy && c.awoken && !(c is Behaviour && !((Behaviour)c).enabled)) Send (c, "OnDisable");
				c.destroyed = true;
				c.gameObject.components.Remove (c);
				return;
			}
			if (go.destroyed) return;
			if (go.activeInHierarchy) go.SetActive (false);
			go.transform.parent = null;
			foreach (GameObject o in Tree (go)) {
				o.destroyed = true;
				o.components.ForEach (c => c.destroyed = true);
				objects.Remove (o);
			}
		}

		/// <summary>Calls a message by name at any access level, the first declared from the most derived type upward.</summary>
		internal static void Send (Component target, string methodName, object value = null) {
			for (Type t = target.GetType (); t != null; t = t.BaseType) {
				MethodInfo m = t.GetMethods (BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly).FirstOrDefault (x => x.Name == methodName);
				if (m == null) continue;
				try {
					m.Invoke (target, m.GetParameters ().Length == 0 ? null : new object[] { value });
				} catch (TargetInvocationException e) {
					Log (e.InnerException);
				}
				return;
			}
		}

		static void Log (Exception e) {
			Console.Error.WriteLine (e);
			Errors.Add (e);
		}
	}
}

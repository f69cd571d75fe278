// Stand-in for the Unity 4 engine (UnityEngine): values, time, input, application, resources, audio,
// animation, physics and camera types. A plain replacement written for this project; it is not Unity.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine {
	/// <summary>
	/// Vector3 ToString here prints the full float value, unlike Unity, which rounds each part to
	/// one decimal place.
	/// </summary>
	public struct Vector3 {
		public float x, y, z;

		public Vector3 (float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

		public static Vector3 operator + (Vector3 a, Vector3 b) { return new Vector3 (a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator - (Vector3 a, Vector3 b) { return new Vector3 (a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator * (Vector3 a, float d) { return new Vector3 (a.x * d, a.y * d, a.z * d); }
		public override string ToString () { return "(" + x + ", " + y + ", " + z + ")"; }
	}

	/// <summary>A rotation held as Unity's Euler angles (degrees, applied Z, then X, then Y).</summary>
	public struct Quaternion {
		public Vector3 eulerAngles;

		internal Quaternion (Vector3 eulerAngles) { this.eulerAngles = eulerAngles; }

		public static Vector3 operator * (Quaternion q, Vector3 v) { return Turn (Turn (Turn (v, 2, q.eulerAngles.z), 0, q.eulerAngles.x), 1, q.eulerAngles.y); }

		internal Vector3 Inverse (Vector3 v) { return Turn (Turn (Turn (v, 1, -eulerAngles.y), 0, -eulerAngles.x), 2, -eulerAngles.z); }

		static Vector3 Turn (Vector3 v, int axis, float degrees) {
			float a = degrees * (float)Math.PI / 180f, c = (float)Math.Cos (a), s = (float)Math.Sin (a);
			if (axis == 0) return new Vector3 (v.x, v.y * c - v.z * s, v.y * s + v.z * c);
			if (axis == 1) return new Vector3 (v.x * c + v.z * s, v.y, v.z * c - v.x * s);
			return new Vector3 (v.x * c - v.y * s, v.x * s + v.y * c, v.z);
		}
	}

	public struct Color {
		public float r, g, b, a;

		public Color (float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
	}

	public static class Mathf {
		public static float Clamp01 (float value) { return Math.Max (0f, Math.Min (1f, value)); }
	}

	public static class Random {
		static System.Random random = new System.Random ();

		public static float Range (float min, float max) { return min + (float)random.NextDouble () * (max - min); }
	}

	public static class LayerMask {
		static List<string> names = new List<string> { "Default", "TransparentFX", "Ignore Raycast", "", "Water", "UI", "", "" };

		/// <summary>
		/// A name that is not in the list is appended and its new index returned, so this never
		/// gives -1, unlike Unity, which returns -1 for an undefined layer.
		/// </summary>
		public static int NameToLayer (string layerName) {
			if (!names.Contains (layerName)) names.Add (layerName);
			return names.IndexOf (layerName);
		}
	}

	public static class Time {
		public static float deltaTime, time, timeScale = 1f;
	}

	public enum KeyCode { Space, Escape }

	public static class Input {
		internal static HashSet<KeyCode> down = new HashSet<KeyCode> (), pressed = new HashSet<KeyCode> ();

		public static bool GetKeyDown (KeyCode key) { return down.Contains (key); }
	}

	public static class Screen {
		public static int sleepTimeout, width = 800, height = 480;
	}

	public static class Application {
		public static string loadedLevelName = "";
		public static string persistentDataPath { get { return Environment.GetEnvironmentVariable ("UNITY_PERSISTENT_DATA_PATH") ?? Path.Combine (Directory.GetCurrentDirectory (), "PersistentData"); } }

		/// <summary>
		/// Only records the name, unlike Unity, which also replaces the current scene with the new
		/// one.
		/// </summary>
		public static void LoadLevel (string name) { loadedLevelName = name; }
	}

	public static class Resources {
		public static Object Load (string path) {
			string file = Path.Combine (AppContext.BaseDirectory, "Resources", path);
			string name = Path.GetFileName (path);
			foreach (string ext in new[] { ".txt", ".json" }) {
				if (File.Exists (file + ext)) return new TextAsset { name = name, text = File.ReadAllText (file + ext) };
			}
			return File.Exists (file + ".wav") ? new AudioClip { name = name } : null;
		}
	}

	public class TextAsset : Object {
		public string text { get; internal set; }
	}

	public class AudioClip : Object { }
	public class Shader : Object { }
	public class Texture : Object { }
	public class MeshRenderer : Component { }

	public class AudioSource : Behaviour {
		public AudioClip clip;
		public float volume = 1f, minDistance = 1f;
		public bool playOnAwake = true;
		internal List<AudioClip> oneShots = new List<AudioClip> ();
		public bool isPlaying { get; private set; }

		public void Play () {
			isPlaying = clip != null;
			if (isPlaying) Console.WriteLine ("[audio] " + gameObject.name + " plays " + clip.name);
		}
		public void Stop () { isPlaying = false; }
		public void PlayOneShot (AudioClip clip) {
			oneShots.Add (clip);
			Console.WriteLine ("[audio] " + gameObject.name + " plays " + clip.name);
		}
	}

	public class Animator : Behaviour {
		Dictionary<string, bool> bools = new Dictionary<string, bool> ();

		/// <summary>
		/// Uses string.GetHashCode, which .NET may randomise per process, so the hash is not stable
		/// across runs as Unity's is.
		/// </summary>
		public static int StringToHash (string name) { return name.GetHashCode (); }
		/// <summary>
		/// The trigger is kept as a bool that stays true until SetBool clears it, unlike Unity,
		/// which resets a trigger once a transition uses it.
		/// </summary>
		public void SetTrigger (string name) {
			bools [name] = true;
			Console.WriteLine ("[animator] " + gameObject.name + ": " + name);
		}
		public void SetBool (string name, bool value) { bools [name] = value; }
		public bool GetBool (string name) { bool value; return bools.TryGetValue (name, out value) && value; }
	}

	public class AnimationState {
		public float speed = 1f, time, length = 1f;
	}

	public class Animation : Behaviour {
		Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState> ();
		internal string playing;

		/// <summary>
		/// An unknown clip name gets a new default state here, where Unity returns null.
		/// </summary>
		public AnimationState this [string name] {
			get {
				if (!states.ContainsKey (name)) states [name] = new AnimationState ();
				return states [name];
			}
		}

		public void CrossFade (string animation) { playing = animation; }
	}

	public class Collision {
		public Transform transform { get; internal set; }
	}

	public class Collider : Component {
		public bool enabled = true;
	}

	public class Rigidbody : Component {
		public bool isKinematic;
	}

	/// <summary>A perspective camera with a 60 degree vertical field of view.</summary>
	public class Camera : Behaviour {
		public Vector3 WorldToViewportPoint (Vector3 position) {
			Vector3 p = transform.rotation.Inverse (position - transform.position);
			float halfHeight = p.z * (float)Math.Tan (Math.PI / 6), halfWidth = halfHeight * Screen.width / Screen.height;
			return new Vector3 (0.5f + p.x / (2f * halfWidth), 0.5f + p.y / (2f * halfHeight), p.z);
		}

		public Vector3 ViewportToWorldPoint (Vector3 position) {
			float halfHeight = position.z * (float)Math.Tan (Math.PI / 6), halfWidth = halfHeight * Screen.width / Screen.height;
			return transform.position + transform.rotation * new Vector3 ((position.x - 0.5f) * 2f * halfWidth, (position.y - 0.5f) * 2f * halfHeight, position.z);
		}
	}

	[AttributeUsage (AttributeTargets.Field)]
	public class SerializeField : Attribute { }
}

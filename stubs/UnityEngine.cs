// Stand-in for the Unity engine, the host that is not on this machine: the members that the
// scripts call, and a small loop that runs them. The host program builds the levels.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {

	public class Object {
		public string name;

		// Copies the object and its components; references to its own parts point at the copies.
		public static Object Instantiate (Object original, Vector3 position, Quaternion rotation) {
			var go = (GameObject)original;
			var copy = new GameObject(go.name) { tag = go.tag, activeSelf = go.activeSelf };
			copy.transform.position = position;
			copy.transform.localScale = go.transform.localScale;
			var map = new Dictionary<object, object> { { go, copy }, { go.transform, copy.transform } };
			foreach (var c in go.components.Skip(1)) {
				map[c] = c.MemberwiseClone();
				copy.components.Add((Component)map[c]);
			}
			foreach (var c in copy.components.Skip(1)) {
				foreach (var f in c.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)) {
					var v = f.GetValue(c);
					if (v != null && map.ContainsKey(v)) f.SetValue(c, map[v]);
				}
				c.call("Awake");
			}
			return copy;
		}

		public static void Destroy (Object obj) {
			((GameObject)obj).destroyed = true;				// taken out at the end of the frame
		}
	}

	public class GameObject : Object {
		/// <summary>
		/// Any string is taken as a tag here, unlike Unity, which throws for a tag that is not
		/// defined.
		/// </summary>
		public string tag = "Untagged";
		public bool activeSelf = true;
		public bool destroyed;
		public Transform transform;
		public List<Component> components = new List<Component>();

		public GameObject (string name) {
			this.name = name;
			transform = AddComponent<Transform>();
			Application.level.Add(this);
		}

		public void SetActive (bool value) {
			activeSelf = value;
		}

		public T AddComponent<T> () where T : Component, new() {
			var c = new T { gameObject = this };
			components.Add(c);
			c.call("Awake");
			return c;
		}

		public T GetComponent<T> () where T : Component {
			return components.OfType<T>().FirstOrDefault();
		}

		public void SendMessage (string methodName, object value = null) {
			foreach (var c in components.ToList()) c.call(methodName, value);
		}

		public static GameObject FindGameObjectWithTag (string tag) {
			// Inactive and destroyed-but-not-removed objects can be returned here, unlike Unity,
			// which finds only active ones.
			return Application.level.FirstOrDefault(g => g.tag == tag);
		}
	}

	public class Component : Object {
		public GameObject gameObject;
		public Transform transform { get { return gameObject.transform; } }
		public string tag { get { return gameObject.tag; } }
		public Rigidbody2D rigidbody2D { get { return GetComponent<Rigidbody2D>(); } }

		public T GetComponent<T> () where T : Component {
			return gameObject.GetComponent<T>();
		}

		// Calls a method of that name, public or private; an exception is logged and play goes on.
		internal void call (string methodName, object value = null) {
			var m = GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (m == null) return;
			try {
				m.Invoke(this, m.GetParameters().Length == 0 ? null : new[] { value });
			} catch (TargetInvocationException e) {
				Console.WriteLine(e.InnerException.GetType().Name + " in " + GetType().Name + "." + methodName);
			}
		}
	}

	public class MonoBehaviour : Component {
		internal bool started;
	}

	public class Transform : Component {
		public Vector3 position;
		public Vector3 localScale = new Vector3(1, 1, 1);
		public Vector3 eulerAngles;
		public Transform parent;

		public void Rotate (Vector3 eulers) {
			// Angles are summed without wrapping and can go negative, unlike Unity, whose
			// eulerAngles read back between 0 and 360.
			eulerAngles = eulerAngles + eulers;
		}
	}

	public class Rigidbody2D : Component {
		public Vector2 velocity;
		public float gravityScale = 1;

		public void AddForce (Vector2 force) {
			velocity = new Vector2(velocity.x + force.x * Time.deltaTime, velocity.y + force.y * Time.deltaTime);	// mass 1
		}
	}

	public class Collider2D : Component {
	}

	public class Collision2D {
		public Collider2D collider;
		public Transform transform;
	}

	public class Animator : Component {
		public Dictionary<string, object> parameters = new Dictionary<string, object>();

		public void SetFloat (string name, float value) {
			parameters[name] = value;
		}

		public void SetBool (string name, bool value) {
			parameters[name] = value;
		}
	}

	public class SpriteRenderer : Component {
		public Color color;
	}

	public struct Color {
		public float r, g, b, a;
		public static Color green = new Color { g = 1, a = 1 };

		public override string ToString () {
			return string.Format("RGBA({0}, {1}, {2}, {3})", r, g, b, a);
		}
	}

	public struct Vector2 {
		public float x, y;
		public static Vector2 zero;

		public Vector2 (float x, float y) {
			this.x = x;
			this.y = y;
		}

		public static implicit operator Vector2 (Vector3 v) {
			return new Vector2(v.x, v.y);
		}
	}

	public struct Vector3 {
		public float x, y, z;
		public static Vector3 right = new Vector3(1, 0, 0);
		public static Vector3 forward = new Vector3(0, 0, 1);

		public Vector3 (float x, float y, float z) {
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 operator - (Vector3 v) {
			return v * -1;
		}

		public static Vector3 operator * (Vector3 v, float d) {
			return new Vector3(v.x * d, v.y * d, v.z * d);
		}

		public static Vector3 operator + (Vector3 a, Vector3 b) {
			return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		}
	}

	public struct Quaternion {
		public static Quaternion identity;
	}

	public static class Time {
		public static float deltaTime = 0.02f;					// a fixed step
	}

	public static class Input {
		public static float GetAxis (string axisName) {
			return 0;											// no key is held: there is no device here
		}
	}

	public static class Random {
		static System.Random random = new System.Random();

		public static int Range (int min, int max) {
			return random.Next(min, max);						// never max
		}
	}

	public static class PlayerPrefs {
		static Dictionary<string, float> prefs = new Dictionary<string, float>();	// kept in memory for the run

		public static bool HasKey (string key) {
			return prefs.ContainsKey(key);
		}

		public static float GetFloat (string key) {
			// A missing key throws here, unlike Unity, which returns 0.
			return prefs[key];
		}

		public static void SetFloat (string key, float value) {
			prefs[key] = value;
		}
	}

	public static class Application {
		public static int loadedLevel;
		public static List<GameObject> level = new List<GameObject>();	// the loaded level's objects
		public static Action<int> build;						// the host builds level n
		public static bool quit;								// the host ends

		public static void LoadLevel (int n) {
			level.Clear();
			loadedLevel = n;
			build(n);
		}

		public static void Quit () {
			quit = true;
		}

		// One frame: Start on every behaviour that has not started, the bodies move, then Update.
		public static void frame () {
			var scripts = level.Where(g => g.activeSelf).SelectMany(g => g.components).OfType<MonoBehaviour>().ToList();
			foreach (var s in scripts.Where(s => !s.started)) {
				s.started = true;
				s.call("Start");
			}
			foreach (var b in level.SelectMany(g => g.components).OfType<Rigidbody2D>()) {
				// Bodies only move by their velocity: gravityScale is stored but applied nowhere,
				// unlike Unity's physics.
				b.transform.position = b.transform.position + new Vector3(b.velocity.x, b.velocity.y, 0) * Time.deltaTime;
			}
			foreach (var s in scripts) s.call("Update");
			level.RemoveAll(g => g.destroyed);
		}
	}

	public class AudioClip : Object {
	}

	public static class AudioSource {
		public static void PlayClipAtPoint (AudioClip clip, Vector3 position) {
			Console.WriteLine("sound: " + clip.name);			// the speaker: says which clip plays
		}
	}
}

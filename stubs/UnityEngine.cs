// Stand-in for the Unity engine, the host (not rebuilt): the members the game's scripts call and the
// least the example needs to play the host. No physics or rendering; PlayerPrefs are kept in memory,
// rotations as Euler angles, and sounds and Debug.Log only print to the console.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
	public class Object {
		public virtual string name { get; set; }
		/// <summary>
		/// Only name, position and rotation are set here, and none of the original's components or
		/// children are copied, unlike Unity's Instantiate, which clones them.
		/// </summary>
		public static Object Instantiate (Object original, Vector3 position, Quaternion rotation) {
			GameObject copy = new GameObject(original.name + "(Clone)");
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			return copy;
		}
		public static void Destroy (GameObject obj, float t) {
			Time.calls.Add(new Time.Call { At = Time.time + t, Run = () => { obj.SetActive(false); GameObject.all.Remove(obj); } });
		}
	}

	public class GameObject : Object {
		public static List<GameObject> all = new List<GameObject>();
		public string tag = "Untagged";
		public bool activeSelf = true;
		List<Component> components = new List<Component>();
		public GameObject (string name) {
			this.name = name;
			all.Add(this);
			AddComponent<Transform>();
		}
		public Transform transform { get { return GetComponent<Transform>(); } }
		public bool activeInHierarchy { get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }
		/// <summary>
		/// Only the flag changes here; Unity also calls OnEnable or OnDisable on the object's
		/// scripts.
		/// </summary>
		public void SetActive (bool value) {
			activeSelf = value;
		}
		public T AddComponent<T> () where T : Component, new() {
			T component = new T { gameObject = this };
			components.Add(component);
			return component;
		}
		public T GetComponent<T> () where T : Component {
			return components.OfType<T>().FirstOrDefault();
		}
		public T[] GetComponentsInChildren<T> () where T : Component {
			return components.OfType<T>().Concat(transform.children.SelectMany(c => c.gameObject.GetComponentsInChildren<T>())).ToArray();
		}
		public static GameObject Find (string name) {
			return all.Find(g => g.name == name && g.activeInHierarchy);
		}
		/// <summary>
		/// A method no script on the object has is skipped silently here, where Unity by default
		/// logs an error for a message with no receiver.
		/// </summary>
		public void SendMessage (string methodName, object value = null) {
			foreach (MonoBehaviour behaviour in components.OfType<MonoBehaviour>().ToArray()) {
				MethodInfo method = behaviour.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
				if (method != null)
					method.Invoke(behaviour, method.GetParameters().Length == 0 ? null : new[] { value });
			}
		}
	}

	public class Component : Object {
		public GameObject gameObject;
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
		public Transform transform { get { return gameObject.transform; } }
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }
		public T GetComponent<T> () where T : Component {
			return gameObject.GetComponent<T>();
		}
	}

	public class Behaviour : Component {
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour {
		/// <summary>
		/// The method is reached through SendMessage on the whole object, so same-named methods on
		/// its other scripts run too; Unity's Invoke calls only this script's method.
		/// </summary>
		public void Invoke (string methodName, float time) {
			InvokeRepeating(methodName, time, 0);
		}
		public void InvokeRepeating (string methodName, float time, float repeatRate) {
			Time.calls.Add(new Time.Call { At = Time.time + time, Every = repeatRate, Owner = this, Method = methodName, Run = () => gameObject.SendMessage(methodName) });
		}
		public void CancelInvoke (string methodName) {
			Time.calls.RemoveAll(c => c.Owner == this && c.Method == methodName);
		}
	}

	public class Transform : Component {
		Transform parentTransform;
		public List<Transform> children = new List<Transform>();
		public Vector3 localPosition;
		public Vector3 localEulerAngles;
		public Vector3 position {
			get { return parent == null ? localPosition : parent.position + localPosition; }
			set { localPosition = parent == null ? value : value - parent.position; }
		}
		public Vector3 eulerAngles {
			get { return parent == null ? localEulerAngles : parent.eulerAngles + localEulerAngles; }
			set { localEulerAngles = parent == null ? value : value - parent.eulerAngles; }
		}
		public Quaternion rotation {
			get { return new Quaternion { eulerAngles = eulerAngles }; }
			set { eulerAngles = value.eulerAngles; }
		}
		public Transform parent {
			get { return parentTransform; }
			set {
				Vector3 world = position;
				if (parentTransform != null)
					parentTransform.children.Remove(this);
				parentTransform = value;
				if (value != null)
					value.children.Add(this);
				position = world;
			}
		}
		public Transform root { get { return parent == null ? this : parent.root; } }
		public Transform FindChild (string name) {
			return children.Find(c => c.name == name);
		}
		public Transform GetChild (int index) {
			return children[index];
		}
	}

	public class Rigidbody : Component {
		public Vector3 velocity;
		public bool isKinematic;
	}

	public class Collider : Component {
	}

	public class Collision {
		public GameObject gameObject;
	}

	public class Texture2D : Object {
	}

	public class Material {
		public Texture2D mainTexture;
	}

	public class Renderer : Component {
		public Material material = new Material();
	}

	public class AudioClip : Object {
	}

	public class AudioSource : Behaviour {
		public AudioClip clip;
		public void Play () {
			Debug.Log("Sound: " + clip.name);
		}
		public static void PlayClipAtPoint (AudioClip clip, Vector3 position) {
			Debug.Log("Sound: " + clip.name);
		}
	}

	public class Camera : Behaviour {
		/// <summary>
		/// With no object tagged MainCamera this throws, where Unity's Camera.main gives null.
		/// </summary>
		public static Camera main { get { return GameObject.all.Find(g => g.tag == "MainCamera").GetComponent<Camera>(); } }
	}

	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public class RequireComponent : Attribute {
		public RequireComponent (Type type) {
		}
	}

	public static class Input {
		public static Vector3 acceleration;
	}

	public static class PlayerPrefs {
		static Dictionary<string, object> prefs = new Dictionary<string, object>();
		public static int GetInt (string key, int defaultValue) { return prefs.TryGetValue(key, out object v) && v is int i ? i : defaultValue; }
		public static float GetFloat (string key, float defaultValue) { return prefs.TryGetValue(key, out object v) && v is float f ? f : defaultValue; }
		public static string GetString (string key, string defaultValue) { return prefs.TryGetValue(key, out object v) && v is string s ? s : defaultValue; }
		public static void SetInt (string key, int value) { prefs[key] = value; }
		public static void SetFloat (string key, float value) { prefs[key] = value; }
		public static void SetString (string key, string value) { prefs[key] = value; }
		public static void DeleteAll () { prefs.Clear(); }
	}

	public static class Application {
		public static string[] levels = { };
		public static int loadedLevel;
		public static string loadedLevelName;
		public static string levelToLoad;
		public static void LoadLevel (string name) {
			levelToLoad = name;
		}
		public static void LoadLevel (int index) {
			levelToLoad = levels[index];
		}
	}

	public static class Time {
		public class Call {
			public float At, Every;
			public object Owner;
			public string Method;
			public Action Run;
		}
		public static List<Call> calls = new List<Call>();
		public static float time, deltaTime, timeScale = 1;
		public static void Advance (float seconds) {
			deltaTime = seconds * timeScale;
			time += deltaTime;
		}
		public static void RunDue () {
			foreach (Call call in calls.OrderBy(c => c.At).ToArray()) {
				if (call.At > time || !calls.Contains(call))
					continue;
				if (call.Every > 0)
					call.At += call.Every;
				else
					calls.Remove(call);
				call.Run();
			}
		}
	}

	public static class Mathf {
		public static float Floor (float f) { return (float)Math.Floor(f); }
		public static float DeltaAngle (float current, float target) { return ((target - current) % 360 + 540) % 360 - 180; }
	}

	public static class Random {
		static System.Random random = new System.Random();
		public static int Range (int min, int max) { return random.Next(min, max); }
	}

	public static class Debug {
		public static void Log (object message) { Console.WriteLine(message); }
	}

	public struct Vector3 {
		public float x, y, z;
		public Vector3 (float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 up { get { return new Vector3(0, 1, 0); } }
		public float magnitude { get { return (float)Math.Sqrt(x * x + y * y + z * z); } }
		public Vector3 normalized { get { return magnitude == 0 ? this : this * (1 / magnitude); } }
		public static Vector3 operator + (Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator - (Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator * (Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }
		public override string ToString () { return string.Format("({0:F1}, {1:F1}, {2:F1})", x, y, z); }
	}

	public struct Quaternion {
		public Vector3 eulerAngles;
		public static Quaternion identity { get { return new Quaternion(); } }
		public static Quaternion LookRotation (Vector3 forward) {
			double toDegrees = 180 / Math.PI;
			return new Quaternion { eulerAngles = new Vector3((float)(-Math.Asin(forward.y) * toDegrees), (float)(Math.Atan2(forward.x, forward.z) * toDegrees), 0) };
		}
		public static Quaternion Slerp (Quaternion a, Quaternion b, float t) {
			t = Math.Clamp(t, 0, 1);
			Vector3 from = a.eulerAngles, to = b.eulerAngles;
			Func<float, float, float> turn = (x, y) => ((x + Mathf.DeltaAngle(x, y) * t) % 360 + 360) % 360;
			return new Quaternion { eulerAngles = new Vector3(turn(from.x, to.x), turn(from.y, to.y), turn(from.z, to.z)) };
		}
	}

	public struct Color {
		public float r, g, b, a;
		public Color (float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
		public static Color white { get { return new Color(1, 1, 1, 1); } }
	}
}

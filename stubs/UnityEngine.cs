// Stand-in for the Unity engine (UnityEngine and its UI, Events and EventSystems namespaces): Unity does not run here.
// It holds only the members that src/ calls, and the frame loop that the player drives (Engine).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
	// The host's side of the engine: the scene's objects, the frame loop and the level loading that the player drives.
	public static class Engine {
		public static List<GameObject> objects = new List<GameObject>();
		public static bool quit;
		static Action<int> build;     //the player's scene builder
		static List<(float due, Action run)> later = new List<(float, Action)>();

		public static void Start (Action<int> builder, RuntimePlatform platform)
		{
			build = builder;
			Application.platform = platform;
			quit = false;
			Time.time = 0;
			Time.timeScale = 1;
			PlayerPrefs.DeleteAll();
			Load(0);
		}

		public static void Frame ()
		{
			Time.deltaTime = Time.timeScale / 30f;
			Time.time += Time.deltaTime;
			Pass("Awake", 0);
			Pass("Start", 1);
			Pass("Update", 2);
			Pass("LateUpdate", 2);
			foreach (var call in later.Where(l => l.due <= Time.time).ToList())
			{
				later.Remove(call);
				call.run();
			}
			if (Application.pending >= 0)
				Load(Application.pending);
		}

		// Awake once, then Start once, then Update and LateUpdate every frame, for components on active objects
		static void Pass (string method, int stage)
		{
			foreach (MonoBehaviour m in objects.ToList().SelectMany(go => go.components.OfType<MonoBehaviour>()).ToList())
			{
				if (m.stage == stage && m.gameObject.activeInHierarchy && m.gameObject.components.Contains(m))
				{
					m.stage = Math.Min(stage + 1, 2);
					m.Send(method);
				}
			}
		}

		static void Load (int level)
		{
			objects.Clear();
			later.Clear();
			Application.pending = -1;
			Application.loadedLevel = level;
			build(level);
			Pass("Awake", 0);
			Pass("Start", 1);
		}

		internal static void Later (float delay, Action run)
		{
			later.Add((Time.time + delay, run));
		}

		internal static void Step (IEnumerator routine)
		{
			// Here each yield must be a WaitForSeconds, and a yield of null throws. In Unity, a
			// yield of null waits one frame.
			if (routine.MoveNext())
				Later(((WaitForSeconds)routine.Current).seconds, () => Step(routine));
		}
	}

	public class Object {
		public string name;

		public static Object Instantiate (Object original, Vector3 position, Quaternion rotation)
		{
			GameObject copy = Copy((GameObject)original, null);
			copy.name += "(Clone)";
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			return copy;
		}

		static GameObject Copy (GameObject original, Transform parent)
		{
			GameObject copy = new GameObject(original.name);
			copy.components.Clear();
			foreach (Component c in original.components)
				copy.components.Add(c.CopyTo(copy));
			copy.transform = (Transform)copy.components[0];
			copy.transform.parent = parent;
			copy.SetActive(original.activeSelf);
			foreach (GameObject child in Engine.objects.ToList())
				if (child.transform.parent == original.transform)
					Copy(child, copy.transform);
			return copy;
		}

		/// <summary>
		/// The object is removed at once and only as a component, so passing a GameObject throws.
		/// In Unity, destruction is delayed to the end of the frame, and Unity accepts GameObjects.
		/// </summary>
		public static void Destroy (Object obj)
		{
			Component c = (Component)obj;
			c.gameObject.components.Remove(c);
		}

		public static Object FindObjectOfType (Type type)
		{
			return Engine.objects.Where(go => go.activeInHierarchy).SelectMany(go => go.components).FirstOrDefault(type.IsInstanceOfType);
		}
	}

	public class GameObject : Object {
		public Transform transform;
		internal List<Component> components = new List<Component>();
		private bool active = true;

		public GameObject (string name)
		{
			this.name = name;
			// Every object gets a RectTransform here, while Unity gives non-UI objects a plain
			// Transform.
			transform = AddComponent<RectTransform>();
			Engine.objects.Add(this);
		}

		public bool activeSelf { get { return active; } }
		public bool activeInHierarchy { get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }

		public void SetActive (bool value)
		{
			active = value;
		}

		public T AddComponent<T> () where T : Component, new()
		{
			T c = new T();
			c.gameObject = this;
			components.Add(c);
			return c;
		}

		public T GetComponent<T> ()
		{
			return components.OfType<T>().FirstOrDefault();
		}

		public T[] GetComponentsInChildren<T> ()
		{
			return Engine.objects.Where(go => go.activeInHierarchy && go.transform.IsChildOf(transform)).SelectMany(go => go.components.OfType<T>()).ToArray();
		}

		public static GameObject Find (string name)
		{
			return Engine.objects.FirstOrDefault(go => go.name == name && go.activeInHierarchy);
		}
	}

	public class Component : Object {
		public GameObject gameObject;
		public Transform transform { get { return gameObject.transform; } }

		public T GetComponent<T> ()
		{
			return gameObject.GetComponent<T>();
		}

		internal Component CopyTo (GameObject owner)
		{
			Component c = (Component)MemberwiseClone();
			c.gameObject = owner;
			return c;
		}
	}

	public class MonoBehaviour : Component {
		internal int stage;     //0 new, 1 awake, 2 started

		public void Invoke (string methodName, float time)
		{
			Engine.Later(time, () => Send(methodName));
		}

		public void StartCoroutine (IEnumerator routine)
		{
			Engine.Step(routine);
		}

		public void StartCoroutine (string methodName)
		{
			Engine.Step((IEnumerator)Send(methodName));
		}

		internal object Send (string method)
		{
			MethodInfo info = GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, Type.EmptyTypes);
			return info == null ? null : info.Invoke(this, null);
		}
	}

	// Children follow their parent's position only
	public class Transform : Component {
		public Transform parent;
		public Vector3 localPosition;
		public Vector3 localScale = new Vector3(1, 1, 1);
		public Quaternion rotation;

		public Vector3 position
		{
			get { return parent == null ? localPosition : parent.position + localPosition; }
			set { localPosition = parent == null ? value : value - parent.position; }
		}

		public Vector3 forward
		{
			// Only the y angle counts here, while Unity's forward follows the full rotation.
			get { double a = rotation.eulerAngles.y * Math.PI / 180; return new Vector3((float)Math.Sin(a), 0, (float)Math.Cos(a)); }
		}

		public void Rotate (float xAngle, float yAngle, float zAngle)
		{
			rotation.eulerAngles += new Vector3(xAngle, yAngle, zAngle);
		}

		public bool IsChildOf (Transform parent)
		{
			return this == parent || (this.parent != null && this.parent.IsChildOf(parent));
		}
	}

	public class RectTransform : Transform {
		public Vector3 anchoredPosition3D { get { return localPosition; } set { localPosition = value; } }
	}

	public struct Vector3 {
		public float x, y, z;

		public Vector3 (float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

		public float magnitude { get { return (float)Math.Sqrt(x * x + y * y + z * z); } }

		public static Vector3 operator + (Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator - (Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator - (Vector3 a) { return new Vector3(-a.x, -a.y, -a.z); }
		public static Vector3 operator * (Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }

		public static Vector3 Lerp (Vector3 a, Vector3 b, float t) { return a + (b - a) * Mathf.Clamp01(t); }
		public static float Distance (Vector3 a, Vector3 b) { return (a - b).magnitude; }

		public override string ToString () { return string.Format("({0:F1}, {1:F1}, {2:F1})", x, y, z); }
	}

	// Only the angles are kept
	public struct Quaternion {
		public Vector3 eulerAngles;
	}

	public struct Color {
		public float r, g, b, a;

		public Color (float r, float g, float b, float a = 1f) { this.r = r; this.g = g; this.b = b; this.a = a; }

		public static Color blue { get { return new Color(0, 0, 1); } }

		public static Color Lerp (Color x, Color y, float t)
		{
			t = Mathf.Clamp01(t);
			return new Color(x.r + (y.r - x.r) * t, x.g + (y.g - x.g) * t, x.b + (y.b - x.b) * t, x.a + (y.a - x.a) * t);
		}
	}

	public static class Mathf {
		public static float Clamp01 (float value) { return Math.Clamp(value, 0f, 1f); }
		public static float Lerp (float a, float b, float t) { return a + (b - a) * Clamp01(t); }
		public static float MoveTowards (float current, float target, float maxDelta) { return Math.Abs(target - current) <= maxDelta ? target : current + Math.Sign(target - current) * maxDelta; }
		public static float PingPong (float t, float length) { t %= 2 * length; return t > length ? 2 * length - t : t; }
		public static int FloorToInt (float f) { return (int)Math.Floor(f); }
	}

	public static class Time {
		public static float time, deltaTime, timeScale = 1;
	}

	public static class Random {
		static System.Random random = new System.Random();

		public static int Range (int min, int max) { return random.Next(min, max); }
	}

	// Kept in memory for the run
	public static class PlayerPrefs {
		static Dictionary<string, object> prefs = new Dictionary<string, object>();

		public static int GetInt (string key, int defaultValue = 0) { return prefs.TryGetValue(key, out object v) ? (int)v : defaultValue; }
		public static void SetInt (string key, int value) { prefs[key] = value; }
		public static string GetString (string key) { return prefs.TryGetValue(key, out object v) ? (string)v : ""; }
		public static void SetString (string key, string value) { prefs[key] = value; }
		/// <summary>
		/// This does nothing, while Unity writes the prefs to disk.
		/// </summary>
		public static void Save () { }
		public static void DeleteAll () { prefs.Clear(); }
	}

	public enum RuntimePlatform { LinuxPlayer, Android }

	public static class Application {
		public static int loadedLevel;
		public static RuntimePlatform platform;
		internal static int pending = -1;

		// The level is loaded at the end of the frame
		public static void LoadLevel (int index) { pending = index; }
		/// <summary>
		/// The URL is printed instead of opened.
		/// </summary>
		public static void OpenURL (string url) { Console.WriteLine("OpenURL " + url); }
		public static void Quit () { Engine.quit = true; }
	}

	public static class Debug {
		public static void Log (object message) { Console.WriteLine(message); }
	}

	// Missing art and sound load as blank placeholders
	public static class Resources {
		/// <summary>
		/// The path is ignored, while Unity returns null when nothing is at the path.
		/// </summary>
		public static Object Load (string path, Type systemTypeInstance) { return (Object)Activator.CreateInstance(systemTypeInstance); }
	}

	public static class Input {
		public static Vector3 mousePosition;
		internal static bool buttonDown;    //set by the player for one frame

		/// <summary>
		/// The button number is ignored here, while Unity tells the buttons apart.
		/// </summary>
		public static bool GetMouseButtonDown (int button) { return buttonDown; }
	}

	public struct Ray {
		public Vector3 origin;
	}

	public struct RaycastHit {
		public Collider collider;
	}

	public static class Physics {
		// Hits the nearest active collider whose box holds the ray's x and y
		public static bool Raycast (Ray ray, out RaycastHit hitInfo)
		{
			hitInfo = new RaycastHit();
			hitInfo.collider = Engine.objects.Where(go => go.activeInHierarchy).Select(go => go.GetComponent<Collider>())
				.Where(c => c != null && Math.Abs(c.transform.position.x - ray.origin.x) <= c.transform.localScale.x / 2 && Math.Abs(c.transform.position.y - ray.origin.y) <= c.transform.localScale.y / 2)
				.OrderBy(c => c.transform.position.z).FirstOrDefault();
			return hitInfo.collider != null;
		}
	}

	public class Camera : Component {
		/// <summary>
		/// This looks up the object by name and throws when it is missing, while Unity looks for a
		/// camera by its tag and returns null when there is none.
		/// </summary>
		public static Camera main { get { return GameObject.Find("Main Camera").GetComponent<Camera>(); } }

		/// <summary>
		/// The point is used as it stands, without projecting it through the camera as Unity does.
		/// </summary>
		public Ray ScreenPointToRay (Vector3 pos) { return new Ray { origin = pos }; }
	}

	public class Collider : Component { }

	public struct Bounds {
		public Vector3 size;
	}

	public class Renderer : Component {
		public Bounds bounds { get { return new Bounds { size = transform.localScale }; } }
	}

	public class Light : Component {
		public bool enabled = true;
	}

	public class Material {
		public Color color;
	}

	public class Sprite : Object { }

	public class AudioClip : Object { }

	public enum AudioRolloffMode { Linear }

	// No sound device here: nothing is played
	public class AudioSource : Component {
		public AudioRolloffMode rolloffMode;

		public void PlayOneShot (AudioClip clip) { }
	}

	public class WaitForSeconds {
		internal float seconds;

		public WaitForSeconds (float seconds) { this.seconds = seconds; }
	}

	public class HideInInspector : Attribute { }

	public class AndroidJavaObject { }

	public class AndroidJavaClass : AndroidJavaObject { }
}

namespace UnityEngine.Events {
	public delegate void UnityAction();

	public class UnityEvent {
		List<UnityAction> calls = new List<UnityAction>();

		public void AddListener (UnityAction call) { calls.Add(call); }
		public void Invoke () { foreach (UnityAction call in calls.ToList()) call(); }
	}
}

namespace UnityEngine.UI {
	using UnityEngine.Events;

	public class Text : Component {
		public string text = "";
	}

	public class Image : Component {
		public Sprite sprite;
		public Color color = new Color(1, 1, 1);
		public Material material = new Material();
	}

	public class Button : Component {
		public bool interactable = true;
		public UnityEvent onClick = new UnityEvent();
	}
}

namespace UnityEngine.EventSystems {
	using UnityEngine.Events;

	public class PointerEventData { }

	public interface IPointerDownHandler {
		void OnPointerDown (PointerEventData eventData);
	}

	// Delivers the pointer going down and up on its object
	public class EventTrigger : MonoBehaviour {
		public class TriggerEvent : UnityEvent { }

		public TriggerEvent pointerDown = new TriggerEvent();
		public TriggerEvent pointerUp = new TriggerEvent();
	}
}

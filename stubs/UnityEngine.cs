// Stand-in for Unity 3's UnityEngine: the objects, components and lifecycle that the menu scripts
// use, run on .NET. Unity is not rebuilt: no scene, physics, sound or rendering, only plain state.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {

public class Object {
	public virtual string name { get; set; }

	/// <summary>
	/// Only null is false here; Unity also makes an object destroyed by a level load test false.
	/// </summary>
	public static implicit operator bool(Object o) { return o != null; }

	/// <summary>
	/// Keeps this object alone and throws on a component; Unity also keeps its children and accepts
	/// a component.
	/// </summary>
	public static void DontDestroyOnLoad(Object o) { ((GameObject) o).kept = true; }

	public static Object[] FindObjectsOfType(Type type) {
		return GameObject.all.Where(g => g.isActive).SelectMany(g => g.components).Where(type.IsInstanceOfType).ToArray();
	}
}

public class GameObject : Object {
	internal static List<GameObject> all = new List<GameObject>();
	internal List<Component> components = new List<Component>();
	internal bool isActive = true;
	internal bool kept;
	public string tag = "Untagged";
	public Transform transform;

	public GameObject(string name) {
		this.name = name;
		all.Add(this);
		transform = AddComponent<Transform>();
	}

	public static GameObject Find(string name) { return all.FirstOrDefault(g => g.isActive && g.name == name); }

	public static GameObject FindGameObjectWithTag(string tag) { return all.FirstOrDefault(g => g.isActive && g.tag == tag); }

	public Component AddComponent(string className) {
		return AddComponent(AppDomain.CurrentDomain.GetAssemblies().Select(a => a.GetType(className)).First(t => t != null));
	}

	// Awake and OnEnable run at once on an active object, else when it is first activated.
	public Component AddComponent(Type type) {
		Component c = (Component) Activator.CreateInstance(type);
		c.gameObject = this;
		components.Add(c);
		if(isActive) c.Wake();
		return c;
	}

	public T AddComponent<T>() where T : Component { return (T) AddComponent(typeof(T)); }

	public Component GetComponent(Type type) { return components.FirstOrDefault(type.IsInstanceOfType); }

	public T GetComponent<T>() where T : Component { return (T) GetComponent(typeof(T)); }

	// Unity 3: this object alone.
	public bool active {
		get { return isActive; }
		set { SetActive(new[] { this }, value); }
	}

	public void SetActiveRecursively(bool state) {
		SetActive(transform.GetComponentsInChildren(typeof(Transform)).Select(t => t.gameObject), state);
	}

	// All flags change first, then the newly active objects wake, parents before children.
	static void SetActive(IEnumerable<GameObject> objects, bool state) {
		GameObject[] changed = objects.Where(g => g.isActive != state).ToArray();
		foreach(GameObject g in changed) g.isActive = state;
		// OnEnable reaches disabled scripts too, and deactivating sends no OnDisable; Unity does
		// neither.
		if(state) foreach(GameObject g in changed) foreach(Component c in g.components.ToArray()) c.Wake();
	}
}

public class Component : Object {
	public GameObject gameObject;

	public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
	public Transform transform { get { return gameObject.transform; } }
	public Renderer renderer { get { return GetComponent<Renderer>(); } }
	public AudioSource audio { get { return GetComponent<AudioSource>(); } }

	public Component GetComponent(Type type) { return gameObject.GetComponent(type); }

	public T GetComponent<T>() where T : Component { return gameObject.GetComponent<T>(); }

	// This object's first, then its descendants', depth first.
	public Component[] GetComponentsInChildren(Type type) {
		List<Component> found = gameObject.components.Where(type.IsInstanceOfType).ToList();
		foreach(Transform child in transform) found.AddRange(child.GetComponentsInChildren(type));
		return found.ToArray();
	}

	internal virtual void Wake() {}
}

public class Behaviour : Component {
	public bool enabled = true;
}

public class MonoBehaviour : Behaviour {
	class Repeat { public string method; public float next, rate; }

	bool awake;
	internal bool started;
	List<Repeat> repeats = new List<Repeat>();

	internal override void Wake() {
		if(!awake) {
			awake = true;
			Send("Awake");
		}
		Send("OnEnable");
	}

	// A message goes to the method of that name on the most derived class, public or private.
	internal void Send(string message) {
		for(Type t = GetType(); t != null; t = t.BaseType) {
			MethodInfo m = t.GetMethod(message, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly, Type.EmptyTypes);
			if(m != null) {
				// A Start that returns IEnumerator is only called, never stepped; Unity runs it as
				// a coroutine.
				m.Invoke(this, BindingFlags.DoNotWrapExceptions, null, null, null);
				return;
			}
		}
	}

	public void InvokeRepeating(string methodName, float time, float repeatRate) {
		repeats.Add(new Repeat { method = methodName, next = Time.time + time, rate = repeatRate });
	}

	public void CancelInvoke(string methodName) { repeats.RemoveAll(r => r.method == methodName); }

	internal void RunRepeats() {
		foreach(Repeat r in repeats.ToArray()) {
			if(Time.time >= r.next && repeats.Contains(r)) {
				r.next += r.rate;
				Send(r.method);
			}
		}
	}
}

public class Transform : Component, IEnumerable {
	Transform parentTransform;
	List<Transform> children = new List<Transform>();
	public Vector3 localPosition;
	public Vector3 localScale = new Vector3(1, 1, 1);
	public Quaternion rotation = Quaternion.identity;

	public Transform parent {
		get { return parentTransform; }
		// The local position stays, the old parent keeps the child and null throws; Unity keeps
		// the world position and accepts null.
		set { parentTransform = value; value.children.Add(this); }
	}

	public Transform root { get { return parent == null ? this : parent.root; } }

	public Vector3 position {
		// Only the parents' positions add up; Unity also applies their rotation and scale.
		get { return parent == null ? localPosition : parent.position + localPosition; }
		set { localPosition = parent == null ? value : value - parent.position; }
	}

	public IEnumerator GetEnumerator() { return children.ToList().GetEnumerator(); }

	public Transform FindChild(string name) { return children.FirstOrDefault(c => c.name == name); }

	public void Rotate(Vector3 axis, float angle) { rotation = rotation * Quaternion.AngleAxis(angle, axis); }

	/// <summary>
	/// Moves along the world axes; Unity's Translate moves along the object's own axes by default.
	/// </summary>
	public void Translate(float x, float y, float z) { localPosition += new Vector3(x, y, z); }
}

public class Renderer : Behaviour {
	public Material material = new Material();

	// A TextMesh widens it by half a unit a character of its longest line.
	public Bounds bounds {
		get {
			TextMesh text = GetComponent<TextMesh>();
			float width = text == null ? 0 : text.text.Split('\n').Max(l => l.Length) * 0.5f * transform.localScale.x;
			return new Bounds(transform.position, new Vector3(width, 0, 0));
		}
	}
}

public class Material {
	public Color color = new Color(1, 1, 1, 1);
}

public class TextMesh : Component {
	public string text = "";
}

public class MeshFilter : Component {
	public Mesh mesh = new Mesh();
}

public class Mesh {
	Vector3[] points = new Vector3[0];
	public Vector2[] uv = new Vector2[0];
	public Bounds bounds;

	public Vector3[] vertices {
		get { return (Vector3[]) points.Clone(); }
		set { points = (Vector3[]) value.Clone(); RecalculateBounds(); }
	}

	public void RecalculateBounds() {
		Vector3 min = new Vector3(points.Min(v => v.x), points.Min(v => v.y), points.Min(v => v.z));
		Vector3 max = new Vector3(points.Max(v => v.x), points.Max(v => v.y), points.Max(v => v.z));
		bounds = new Bounds((min + max) * 0.5f, max - min);
	}
}

public class BoxCollider : Behaviour {
	public Vector3 center;
	public Vector3 size = new Vector3(1, 1, 1);

	public Bounds bounds { get { return new Bounds(transform.position + center, Vector3.Scale(size, transform.localScale)); } }

	// The ray against the box's three pairs of sides; the box turns with nothing.
	public bool Raycast(Ray ray, out RaycastHit hit, float maxDistance) {
		// Only point is set; Unity also fills distance, normal and collider.
		hit = new RaycastHit();
		Bounds b = bounds;
		float near = 0, far = maxDistance;
		for(int i = 0; i < 3; ++i) {
			float o = ray.origin[i], d = ray.direction[i];
			if(d == 0) {
				if(o < b.min[i] || o > b.max[i]) return false;
				continue;
			}
			float t1 = (b.min[i] - o) / d, t2 = (b.max[i] - o) / d;
			near = Mathf.Max(near, Math.Min(t1, t2));
			far = Math.Min(far, Mathf.Max(t1, t2));
		}
		if(!enabled || near > far) return false;
		hit.point = ray.origin + ray.direction * near;
		return true;
	}
}

public struct Ray {
	public Vector3 origin, direction;
	public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction; }
}

public struct RaycastHit {
	public Vector3 point;
}

public struct Bounds {
	public Vector3 center, size;
	public Bounds(Vector3 center, Vector3 size) { this.center = center; this.size = size; }
	public Vector3 min { get { return center - size * 0.5f; } }
	public Vector3 max { get { return center + size * 0.5f; } }
}

// An orthographic view along +z from the camera's position, PIXELS pixels to a unit around the
// screen's centre; its rotation is not taken into account.
public class Camera : Behaviour {
	const float PIXELS = 40;

	public static Camera main { get { return GameObject.FindGameObjectWithTag("MainCamera")?.GetComponent<Camera>(); } }

	public Ray ScreenPointToRay(Vector3 position) {
		Vector3 offset = new Vector3(position.x - Screen.width / 2f, position.y - Screen.height / 2f, 0) * (1 / PIXELS);
		return new Ray(transform.position + offset, Vector3.forward);
	}

	public Vector3 WorldToScreenPoint(Vector3 position) {
		Vector3 d = position - transform.position;
		return new Vector3(d.x * PIXELS + Screen.width / 2f, d.y * PIXELS + Screen.height / 2f, d.z);
	}
}

public class AudioSource : Behaviour {
	public float volume = 1;
	public bool isPlaying;

	/// <summary>
	/// No sound plays and isPlaying stays true; Unity clears it when the clip ends.
	/// </summary>
	public void Play() { isPlaying = true; }
}

public class AudioListener : Behaviour {
	public static float volume = 1;
}

public class HideInInspector : Attribute {}

public enum TouchPhase { Began, Ended }

public enum KeyCode { Escape, Menu }

public struct Touch {
	public TouchPhase phase;
	public Vector2 position;
}

public class Compass {
	public bool enabled = true;
}

// The host sets a frame's touches and keys before Engine.Frame, which clears them after it.
public static class Input {
	public static Touch[] touches = new Touch[0];
	public static List<KeyCode> keysDown = new List<KeyCode>();
	public static Compass compass = new Compass();

	/// <summary>
	/// True only in the frame the host adds the key, like GetKeyDown; Unity's GetKey stays true
	/// while the key is held.
	/// </summary>
	public static bool GetKey(KeyCode key) { return keysDown.Contains(key); }

	public static bool GetKeyDown(KeyCode key) { return keysDown.Contains(key); }
}

public static class Time {
	/// <summary>
	/// A fixed step; Unity measures each frame.
	/// </summary>
	public static float deltaTime = 1 / 60f;
	public static float time;
}

public static class Screen {
	public static int width = 800, height = 480;
	public static int sleepTimeout;
}

public static class Debug {
	public static void Log(object message) { Console.WriteLine(message); }
}

public static class PlayerPrefs {
	internal static Dictionary<string, object> values = new Dictionary<string, object>();

	public static void SetString(string key, string value) { values[key] = value; }
	/// <summary>
	/// A missing key throws here, for strings and floats; Unity returns an empty string or 0, and
	/// saves to disk.
	/// </summary>
	public static string GetString(string key) { return values[key] as string; }
	public static void SetFloat(string key, float value) { values[key] = value; }
	public static float GetFloat(string key) { return (float) values[key]; }
	public static bool HasKey(string key) { return values.ContainsKey(key); }
}

// No scene, browser or exit is here: what the game asked for is recorded and logged.
public static class Application {
	public static int loadedLevel = -1;
	public static string loadedLevelName, openedURL;
	public static bool quitRequested;

	public static void LoadLevel(int index) {
		loadedLevel = index;
		Unload();
	}

	public static void LoadLevel(string name) {
		loadedLevelName = name;
		Unload();
	}

	// Every object but those kept by DontDestroyOnLoad goes.
	static void Unload() {
		Debug.Log("Level loaded: " + (loadedLevelName ?? loadedLevel.ToString()));
		// No OnDisable or OnDestroy is sent and no scene loads; Unity does both.
		foreach(GameObject g in GameObject.all.Where(g => !g.kept).ToArray()) {
			g.isActive = false;
			GameObject.all.Remove(g);
		}
	}

	public static void OpenURL(string url) {
		openedURL = url;
		Debug.Log("Opening " + url);
	}

	public static void Quit() {
		quitRequested = true;
		Debug.Log("The game asked to quit.");
	}
}

// The host's part of the engine.
public static class Engine {
	// One frame: Start for the scripts not started yet, then Update, FixedUpdate, the due
	// InvokeRepeating calls and LateUpdate on enabled scripts of active objects.
	public static void Frame() {
		Time.time += Time.deltaTime;
		// FixedUpdate runs once, after Update; Unity runs it before Update, zero or more times a
		// frame.
		foreach(string message in new[] { "Start", "Update", "FixedUpdate", "Repeat", "LateUpdate" }) {
			foreach(MonoBehaviour script in GameObject.all.SelectMany(g => g.components).OfType<MonoBehaviour>().ToArray()) {
				if(!script.gameObject.isActive || !script.enabled) continue;
				if(message == "Start") {
					if(!script.started) {
						script.started = true;
						script.Send(message);
					}
				} else if(script.started) {
					if(message == "Repeat") script.RunRepeats();
					else script.Send(message);
				}
			}
		}
		Input.touches = new Touch[0];
		Input.keysDown.Clear();
	}

	// A new world: no objects, settings or records.
	public static void Reset() {
		GameObject.all.Clear();
		PlayerPrefs.values.Clear();
		Time.time = 0;
		AudioListener.volume = 1;
		Input.compass.enabled = true;
		Screen.sleepTimeout = 0;
		Application.loadedLevel = -1;
		Application.loadedLevelName = Application.openedURL = null;
		Application.quitRequested = false;
		AdvertiseController.buildTypePreference = null;
		AdvertiseController.bigAdShown = false;
		OpenFeintController.initialized = false;
	}
}

}

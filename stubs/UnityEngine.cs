// Stand-in for the engine's scripting API (namespace UnityEngine, the 4.x era). A plain stand-in that lets the
// game's scripts run for real: objects, components, SendMessage, frames, coroutines, Instantiate and Destroy,
// PlayerPrefs and level loading. There is no physics, rendering, sound or scene file: the host (tests, example)
// builds the objects in code, sends triggers, collisions and clicks with SendMessage and runs frames with
// Engine.Step / Engine.Run. Members marked "host" are the host's; the others are the ones the scripts call.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Reflection;

namespace UnityEngine {

public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }
public enum SystemLanguage { Chinese, English, Japanese, Korean, Unknown }
public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

public struct Vector2 {
	public float x, y;
	public Vector2(float x, float y) { this.x = x; this.y = y; }
	public static Vector2 zero { get { return new Vector2(0, 0); } }
	public static Vector2 operator -(Vector2 a, Vector2 b) { return new Vector2(a.x - b.x, a.y - b.y); }
	public static implicit operator Vector3(Vector2 v) { return new Vector3(v.x, v.y, 0); }
}

public struct Vector3 {
	public float x, y, z;
	public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
	public static Vector3 zero { get { return new Vector3(0, 0, 0); } }
	public float magnitude { get { return (float)Math.Sqrt(x * x + y * y + z * z); } }
	public Vector3 normalized { get { float m = magnitude; return m > 1e-5f ? this / m : zero; } }
	public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
	public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
	public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }
	public static Vector3 operator /(Vector3 a, float d) { return new Vector3(a.x / d, a.y / d, a.z / d); }
	public override string ToString() { return string.Format(CultureInfo.InvariantCulture, "({0:F2}, {1:F2}, {2:F2})", x, y, z); }
}

/// <summary>A rotation kept as its Euler angles, each in [0, 360); nothing here rotates vectors.</summary>
public struct Quaternion {
	Vector3 angles;
	public static Quaternion identity { get { return new Quaternion(); } }
	public static Quaternion Euler(Vector3 euler) {
		Quaternion q = new Quaternion();
		q.angles = new Vector3(Wrap(euler.x), Wrap(euler.y), Wrap(euler.z));
		return q;
	}
	public static Quaternion Euler(float x, float y, float z) { return Euler(new Vector3(x, y, z)); }
	public Vector3 eulerAngles { get { return angles; } }
	static float Wrap(float a) { a %= 360f; return a < 0 ? a + 360f : a; }
}

public struct Color {
	public float r, g, b, a;
	public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
	public Color(float r, float g, float b) : this(r, g, b, 1f) { }
}

public static class Mathf {
	public const float Rad2Deg = (float)(180 / Math.PI);
	public static float Sin(float f) { return (float)Math.Sin(f); }
	public static float Abs(float f) { return Math.Abs(f); }
	public static float Atan2(float y, float x) { return (float)Math.Atan2(y, x); }
	public static float Clamp(float value, float min, float max) { return value < min ? min : value > max ? max : value; }
}

public static class Random {
	static readonly System.Random generator = new System.Random();
	public static float Range(float min, float max) { return min + (float)generator.NextDouble() * (max - min); }
	/// <summary>The upper bound is excluded.</summary>
	public static int Range(int min, int max) { return max <= min ? min : generator.Next(min, max); }
}

public static class Time {
	public static float timeScale = 1f;
	public static float deltaTime { get; internal set; }
	public static float time { get { return (float)Engine.now; } }
}

public static class Screen {
	/// <summary>
	/// Fixed at 960 by 640 and never changed by the stub, unlike Unity, where these give the
	/// current screen or window size in pixels.
	/// </summary>
	public static int width = 960, height = 640;
}

public struct Touch {
	public Vector2 position, deltaPosition;
	public TouchPhase phase;
}

public static class Input {
	/// <summary>host: the touches of the current frame.</summary>
	public static Touch[] touches = new Touch[0];
	public static int touchCount { get { return touches.Length; } }
	public static Touch GetTouch(int index) { return touches[index]; }
}

public static class Application {
	/// <summary>The machine's UI language unless the host sets it.</summary>
	public static SystemLanguage systemLanguage = FromCulture(CultureInfo.CurrentUICulture.TwoLetterISOLanguageName);
	public static string loadedLevelName { get; private set; }

	/// <summary>There are no scene files: the current scene's objects go at the end of the frame and the level is empty.</summary>
	public static void LoadLevel(string name) {
		loadedLevelName = name;
		foreach (GameObject o in Engine.objects.ToArray())
			Object.Destroy(o);
	}

	static SystemLanguage FromCulture(string code) {
		switch (code) {
		case "ja": return SystemLanguage.Japanese;
		case "ko": return SystemLanguage.Korean;
		case "zh": return SystemLanguage.Chinese;
		case "en": return SystemLanguage.English;
		default: return SystemLanguage.Unknown;
		}
	}
}

/// <summary>Kept in memory; Save writes them to a file that the first use in a new process loads back.</summary>
public static class PlayerPrefs {
	static readonly string path = Path.Combine(AppContext.BaseDirectory, "PlayerPrefs.txt");
	static Dictionary<string, object> values;

	static Dictionary<string, object> Values {
		get {
			if (values == null) {
				values = new Dictionary<string, object>();
				if (File.Exists(path))
					foreach (string line in File.ReadAllLines(path)) {
						string[] part = line.Split('\t');
						if (part[1] == "int")
							values[part[0]] = int.Parse(part[2], CultureInfo.InvariantCulture);
						else
							values[part[0]] = float.Parse(part[2], CultureInfo.InvariantCulture);
					}
			}
			return values;
		}
	}

	public static int GetInt(string key) { object v; return Values.TryGetValue(key, out v) && v is int ? (int)v : 0; }
	public static float GetFloat(string key) { object v; return Values.TryGetValue(key, out v) && v is float ? (float)v : 0f; }
	public static void SetInt(string key, int value) { Values[key] = value; }
	public static void SetFloat(string key, float value) { Values[key] = value; }
	/// <summary>host</summary>
	public static void DeleteAll() { values = new Dictionary<string, object>(); }

	public static void Save() {
		List<string> lines = new List<string>();
		foreach (KeyValuePair<string, object> pair in Values)
			lines.Add(pair.Key + "\t" + (pair.Value is int ? "int" : "float") + "\t" + Convert.ToString(pair.Value, CultureInfo.InvariantCulture));
		File.WriteAllLines(path, lines);
	}
}

public class WaitForSeconds {
	internal readonly float seconds;
	public WaitForSeconds(float seconds) { this.seconds = seconds; }
}

/// <summary>A destroyed object tests false and equals null, as in the engine.</summary>
public class Object {
	string objectName;
	internal bool destroyed;

	public virtual string name { get { return objectName; } set { objectName = value; } }

	internal static bool Alive(Object o) { return !ReferenceEquals(o, null) && !o.destroyed; }
	public static implicit operator bool(Object o) { return Alive(o); }
	public static bool operator ==(Object a, Object b) { return Alive(a) && Alive(b) ? ReferenceEquals(a, b) : Alive(a) == Alive(b); }
	public static bool operator !=(Object a, Object b) { return !(a == b); }

	/// <summary>Copies a GameObject with its children and components; references into the copied tree point
	/// at the copy. Public fields are copied, the rest start as a new instance's; Awake runs on the copies.</summary>
	public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) {
		Dictionary<Object, Object> map = new Dictionary<Object, Object>();
		GameObject root = original as GameObject ?? ((Component)original).gameObject;
		GameObject copy = Copy(root, map);
		copy.name = root.name + "(Clone)";
		copy.transform.position = position;
		copy.transform.rotation = rotation;
		foreach (KeyValuePair<Object, Object> pair in map)
			if (pair.Key is Component && !(pair.Key is Transform))
				for (Type t = pair.Key.GetType(); t != typeof(Component); t = t.BaseType)
					foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.DeclaredOnly))
						if (!f.IsInitOnly)
							f.SetValue(pair.Value, Remap(f.GetValue(pair.Key), map));
		foreach (Object o in map.Values)
			if (o is MonoBehaviour)
				Engine.Call((MonoBehaviour)o, "Awake");
		return map[original];
	}

	static GameObject Copy(GameObject original, Dictionary<Object, Object> map) {
		GameObject copy = new GameObject(original.name);
		copy.tag = original.tag;
		copy.activeSelf = original.activeSelf;
		copy.transform.rotation = original.transform.rotation;
		copy.transform.localScale = original.transform.localScale;
		map[original] = copy;
		map[original.transform] = copy.transform;
		foreach (Component c in original.components)
			if (!(c is Transform))
				map[c] = copy.Attach((Component)Activator.CreateInstance(c.GetType(), true));
		foreach (Transform child in original.transform.children) {
			GameObject part = Copy(child.gameObject, map);
			part.transform.parent = copy.transform;
			part.transform.localPosition = child.localPosition;
		}
		return copy;
	}

	static object Remap(object value, Dictionary<Object, Object> map) {
		Object copy;
		if (value is Object && map.TryGetValue((Object)value, out copy))
			return copy;
		Object[] array = value as Object[];
		if (array == null)
			return value;
		Array copied = (Array)array.Clone();
		for (int i = 0; i < array.Length; i++)
			copied.SetValue(Remap(array[i], map), i);
		return copied;
	}

	/// <summary>Removes the object (a GameObject with its children) at the end of the frame.</summary>
	public static void Destroy(Object obj) {
		if (Alive(obj))
			Engine.doomed.Add(obj);
	}
}

public sealed class GameObject : Object {
	internal readonly List<Component> components = new List<Component>();
	public string tag = "Untagged";
	public bool activeSelf { get; internal set; }
	public Transform transform { get; private set; }

	/// <summary>host</summary>
	public GameObject(string name) {
		this.name = name;
		activeSelf = true;
		transform = (Transform)Attach(new Transform());
		Engine.objects.Add(this);
	}

	public GameObject gameObject { get { return this; } }
	public bool activeInHierarchy { get { return activeSelf && (ReferenceEquals(transform.parent, null) || transform.parent.gameObject.activeInHierarchy); } }

	internal Component Attach(Component c) {
		c.owner = this;
		components.Add(c);
		return c;
	}

	/// <summary>host: Awake runs at once.</summary>
	public T AddComponent<T>() where T : Component {
		T c = (T)Attach((Component)Activator.CreateInstance(typeof(T), true));
		if (c is MonoBehaviour)
			Engine.Call(c as MonoBehaviour, "Awake");
		return c;
	}

	public T GetComponent<T>() where T : Component { return (T)GetComponent(typeof(T)); }
	public Component GetComponent(Type type) {
		foreach (Component c in components)
			if (type.IsInstanceOfType(c))
				return c;
		return null;
	}

	public Collider collider { get { return GetComponent<Collider>(); } }
	public Renderer renderer { get { return GetComponent<Renderer>(); } }
	public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
	public AudioSource audio { get { return GetComponent<AudioSource>(); } }
	public Animation animation { get { return GetComponent<Animation>(); } }
	public Camera camera { get { return GetComponent<Camera>(); } }

	public void SetActiveRecursively(bool state) {
		activeSelf = state;
		foreach (Transform child in transform.children)
			child.gameObject.SetActiveRecursively(state);
	}

	public void SendMessage(string methodName) { Engine.Send(this, methodName, null, SendMessageOptions.RequireReceiver); }
	public void SendMessage(string methodName, object value) { Engine.Send(this, methodName, value, SendMessageOptions.RequireReceiver); }
	public void SendMessage(string methodName, SendMessageOptions options) { Engine.Send(this, methodName, null, options); }
	public void SendMessage(string methodName, object value, SendMessageOptions options) { Engine.Send(this, methodName, value, options); }
}

public class Component : Object {
	internal GameObject owner;
	public GameObject gameObject { get { return owner; } }
	public Transform transform { get { return owner.transform; } }
	public override string name { get { return owner.name; } set { owner.name = value; } }
	public string tag { get { return owner.tag; } set { owner.tag = value; } }

	public Collider collider { get { return owner.collider; } }
	public Renderer renderer { get { return owner.renderer; } }
	public Rigidbody rigidbody { get { return owner.rigidbody; } }
	public AudioSource audio { get { return owner.audio; } }
	public Animation animation { get { return owner.animation; } }
	public Camera camera { get { return owner.camera; } }

	public T GetComponent<T>() where T : Component { return owner.GetComponent<T>(); }
	public Component GetComponent(Type type) { return owner.GetComponent(type); }

	public void SendMessage(string methodName) { owner.SendMessage(methodName); }
	public void SendMessage(string methodName, object value) { owner.SendMessage(methodName, value); }
	public void SendMessage(string methodName, SendMessageOptions options) { owner.SendMessage(methodName, options); }
	public void SendMessage(string methodName, object value, SendMessageOptions options) { owner.SendMessage(methodName, value, options); }
}

/// <summary>A child moves with its parent; rotation and scale are not passed on to children.</summary>
public class Transform : Component {
	Vector3 local;
	Transform up;
	internal readonly List<Transform> children = new List<Transform>();
	public Quaternion rotation;
	public Vector3 localScale = new Vector3(1, 1, 1);

	public Vector3 localPosition { get { return local; } set { local = value; } }
	public Vector3 position {
		get { return ReferenceEquals(up, null) ? local : up.position + local; }
		set { local = ReferenceEquals(up, null) ? value : value - up.position; }
	}
	public Vector3 eulerAngles { get { return rotation.eulerAngles; } set { rotation = Quaternion.Euler(value); } }

	/// <summary>Setting it keeps the world position.</summary>
	public Transform parent {
		get { return up; }
		set {
			Vector3 world = position;
			if (!ReferenceEquals(up, null))
				up.children.Remove(this);
			up = value;
			if (!ReferenceEquals(up, null))
				up.children.Add(this);
			position = world;
		}
	}
}

public class Behaviour : Component {
	public bool enabled = true;
}

public class MonoBehaviour : Behaviour {
	internal bool started;

	/// <summary>
	/// StartCoroutine returns nothing here and the stub has no StopCoroutine, while Unity returns a
	/// Coroutine handle that StopCoroutine can take to end the routine early.
	/// </summary>
	public void StartCoroutine(IEnumerator routine) { Engine.StartCoroutine(this, routine); }
	public void StartCoroutine_Auto(IEnumerator routine) { Engine.StartCoroutine(this, routine); }
	/// <summary>
	/// print writes straight to standard output, whereas Unity's print passes the message to
	/// Debug.Log and the engine's log.
	/// </summary>
	public static void print(object message) { Console.WriteLine(message); }
}

public class Camera : Behaviour {
	public float orthographicSize = 5f;

	/// <summary>The camera on the active object tagged "MainCamera".</summary>
	public static Camera main {
		get {
			foreach (GameObject o in Engine.objects)
				if (o.tag == "MainCamera" && o.activeInHierarchy && o.camera)
					return o.camera;
			return null;
		}
	}

	/// <summary>Maps as an orthographic camera centred on its position; z is the distance in front of it.</summary>
	public Vector3 ScreenToWorldPoint(Vector3 point) {
		float unit = orthographicSize * 2f / Screen.height;
		Vector3 centre = transform.position;
		return new Vector3(centre.x + (point.x - Screen.width / 2f) * unit, centre.y + (point.y - Screen.height / 2f) * unit, centre.z + point.z);
	}
}

// Records only: no physics, rendering or sound.
public class Rigidbody : Component {
	/// <summary>
	/// These are plain fields: velocity never moves the object, and AddForce only sums into force,
	/// which the stub never reads or clears. In Unity the physics step moves the body by its
	/// velocity and turns forces into velocity, and Rigidbody has no force field.
	/// </summary>
	public Vector3 velocity, angularVelocity, force;
	public bool isKinematic;
	public void AddForce(Vector3 add) { force = force + add; }
}

public class Collider : Component {
	public bool enabled = true;
	public bool isTrigger;
}

/// <summary>host: builds one and sends it with OnCollisionEnter.</summary>
public class Collision {
	public Collider collider;
	public Vector3 relativeVelocity;
	public GameObject gameObject { get { return collider.gameObject; } }
}

public class Material : Object {
	readonly Dictionary<string, Color> colors = new Dictionary<string, Color>();
	public Color color = new Color(1, 1, 1, 1);
	public void SetColor(string propertyName, Color value) { colors[propertyName] = value; }
	public Color GetColor(string propertyName) { Color c; return colors.TryGetValue(propertyName, out c) ? c : new Color(0, 0, 0, 0); }
}

public class Renderer : Component {
	public bool enabled = true;
	public Material material = new Material();
}

public class TrailRenderer : Renderer { }
public class LineRenderer : Renderer { }
public class Mesh : Object { }
public class MeshFilter : Component { public Mesh mesh; }
public class AudioClip : Object { }

public class AudioSource : Behaviour {
	public AudioClip clip;
	public bool isPlaying;
	/// <summary>
	/// isPlaying stays true until Stop is called, because no clip is actually played or timed. In
	/// Unity it turns false on its own when a clip that does not loop reaches its end.
	/// </summary>
	public void Play() { isPlaying = true; }
	public void Stop() { isPlaying = false; }
}

public class Animation : Behaviour {
	public bool isPlaying;
	public void Play() { isPlaying = true; }
	/// <summary>
	/// The clip name is ignored, nothing is returned, and isPlaying stays true until Stop. Unity
	/// plays the named clip, returns whether it could, and clears isPlaying when the clip ends.
	/// </summary>
	public void Play(string animationName) { isPlaying = true; }
	public void Stop() { isPlaying = false; }
}

public class ParticleSystem : Component {
	public Color startColor;
	public int particleCount;
	/// <summary>
	/// Emit only adds to particleCount, which never falls. In Unity emitted particles die at the
	/// end of their lifetime and the count drops with them.
	/// </summary>
	public void Emit(int count) { particleCount += count; }
}

/// <summary>host: the frame loop, coroutines, SendMessage and the end-of-frame removal.</summary>
public static class Engine {
	class Routine {
		public MonoBehaviour owner;
		public IEnumerator body;
		public int frame;
		public double until;
	}

	internal static readonly List<GameObject> objects = new List<GameObject>();
	internal static readonly List<Object> doomed = new List<Object>();
	static readonly List<Routine> routines = new List<Routine>();
	static readonly Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();
	internal static double now;
	static int frame;

	/// <summary>host: one frame: Start, Update, coroutines, then what Destroy marked is removed.</summary>
	public static void Step(float seconds) {
		Time.deltaTime = seconds * Time.timeScale;
		now += Time.deltaTime;
		frame++;
		List<MonoBehaviour> all = new List<MonoBehaviour>();
		foreach (GameObject o in objects.ToArray())
			foreach (Component c in o.components.ToArray())
				if (c is MonoBehaviour)
					all.Add((MonoBehaviour)c);
		foreach (MonoBehaviour b in all)
			if (!b.started && Runs(b)) {
				b.started = true;
				Call(b, "Start");
			}
		foreach (MonoBehaviour b in all)
			if (b.started && Runs(b))
				Call(b, "Update");
		foreach (Routine r in routines.ToArray())
			if (routines.Contains(r) && r.frame < frame && now >= r.until - 1e-5)
				Advance(r);
		while (doomed.Count > 0) {
			Object o = doomed[0];
			doomed.RemoveAt(0);
			if (o is GameObject)
				Remove((GameObject)o);
			else if (Object.Alive(o)) {
				((Component)o).owner.components.Remove((Component)o);
				o.destroyed = true;
			}
		}
		routines.RemoveAll(r => r.owner.destroyed);
	}

	/// <summary>host: runs frames of the given length for that many seconds.</summary>
	public static void Run(float seconds, float step = 0.02f) {
		for (int n = (int)Math.Round(seconds / step); n > 0; n--)
			Step(step);
	}

	/// <summary>host: removes every object and coroutine at once, and restores time and input.</summary>
	public static void Clear() {
		foreach (GameObject o in objects.ToArray())
			Remove(o);
		routines.Clear();
		doomed.Clear();
		Time.timeScale = 1f;
		Input.touches = new Touch[0];
	}

	static bool Runs(MonoBehaviour b) { return !b.destroyed && b.enabled && b.gameObject.activeInHierarchy; }

	static void Remove(GameObject o) {
		if (o.destroyed)
			return;
		foreach (Transform child in o.transform.children.ToArray())
			Remove(child.gameObject);
		o.destroyed = true;
		foreach (Component c in o.components)
			c.destroyed = true;
		objects.Remove(o);
		if (!ReferenceEquals(o.transform.parent, null))
			o.transform.parent.children.Remove(o.transform);
	}

	internal static void StartCoroutine(MonoBehaviour owner, IEnumerator body) {
		Routine r = new Routine { owner = owner, body = body };
		routines.Add(r);
		Advance(r);
	}

	static void Advance(Routine r) {
		r.frame = frame;
		bool more;
		try {
			more = r.body.MoveNext();
		} catch (Exception e) {
			Report(e);
			more = false;
		}
		if (!more) {
			routines.Remove(r);
			return;
		}
		WaitForSeconds wait = r.body.Current as WaitForSeconds;
		r.until = wait == null ? 0 : now + wait.seconds;
	}

	static MethodInfo Find(Type type, string name) {
		string key = type.FullName + ":" + name;
		MethodInfo found;
		if (methods.TryGetValue(key, out found))
			return found;
		for (Type t = type; found == null && t != typeof(MonoBehaviour); t = t.BaseType)
			foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				if (m.Name == name && m.GetParameters().Length <= 1) {
					found = m;
					break;
				}
		methods[key] = found;
		return found;
	}

	internal static void Call(MonoBehaviour b, string name) {
		MethodInfo m = Find(b.GetType(), name);
		if (m != null && m.GetParameters().Length == 0)
			Invoke(b, m, null);
	}

	/// <summary>A method that returns IEnumerator runs as a coroutine; an exception is printed and the frame goes on.</summary>
	static void Invoke(MonoBehaviour b, MethodInfo m, object[] args) {
		object result;
		try {
			result = m.Invoke(b, args);
		} catch (TargetInvocationException e) {
			Report(e.InnerException);
			return;
		}
		if (result is IEnumerator)
			StartCoroutine(b, (IEnumerator)result);
	}

	static void Report(Exception e) { Console.Error.WriteLine(e); }

	/// <summary>Calls the method on every MonoBehaviour of an active object: without the value when it takes none,
	/// with it when it takes one; one that needs a value it was not sent is not called.</summary>
	internal static void Send(GameObject target, string name, object value, SendMessageOptions options) {
		if (!target.activeInHierarchy)
			return;
		bool received = false;
		foreach (Component c in target.components.ToArray()) {
			MonoBehaviour b = c as MonoBehaviour;
			MethodInfo m = ReferenceEquals(b, null) ? null : Find(b.GetType(), name);
			if (m == null)
				continue;
			received = true;
			ParameterInfo[] p = m.GetParameters();
			if (p.Length == 0)
				Invoke(b, m, null);
			else if (value != null && p[0].ParameterType.IsInstanceOfType(value))
				Invoke(b, m, new object[] { value });
			else
				Console.Error.WriteLine("Failed to call function " + name + " of class " + b.GetType().Name + ": it needs a value of type " + p[0].ParameterType.Name);
		}
		if (!received && options == SendMessageOptions.RequireReceiver)
			Console.Error.WriteLine("SendMessage " + name + " has no receiver!");
	}
}
}

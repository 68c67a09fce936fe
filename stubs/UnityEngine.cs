// Stand-in for the Unity engine (namespace UnityEngine, Unity 4 API), not the engine: only the
// types and members that the game's scripts, the example host and the tests use, plain. Objects,
// components, the frame order, scenes, input, GUI calls, box raycasts and placeholder assets; no
// rendering, no sound and no physics simulation. The host's side of it is Engine, in Engine.cs.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public virtual string name { get; set; }

		public override string ToString() => name;

		/// <summary>Clones a GameObject with copies of its components; it joins the current scene.</summary>
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			// Only a GameObject can be cloned here; the cast throws for any other Object, unlike
			// Unity. Components are shallow member copies and children are not cloned, whereas
			// Unity copies the whole hierarchy.
			var source = (GameObject)original;
			var clone = new GameObject(source.name + "(Clone)") { tag = source.tag };
			clone.SetActive(source.activeSelf);
			foreach (var component in source.components.Where(c => c is not Transform))
				clone.components.Add(component.CopyTo(clone));
			clone.transform.position = position;
			clone.transform.rotation = rotation;
			return clone;
		}
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		bool active = true;
		public string tag = "Untagged";
		public Transform transform { get; }

		public GameObject(string name)
		{
			this.name = name;
			transform = AddComponent<Transform>();
			Engine.objects.Add(this);
		}

		public GameObject gameObject => this;
		public bool activeSelf => active;
		public bool activeInHierarchy => active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);
		public void SetActive(bool value) => active = value;
		public bool CompareTag(string tag) => this.tag == tag;

		public T GetComponent<T>() where T : Component => (T)GetComponent(typeof(T));
		public Component GetComponent(Type type) => components.FirstOrDefault(type.IsInstanceOfType);
		public Component GetComponent(string type) => components.FirstOrDefault(c => c.GetType().Name == type);
		public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));
		public Component AddComponent(string className) =>
			AddComponent(AppDomain.CurrentDomain.GetAssemblies().Select(a => a.GetType(className)).First(t => t != null));

		public Component AddComponent(Type type)
		{
			// No Awake or OnEnable runs when a script is added, unlike Unity, which calls Awake at
			// once. The first callback here is Start in the next Engine.Frame.
			var component = (Component)Activator.CreateInstance(type);
			component.gameObject = this;
			components.Add(component);
			return component;
		}

		/// <summary>Calls the named method, private ones included, on every script of this object.</summary>
		public void SendMessage(string methodName, object value = null)
		{
			bool received = false;
			foreach (var script in components.OfType<MonoBehaviour>().ToList())
			{
				var method = script.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
					.FirstOrDefault(m => m.Name == methodName && m.GetParameters().Length <= 1);
				if (method == null) continue;
				received = true;
				Engine.Invoke(script, method, method.GetParameters().Length == 0 ? null : new[] { value });
			}
			if (!received) Debug.LogError("SendMessage " + methodName + " has no receiver!");
		}

		public static GameObject Find(string name) => Engine.ActiveObjects().FirstOrDefault(o => o.name == name);
		public static GameObject FindGameObjectWithTag(string tag) => FindGameObjectsWithTag(tag).FirstOrDefault();
		public static GameObject[] FindGameObjectsWithTag(string tag) => Engine.ActiveObjects().Where(o => o.tag == tag).ToArray();

		public AudioSource audio => GetComponent<AudioSource>();
		public Rigidbody rigidbody => GetComponent<Rigidbody>();
		public Animation animation => GetComponent<Animation>();
		public Light light => GetComponent<Light>();
		public Collider collider => GetComponent<Collider>();
		public Renderer renderer => GetComponent<Renderer>();
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public override string name { get => gameObject.name; set => gameObject.name = value; }
		public string tag { get => gameObject.tag; set => gameObject.tag = value; }

		public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();
		public Component GetComponent(Type type) => gameObject.GetComponent(type);
		public Component GetComponent(string type) => gameObject.GetComponent(type);
		public void SendMessage(string methodName, object value = null) => gameObject.SendMessage(methodName, value);

		public AudioSource audio => gameObject.audio;
		public Rigidbody rigidbody => gameObject.rigidbody;
		public Animation animation => gameObject.animation;
		public Light light => gameObject.light;
		public Collider collider => gameObject.collider;
		public Renderer renderer => gameObject.renderer;

		internal virtual Component CopyTo(GameObject owner)
		{
			var copy = (Component)MemberwiseClone();
			copy.gameObject = owner;
			return copy;
		}
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool started;

		internal override Component CopyTo(GameObject owner)
		{
			var copy = (MonoBehaviour)base.CopyTo(owner);
			copy.started = false;
			return copy;
		}

		public void StartCoroutine(IEnumerator routine) => Engine.StartCoroutine(this, routine);
		public static void print(object message) => Debug.Log(message);
	}

	public class Transform : Component
	{
		Transform parentTransform;
		readonly List<Transform> children = new List<Transform>();
		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;
		public Vector3 localScale = new Vector3(1, 1, 1);

		public Transform parent
		{
			get => parentTransform;
			set
			{
				// Changing the parent keeps the local position, so the world position moves.
				// Unity's parent setter keeps the world position instead.
				parentTransform?.children.Remove(this);
				parentTransform = value;
				value?.children.Add(this);
			}
		}

		public int childCount => children.Count;
		public Transform GetChild(int index) => children[index];

		public Vector3 position
		{
			// The parents' localScale is ignored here, unlike Unity, which scales the local
			// position by them.
			get => parent == null ? localPosition : parent.position + parent.rotation * localPosition;
			set => localPosition = parent == null ? value : Quaternion.Inverse(parent.rotation) * (value - parent.position);
		}

		public Quaternion rotation
		{
			get => parent == null ? localRotation : parent.rotation * localRotation;
			set => localRotation = parent == null ? value : Quaternion.Inverse(parent.rotation) * value;
		}

		public Vector3 up => rotation * Vector3.up;
		public Vector3 TransformDirection(Vector3 direction) => rotation * direction;
		/// <summary>Moves along the object's own axes.</summary>
		public void Translate(float x, float y, float z) => position += rotation * new Vector3(x, y, z);
	}

	/// <summary>
	/// Every camera maps the screen the same plain way: an orthographic view along +z, centred on the
	/// world's origin, 48 units high.
	/// </summary>
	public class Camera : Behaviour
	{
		public static Camera main => allCameras.FirstOrDefault(c => c.tag == "MainCamera");
		public static Camera[] allCameras => Engine.Active<Camera>().Where(c => c.enabled).ToArray();

		public Ray ScreenPointToRay(Vector3 point)
		{
			// The camera's own position, rotation and projection are ignored, unlike Unity: every
			// camera casts from z -1000 along +z.
			return new Ray(new Vector3((point.x - Screen.width / 2f) / Engine.Unit, (point.y - Screen.height / 2f) / Engine.Unit, -1000), Vector3.forward);
		}

		public Vector3 WorldToScreenPoint(Vector3 position) => Engine.ScreenPoint(position);
	}

	public struct Ray
	{
		public Vector3 origin, direction;
		public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction.normalized; }
	}

	public struct RaycastHit
	{
		public Collider collider;
		public Vector3 point;
		public float distance;
	}

	public static class Physics
	{
		public static bool Raycast(Ray ray, out RaycastHit hit) => Raycast(ray.origin, ray.direction, out hit);

		/// <summary>The nearest enabled box collider of an active object that the ray meets within distance.</summary>
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hit, float distance = float.PositiveInfinity)
		{
			hit = new RaycastHit();
			direction = direction.normalized;
			foreach (var box in Engine.Active<BoxCollider>().Where(b => b.enabled))
			{
				Vector3 centre = box.transform.position, scale = box.transform.localScale;
				float near = 0, far = distance;
				for (int axis = 0; axis < 3; axis++)
				{
					float half = box.size[axis] * Math.Abs(scale[axis]) / 2, offset = origin[axis] - centre[axis], step = direction[axis];
					if (step == 0)
					{
						if (Math.Abs(offset) > half) far = -1;
						continue;
					}
					float t1 = (-half - offset) / step, t2 = (half - offset) / step;
					near = Math.Max(near, Math.Min(t1, t2));
					far = Math.Min(far, Math.Max(t1, t2));
				}
				if (near <= far)
				{
					hit = new RaycastHit { collider = box, point = origin + direction * near, distance = near };
					distance = near;
				}
			}
			return hit.collider != null;
		}
	}

	public class Collider : Behaviour { }

	public class BoxCollider : Collider
	{
		public Vector3 size = new Vector3(1, 1, 1);
	}

	public class Rigidbody : Component
	{
		public bool isKinematic;
	}

	public class Light : Behaviour
	{
		public float intensity = 1;
	}

	public class Renderer : Component { }

	public class SpriteRenderer : Renderer
	{
		public Sprite sprite;
	}

	public class GUIText : Behaviour
	{
		public string text = "";
	}

	public class GUITexture : Behaviour { }

	public enum AudioRolloffMode { Logarithmic, Linear }

	public class AudioSource : Behaviour
	{
		bool playing;
		public AudioClip clip;
		public bool loop, playOnAwake = true;
		public AudioRolloffMode rolloffMode;

		public bool isPlaying => playing && clip != null;
		/// <summary>
		/// Play only sets a flag and nothing is heard. isPlaying stays true while a clip is set; in
		/// Unity it turns false when a clip that does not loop ends.
		/// </summary>
		public void Play() => playing = true;
		public void PlayOneShot(AudioClip clip) => Debug.Log(name + " plays " + clip);
	}

	public class AnimationState
	{
		public float speed = 1, time, length;
		internal bool playing;
	}

	/// <summary>A clip plays for its length at its state's speed, then stops.</summary>
	public class Animation : Behaviour
	{
		readonly Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();
		public AnimationClip clip;

		public AnimationState this[string name] => states[name];

		public void AddClip(AnimationClip clip, string newName)
		{
			states[newName] = new AnimationState { length = clip.length };
			this.clip ??= clip;
		}

		/// <summary>Plays the default clip; one that is playing already goes on without rewinding.</summary>
		public bool Play()
		{
			var state = states[clip.name];
			if (!state.playing) state.time = 0;
			return state.playing = true;
		}

		public bool IsPlaying(string name) => states.TryGetValue(name, out var state) && state.playing;

		internal void Advance(float deltaTime)
		{
			foreach (var state in states.Values.Where(s => s.playing))
			{
				state.time += deltaTime * state.speed;
				state.playing = state.time < state.length;
			}
		}
	}

	public class AudioClip : Object { }
	public class Sprite : Object { }

	public class AnimationClip : Object
	{
		public float length = 1;
	}

	public class Texture2D : Object
	{
		public int width = 64, height = 64;
	}

	public class GUIStyleState
	{
		public Texture2D background;
		public Color textColor;
	}

	public class GUIStyle
	{
		public int fontSize;
		public GUIStyleState normal = new GUIStyleState(), active = new GUIStyleState();
	}

	public class GUISkin : Object
	{
		public GUIStyle label = new GUIStyle(), button = new GUIStyle();
	}

	/// <summary>Records what is drawn for the host; a button is pressed when the mouse went down inside it this frame.</summary>
	public static class GUI
	{
		public static GUISkin skin;
		public static int depth;
		public static bool enabled = true;

		public static void Label(Rect position, string text) => Engine.drawn.Add("label " + position + " \"" + text + "\"");
		public static void DrawTexture(Rect position, Texture2D image) => Engine.drawn.Add("texture " + position + " " + image);

		/// <summary>
		/// Unity's GUI.Button answers true when the mouse is released over it, not on the frame it
		/// goes down as here.
		/// </summary>
		public static bool Button(Rect position, string text)
		{
			Engine.drawn.Add("button " + position + " \"" + text + "\"");
			float x = Input.mousePosition.x, y = Screen.height - Input.mousePosition.y;
			return enabled && Input.GetMouseButtonDown(0)
				&& x >= position.x && x < position.x + position.width && y >= position.y && y < position.y + position.height;
		}
	}

	/// <summary>Placeholder assets: a blank one of the asked type, the same one for the same path.</summary>
	public static class Resources
	{
		static readonly Dictionary<(string, Type), Object> loaded = new Dictionary<(string, Type), Object>();

		public static T Load<T>(string path) where T : Object => (T)Load(path, typeof(T));

		public static Object Load(string path, Type type)
		{
			if (!loaded.TryGetValue((path, type), out var asset))
			{
				// A missing path still gives a new blank asset here, where Unity's Resources.Load
				// returns null.
				asset = (Object)Activator.CreateInstance(type);
				asset.name = path;
				if (asset is GUISkin skin)
					foreach (var state in new[] { skin.label.normal, skin.label.active, skin.button.normal, skin.button.active })
						state.background = Load<Texture2D>(path + "/background");
				loaded[(path, type)] = asset;
			}
			return asset;
		}
	}

	/// <summary>In memory; kept across scene loads.</summary>
	public static class PlayerPrefs
	{
		internal static readonly SortedDictionary<string, object> values = new SortedDictionary<string, object>();

		public static int GetInt(string key, int defaultValue = 0) => values.TryGetValue(key, out var v) && v is int i ? i : defaultValue;
		public static string GetString(string key, string defaultValue = "") => values.TryGetValue(key, out var v) && v is string s ? s : defaultValue;
		public static void SetInt(string key, int value) => values[key] = value;
		public static void SetFloat(string key, float value) => values[key] = value;
		public static void SetString(string key, string value) => values[key] = value;
		public static void Save() { }
		public static void DeleteAll() => values.Clear();
	}

	public static class Time
	{
		internal static double now, sinceLevelLoad;
		public static float timeScale = 1;
		public static float deltaTime { get; internal set; }
		public static float time => (float)now;
		public static float timeSinceLevelLoad => (float)sinceLevelLoad;
	}

	public enum KeyCode { Escape }

	/// <summary>Set by the host: the mouse position, and a button or key that is down for one frame.</summary>
	public static class Input
	{
		internal static bool mouseDown;
		internal static KeyCode? keyDown, keyUp;
		public static Vector3 mousePosition;

		public static bool GetMouseButtonDown(int button) => button == 0 && mouseDown;
		public static bool GetKeyDown(KeyCode key) => keyDown == key;
		public static bool GetKeyUp(KeyCode key) => keyUp == key;
	}

	public enum RuntimePlatform { LinuxPlayer, Android }

	public static class Application
	{
		public static RuntimePlatform platform = RuntimePlatform.LinuxPlayer;
		public static bool isEditor;
		public static int loadedLevel { get; internal set; }
		public static string loadedLevelName { get; internal set; }

		public static void LoadLevel(int index) => Engine.Load(s => s.index == index, index);
		public static void LoadLevel(string name) => Engine.Load(s => s.name == name, name);
		public static void OpenURL(string url) => Debug.Log("Application.OpenURL " + url);
	}

	public enum ScreenOrientation { Landscape }

	public static class Screen
	{
		public static int width = 800, height = 480;
		public static ScreenOrientation orientation;
	}

	public static class Handheld
	{
		/// <summary>
		/// Does nothing here, unlike Unity on a phone, which vibrates.
		/// </summary>
		public static void Vibrate() { }
	}

	public static class Debug
	{
		public static void Log(object message) => Engine.Write(message?.ToString());
		public static void LogError(object message) => Engine.Write("Error: " + message);
		public static void DrawRay(Vector3 start, Vector3 direction, Color color) { }
		public static void DrawLine(Vector3 start, Vector3 end, Color color) { }
	}

	public class WaitForSeconds
	{
		internal readonly float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	/// <summary>A call writes the class, method and arguments to the log; a static call answers an object of the same class.</summary>
	public class AndroidJavaObject
	{
		protected readonly string className;
		public AndroidJavaObject(string className) { this.className = className; }

		public void Call(string methodName, params object[] args) =>
			Debug.Log("AndroidJava " + className + "." + methodName + "(" + string.Join(", ", args) + ")");
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass(string className) : base(className) { }

		public T CallStatic<T>(string methodName, params object[] args) where T : AndroidJavaObject
		{
			Call(methodName, args);
			return (T)new AndroidJavaObject(className);
		}
	}

	public struct Color
	{
		public float r, g, b, a;
		public Color(float r, float g, float b, float a = 1) { this.r = r; this.g = g; this.b = b; this.a = a; }
		public static Color red => new Color(1, 0, 0);
		public static Color white => new Color(1, 1, 1);
	}

	public struct Rect
	{
		public float x, y, width, height;
		public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
		public override string ToString() => $"({x:0.#}, {y:0.#}, {width:0.#}, {height:0.#})";
	}

	public struct Vector3
	{
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

		public float this[int axis] => axis == 0 ? x : axis == 1 ? y : z;
		public static Vector3 zero => new Vector3(0, 0, 0);
		public static Vector3 right => new Vector3(1, 0, 0);
		public static Vector3 up => new Vector3(0, 1, 0);
		public static Vector3 forward => new Vector3(0, 0, 1);
		public float magnitude => MathF.Sqrt(x * x + y * y + z * z);
		public Vector3 normalized => magnitude == 0 ? this : this / magnitude;

		public static Vector3 Cross(Vector3 a, Vector3 b) => new Vector3(a.y * b.z - a.z * b.y, a.z * b.x - a.x * b.z, a.x * b.y - a.y * b.x);
		public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
		public static Vector3 operator -(Vector3 a) => new Vector3(-a.x, -a.y, -a.z);
		public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
		public static Vector3 operator /(Vector3 a, float d) => new Vector3(a.x / d, a.y / d, a.z / d);
		public override string ToString() => $"({x:0.##}, {y:0.##}, {z:0.##})";
	}

	public struct Quaternion
	{
		public float x, y, z, w;
		public Quaternion(float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }

		public static Quaternion identity => new Quaternion(0, 0, 0, 1);

		/// <summary>Degrees about z, then x, then y, as the engine orders them.</summary>
		public static Quaternion Euler(float x, float y, float z) => About(Vector3.up, y) * About(Vector3.right, x) * About(Vector3.forward, z);

		static Quaternion About(Vector3 axis, float degrees)
		{
			float half = degrees * MathF.PI / 360, sin = MathF.Sin(half);
			return new Quaternion(axis.x * sin, axis.y * sin, axis.z * sin, MathF.Cos(half));
		}

		public static Quaternion Inverse(Quaternion q) => new Quaternion(-q.x, -q.y, -q.z, q.w);

		public static Quaternion operator *(Quaternion a, Quaternion b) => new Quaternion(
			a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
			a.w * b.y - a.x * b.z + a.y * b.w + a.z * b.x,
			a.w * b.z + a.x * b.y - a.y * b.x + a.z * b.w,
			a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);

		public static Vector3 operator *(Quaternion q, Vector3 v)
		{
			var axis = new Vector3(q.x, q.y, q.z);
			var t = Vector3.Cross(axis, v) * 2;
			return v + t * q.w + Vector3.Cross(axis, t);
		}
	}
}

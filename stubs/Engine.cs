// Stand-in for the Unity engine, the host's side: what the engine itself does around the scripts.
// The host registers the scenes, gives input and runs one frame a call, in the engine's order.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		/// <summary>The fixed frame step in seconds; Time.deltaTime is this times Time.timeScale.</summary>
		public const float Step = 0.02f;

		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<string> drawn = new List<string>();
		static readonly List<(int index, string name, Action build)> scenes = new List<(int, string, Action)>();
		static readonly List<(MonoBehaviour owner, IEnumerator routine, double at)> routines = new List<(MonoBehaviour, IEnumerator, double)>();
		static readonly GUISkin defaultSkin = new GUISkin();
		static (int index, string name, Action build)? pending;
		static readonly List<string> log = new List<string>();

		/// <summary>Where the log goes besides Log; standard error unless the host says otherwise.</summary>
		public static TextWriter LogTo = Console.Error;
		public static IReadOnlyList<string> Log => log;
		/// <summary>What OnGUI drew in the last frame.</summary>
		public static IReadOnlyList<string> LastGUI { get; private set; } = new List<string>();
		public static IReadOnlyDictionary<string, object> Prefs => PlayerPrefs.values;

		public static void Register(int index, string name, Action build) => scenes.Add((index, name, build));

		/// <summary>A fresh start: no scene, PlayerPrefs, log or input, time at 0 and scale 1, not Android.</summary>
		public static void Reset()
		{
			objects.Clear();
			routines.Clear();
			log.Clear();
			PlayerPrefs.DeleteAll();
			pending = null;
			Time.now = Time.sinceLevelLoad = 0;
			Time.timeScale = 1;
			Input.mouseDown = false;
			Input.keyDown = Input.keyUp = null;
			Application.platform = RuntimePlatform.LinuxPlayer;
		}

		/// <summary>The mouse goes down at this screen point (pixels, origin bottom left) in the next frame.</summary>
		public static void Press(Vector3 screenPoint)
		{
			Input.mousePosition = screenPoint;
			Input.mouseDown = true;
		}

		/// <summary>The key goes down in the next frame and up in the one after.</summary>
		public static void Press(KeyCode key) => Input.keyDown = key;

		/// <summary>Pixels a world unit in the one camera mapping: the screen is 48 units high.</summary>
		internal static float Unit => Screen.height / 48f;

		public static Vector3 ScreenPoint(Vector3 world) =>
			new Vector3(world.x * Unit + Screen.width / 2f, world.y * Unit + Screen.height / 2f, world.z + 1000);

		public static IEnumerable<GameObject> ActiveObjects() => objects.Where(o => o.activeInHierarchy);
		internal static IEnumerable<T> Active<T>() => ActiveObjects().SelectMany(o => o.components.OfType<T>());

		internal static void Load(Func<(int index, string name, Action build), bool> match, object level)
		{
			var scene = scenes.FirstOrDefault(match);
			if (scene.build == null) Debug.LogError("Level " + level + " couldn't be loaded: it is not in the build");
			else pending = scene;
		}

		public static void Frame()
		{
			Time.deltaTime = Step * Time.timeScale;
			Time.now += Time.deltaTime;
			Time.sinceLevelLoad += Time.deltaTime;
			if (pending is { } scene)
			{
				pending = null;
				objects.Clear();
				routines.Clear();
				Time.sinceLevelLoad = 0;
				Application.loadedLevel = scene.index;
				Application.loadedLevelName = scene.name;
				scene.build();
			}
			var scripts = Active<MonoBehaviour>().ToList();
			foreach (var script in scripts.Where(s => !s.started))
				if (Runs(script)) { script.started = true; Call(script, "Start"); }
			foreach (var script in scripts)
				if (Runs(script)) Call(script, "Update");
			foreach (var routine in routines.ToList())
				if (Runs(routine.owner) && Time.now >= routine.at)
				{
					routines.Remove(routine);
					Next(routine.owner, routine.routine);
				}
			foreach (var animation in Active<Animation>()) animation.Advance(Time.deltaTime);
			drawn.Clear();
			foreach (var script in Active<MonoBehaviour>().Where(s => s.started).ToList())
			{
				GUI.skin = defaultSkin;
				GUI.enabled = true;
				if (Runs(script)) Call(script, "OnGUI");
			}
			LastGUI = drawn.ToList();
			Input.mouseDown = false;
			Input.keyUp = Input.keyDown;
			Input.keyDown = null;
		}

		static bool Runs(MonoBehaviour script) => script.enabled && script.gameObject.activeInHierarchy;

		internal static void StartCoroutine(MonoBehaviour owner, IEnumerator routine) => Next(owner, routine);

		/// <summary>Runs a coroutine to its next yield; a WaitForSeconds resumes it after that much scaled time.</summary>
		static void Next(MonoBehaviour owner, IEnumerator routine)
		{
			try
			{
				if (routine.MoveNext())
					routines.Add((owner, routine, Time.now + (routine.Current is WaitForSeconds wait ? wait.seconds : 0)));
			}
			catch (Exception e) { Fail(e, owner.GetType().Name); }
		}

		static void Call(MonoBehaviour script, string callback)
		{
			var method = script.GetType().GetMethod(callback, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
			if (method != null) Invoke(script, method, null);
		}

		/// <summary>As in the engine, an exception in a script is written to the log and the frame goes on.</summary>
		internal static void Invoke(MonoBehaviour script, MethodInfo method, object[] args)
		{
			try { method.Invoke(script, args); }
			catch (TargetInvocationException e) { Fail(e.InnerException, script.GetType().Name + "." + method.Name); }
		}

		static void Fail(Exception e, string where) => Debug.LogError(e.GetType().Name + ": " + e.Message + " (in " + where + ")");

		internal static void Write(string line)
		{
			log.Add(line);
			LogTo.WriteLine(line);
		}
	}
}

// Stand-in for the Unity player: the frame loop (life cycle, coroutines, scene loads through the Host's builders),
// input and screen as the Host sets them, time, language, logging and Resources read from blank placeholders.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Player
	{
		class Routine
		{
			public MonoBehaviour owner;
			public IEnumerator steps;
			public int frame;
			public double wake;
		}

		static readonly Dictionary<string, Action> _builders = new Dictionary<string, Action> ();
		static readonly Dictionary<(Type, string), MethodInfo> _methods = new Dictionary<(Type, string), MethodInfo> ();
		static readonly List<Routine> _routines = new List<Routine> ();
		static bool _building;
		static int _frame;
		static double _time;
		internal static readonly List<GameObject> objects = new List<GameObject> ();
		internal static readonly List<GameObject> doomed = new List<GameObject> ();
		internal static string pending;

		public static string sceneName { get; private set; }
		public static bool quit { get; internal set; }
		public static IEnumerable<GameObject> roots => objects.Where (o => o.transform.parent == null);

		public static void Register (string scene, Action build)
		{
			_builders [scene] = build;
		}

		// Starts the player afresh on the first scene.
		public static void Boot (string scene)
		{
			quit = false;
			_time = 0;
			Load (scene);
		}

		// One frame: Start on new behaviours, then the input of this frame (as Unity's event system takes it), Update,
		// coroutines, destruction, and a pending scene load.
		public static void Frame (float deltaTime, Action input = null)
		{
			_frame++;
			_time += deltaTime;
			Time.deltaTime = deltaTime;
			foreach (MonoBehaviour b in Live ().Where (b => !b._started).ToList ()) {
				b._started = true;
				Send (b, "Start");
			}
			input?.Invoke ();
			foreach (MonoBehaviour b in Live ().ToList ())
				if (b._started && b.enabled && b.gameObject.activeInHierarchy)
					Send (b, "Update");
			foreach (Routine r in _routines.ToList ()) {
				if (!objects.Contains (r.owner.gameObject) || !r.owner.gameObject.activeInHierarchy)
					_routines.Remove (r);
				else if (r.frame < _frame && _time >= r.wake - 1e-6 && !Step (r))
					_routines.Remove (r);
			}
			foreach (GameObject go in doomed)
				Remove (go);
			doomed.Clear ();
			if (pending != null)
				Load (pending);
		}

		static IEnumerable<MonoBehaviour> Live ()
		{
			return Active<MonoBehaviour> ().Where (b => b.enabled);
		}

		// The components of type T on the scene's active objects.
		internal static IEnumerable<T> Active<T> ()
		{
			return objects.Where (o => o.activeInHierarchy).SelectMany (o => o._components).OfType<T> ();
		}

		static void Load (string scene)
		{
			if (!_builders.TryGetValue (scene, out Action build))
				throw new ArgumentException ("No scene is built under the name " + scene);
			pending = null;
			objects.Clear ();
			doomed.Clear ();
			_routines.Clear ();
			sceneName = scene;
			Console.WriteLine ("[scene " + scene + "]");
			_building = true;
			build ();
			_building = false;
			foreach (GameObject go in roots.ToList ())
				Awaken (go);
		}

		static void Remove (GameObject go)
		{
			foreach (Transform child in go.transform)
				Remove (child.gameObject);
			go.transform.parent = null;
			objects.Remove (go);
		}

		// Awake on each behaviour of an active object in the scene, once, then on its children.
		internal static void Awaken (GameObject go)
		{
			if (_building || !go.activeInHierarchy || !objects.Contains (go))
				return;
			foreach (MonoBehaviour b in go._components.OfType<MonoBehaviour> ().Where (b => !b._awoken).ToList ()) {
				b._awoken = true;
				Send (b, "Awake");
			}
			foreach (Transform child in go.transform)
				Awaken (child.gameObject);
		}

		internal static object Send (MonoBehaviour b, string method)
		{
			(Type, string) key = (b.GetType (), method);
			if (!_methods.TryGetValue (key, out MethodInfo info))
				_methods [key] = info = key.Item1.GetMethod (method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, Type.EmptyTypes);
			return info?.Invoke (b, BindingFlags.DoNotWrapExceptions, null, null, null);
		}

		internal static void Run (MonoBehaviour owner, IEnumerator steps)
		{
			Routine r = new Routine { owner = owner, steps = steps };
			if (Step (r))
				_routines.Add (r);
		}

		// Runs a coroutine to its next yield: WaitForSeconds wakes it after that time, anything else next frame.
		static bool Step (Routine r)
		{
			if (!r.steps.MoveNext ())
				return false;
			r.frame = _frame;
			r.wake = _time + ((r.steps.Current as WaitForSeconds)?._seconds ?? 0f);
			return true;
		}
	}

	public static class Time
	{
		public static float deltaTime { get; internal set; }
	}

	public static class Screen
	{
		public static int width;
		public static int height;
	}

	public enum KeyCode { None, Escape }

	public enum TouchPhase { Began, Moved }

	public struct Touch
	{
		public TouchPhase phase { get; set; }
		public Vector2 deltaPosition { get; set; }
	}

	// The Host sets what is pressed or touched for one frame.
	public static class Input
	{
		public static KeyCode keyDown;
		public static bool mouseButton;
		public static Vector3 mousePosition;
		public static Touch[] touches = new Touch[0];

		public static int touchCount => touches.Length;

		public static bool GetKeyDown (KeyCode key)
		{
			return key != KeyCode.None && key == keyDown;
		}

		public static bool GetMouseButton (int button)
		{
			return button == 0 && mouseButton;
		}

		public static Touch GetTouch (int index)
		{
			return touches [index];
		}
	}

	public enum SystemLanguage { English, Korean }

	public static class Application
	{
		public static SystemLanguage systemLanguage =>
			(Environment.GetEnvironmentVariable ("LANG") ?? "").StartsWith ("ko") ? SystemLanguage.Korean : SystemLanguage.English;

		public static void Quit ()
		{
			Player.quit = true;
		}
	}

	public static class Debug
	{
		public static void Log (object message)
		{
			Console.WriteLine (message);
		}

		public static void LogError (object message)
		{
			Console.WriteLine ("Error: " + message);
		}

		public static void DrawRay (Vector3 start, Vector3 dir, Color color)
		{
		}
	}

	// Reads the placeholders under Assets/Resources beside the build: <name>.png is a sprite, <name>.prefab a list of
	// component types, a folder a sheet of sprites in file-name order.
	public static class Resources
	{
		static string Root => Path.Combine (AppContext.BaseDirectory, "Assets", "Resources");

		public static Object Load (string path)
		{
			return Load<Object> (path);
		}

		public static T Load<T> (string path) where T : Object
		{
			return FromFile (Path.Combine (Root, path)) as T;
		}

		public static T[] LoadAll<T> (string path) where T : Object
		{
			string folder = Path.Combine (Root, path);
			if (!Directory.Exists (folder))
				return new T[0];
			return Directory.GetFiles (folder).OrderBy (f => f, StringComparer.Ordinal)
				.Select (f => FromFile (Path.ChangeExtension (f, null)) as T).Where (o => o != null).ToArray ();
		}

		static Object FromFile (string file)
		{
			string name = Path.GetFileName (file);
			if (File.Exists (file + ".png"))
				return new Sprite { name = name };
			if (!File.Exists (file + ".prefab"))
				return null;
			GameObject prefab = new GameObject (name);
			Player.objects.Remove (prefab);
			foreach (string type in File.ReadAllLines (file + ".prefab").Where (l => l.Length > 0))
				prefab.AddComponent (AppDomain.CurrentDomain.GetAssemblies ()
					.Select (a => a.GetType (type) ?? a.GetType ("UnityEngine." + type)).First (t => t != null));
			return prefab;
		}
	}
}

namespace UnityEngine.SceneManagement
{
	public static class SceneManager
	{
		public static void LoadScene (string sceneName)
		{
			Player.pending = sceneName;
		}
	}
}

// Host side of the Unity engine stand-in: what Unity's player does around the scripts (the scenes
// by build index, the frame loop, messages, coroutines, scene loads, keys). No script calls it.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		/// <summary>
		/// Each Step advances game time by this fixed 0.05 s times timeScale, unlike Unity, where
		/// deltaTime follows the real length of each frame.
		/// </summary>
		public const float frameTime = 0.05f;
		public static readonly Dictionary<int, Action> scenes = new Dictionary<int, Action>();
		public static readonly List<GameObject> objects = new List<GameObject>();
		public static bool quit;
		internal static int loaded = -1;
		internal static int? next;
		internal static readonly List<AsyncOperation> loading = new List<AsyncOperation>();
		internal static HashSet<KeyCode> held = new HashSet<KeyCode>(), up = new HashSet<KeyCode>();
		static HashSet<KeyCode> pressed = new HashSet<KeyCode>();
		static readonly List<Routine> routines = new List<Routine>();
		static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
		static bool building;
		static int frame;
		static double time;

		class Routine
		{
			public MonoBehaviour owner;
			public IEnumerator body;
			public int frame;
			public double until;
		}

		/// <summary>Holds the key down for the next frame; it is released on the frame after.</summary>
		public static void Press(KeyCode key) => pressed.Add(key);

		/// <summary>Drops the loaded scene without messages and restores the engine's settings.</summary>
		public static void Reset()
		{
			foreach (var o in objects) o.unloaded = true;
			objects.Clear();
			routines.Clear();
			loading.Clear();
			next = null;
			loaded = -1;
			quit = false;
			held.Clear();
			up.Clear();
			pressed.Clear();
			Time.timeScale = 1;
			AudioListener.volume = 1;
			AudioListener.pause = false;
			PlayerPrefs.DeleteAll();
		}

		/// <summary>One frame: a pending scene load, Start, Update, coroutines, then the cameras.</summary>
		public static void Step()
		{
			var activated = loading.FirstOrDefault(o => o.allowSceneActivation);
			if (activated != null) next = activated.scene;
			if (next is int index) Load(index);
			if (activated != null) activated.isDone = true;
			up = held;
			held = pressed;
			pressed = new HashSet<KeyCode>();
			Time.deltaTime = frameTime * Time.timeScale;
			time += Time.deltaTime;
			var live = Live<MonoBehaviour>();
			foreach (var b in live)
				if (!b.started && Alive(b)) { b.started = true; Send(b, "Start"); }
			foreach (var b in live)
				if (b.started && Alive(b)) Send(b, "Update");
			foreach (var r in routines.ToList())
				if (routines.Contains(r) && Ready(r)) Resume(r);
			foreach (var camera in Live<Camera>()) camera.Render();
			frame++;
		}

		static List<T> Live<T>() where T : Behaviour => objects.Where(o => o.activeInHierarchy)
			.SelectMany(o => o.components.OfType<T>()).Where(b => b.enabled).ToList();

		static bool Alive(Behaviour b) => b.enabled && b.gameObject.activeInHierarchy;

		static void Load(int index)
		{
			next = null;
			loading.Clear();
			var old = objects.Where(o => o.transform.parent == null && o.activeInHierarchy).ToList();
			foreach (var o in objects) o.unloaded = true;
			foreach (var o in old) Activated(o, false);
			objects.Clear();
			routines.Clear();
			RenderSettings.skybox = null;
			loaded = index;
			Console.WriteLine("scene " + index + " loaded");
			building = true;
			scenes[index]();
			building = false;
			foreach (var o in objects.Where(o => o.transform.parent == null && o.activeInHierarchy).ToList())
				Activated(o, true);
		}

		/// <summary>Sends Awake/OnEnable or OnDisable down the tree; deactivation stops coroutines.</summary>
		internal static void Activated(GameObject go, bool on)
		{
			if (building) return;
			foreach (var b in go.components.OfType<MonoBehaviour>().ToList())
			{
				if (go.activeInHierarchy != on) return;
				if (on) Wake(b);
				else
				{
					if (b.awake && b.enabled) Send(b, "OnDisable");
					routines.RemoveAll(r => r.owner == b);
				}
			}
			for (int i = 0; i < go.transform.childCount; i++)
				if (go.transform.GetChild(i).gameObject.activeSelf) Activated(go.transform.GetChild(i).gameObject, on);
		}

		internal static void Wake(MonoBehaviour b)
		{
			if (building) return;
			if (!b.awake) { b.awake = true; Send(b, "Awake"); }
			if (b.enabled) Send(b, "OnEnable");
		}

		/// <summary>Calls the named method, private too; one that returns IEnumerator runs as a coroutine.</summary>
		internal static bool Send(MonoBehaviour b, string name, params object[] args)
		{
			if (!methods.TryGetValue((b.GetType(), name), out var method))
			{
				for (var t = b.GetType(); t != null && method == null; t = t.BaseType)
					method = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
						.FirstOrDefault(m => m.Name == name);
				methods[(b.GetType(), name)] = method;
			}
			if (method == null) return false;
			try
			{
				if (method.Invoke(b, method.GetParameters().Length == 0 ? null : args) is IEnumerator routine) Run(b, routine);
			}
			catch (Exception e)
			{
				Console.Error.WriteLine(e.InnerException ?? e);
			}
			return true;
		}

		/// <summary>
		/// A coroutine started on an inactive object still runs up to its first yield before it is
		/// dropped, unlike Unity, which refuses to start it and logs an error.
		/// </summary>
		internal static void Run(MonoBehaviour owner, IEnumerator body)
		{
			var r = new Routine { owner = owner, body = body };
			routines.Add(r);
			Resume(r);
			if (!owner.gameObject.activeInHierarchy) routines.Remove(r);
		}

		static bool Ready(Routine r) => r.body.Current switch
		{
			WaitForSeconds _ => time + 1e-6 >= r.until,
			AsyncOperation op => op.isDone,
			_ => frame > r.frame,
		};

		static void Resume(Routine r)
		{
			try
			{
				if (!r.body.MoveNext()) { routines.Remove(r); return; }
			}
			catch (Exception e)
			{
				Console.Error.WriteLine(e);
				routines.Remove(r);
				return;
			}
			r.frame = frame;
			r.until = time + (r.body.Current is WaitForSeconds wait ? wait.seconds : 0);
		}
	}
}

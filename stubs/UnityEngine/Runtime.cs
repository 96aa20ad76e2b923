// Stand-in for the Unity engine (not Unity itself): the player loop that Unity runs for the game.
// It keeps the scene's objects, runs the lifecycle messages, frames, coroutines, Invoke, destroys and
// scene loads. The start program (player/) drives it; src/ never calls it directly.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Runtime
	{
		internal class Timer { public Component owner; public string method; public Action action; public double at; public float rate; }

		internal static List<GameObject> objects = new List<GameObject>();
		internal static List<Object> pendingDestroy = new List<Object>();
		internal static List<Coroutine> coroutines = new List<Coroutine>();
		internal static List<Timer> timers = new List<Timer>();
		internal static bool building;
		internal static double clock, fixedClock;
		internal static int frameCount;
		static string pendingLoad;
		static Dictionary<(Type, string, int), MethodInfo> methods = new Dictionary<(Type, string, int), MethodInfo>();

		/// <summary>The scene list in build order: its index is Application.loadedLevel.</summary>
		public static string[] sceneNames = new string[0];
		/// <summary>Builds a scene's objects by name, as Unity reads a scene file.</summary>
		public static Action<string> sceneBuilder;
		public static Action<string> output = Console.WriteLine;
		public static string sceneName;
		public static int sceneLoads;
		public static bool quit;
		public static GameObject pressed;

		public static void Log(string line) => output?.Invoke(line);

		public static IEnumerable<GameObject> ActiveObjects() => objects.Where(g => g.activeInHierarchy).ToList();
		public static IEnumerable<GameObject> SceneObjects() => objects.Where(g => !g.isAsset && !g.transform.root.gameObject.isAsset).ToList();

		/// <summary>Marks an object as a prefab asset: out of the scene, only copied by Instantiate.</summary>
		public static GameObject MakeAsset(GameObject go) { go.isAsset = true; return go; }

		public static void LoadScene(string name)
		{
			if (Array.IndexOf(sceneNames, name) < 0) { Log($"Error: scene '{name}' is not in the scene list"); return; }
			// Unloaded objects are only marked destroyed here, with no OnDisable or OnDestroy
			// sent, unlike Unity, which sends both to the behaviours of a scene it unloads.
			foreach (var g in objects.Where(g => !g.transform.root.gameObject.keepOnLoad).ToList()) g.destroyed = true;
			objects.RemoveAll(g => g.destroyed);
			int before = objects.Count;
			sceneName = name;
			sceneLoads++;
			building = true;
			try { sceneBuilder(name); } finally { building = false; }
			Log($"== scene {name} ==");
			foreach (var root in objects.Skip(before).Where(g => g.transform.parent == null).ToList())
				if (root.activeInHierarchy) ActivationChanged(root, true);
		}

		internal static void RequestLoad(string name) => pendingLoad = name;

		/// <summary>One frame of game time: Start, FixedUpdate and bodies, Update, coroutines, Invoke, end of frame.</summary>
		public static void Frame()
		{
			frameCount++;
			Time.deltaTime = Time.frameTime * Time.timeScale;
			clock += Time.deltaTime;
			RunStarts();
			while (fixedClock + Time.fixedDeltaTime <= clock + 1e-6)
			{
				fixedClock += Time.fixedDeltaTime;
				foreach (var b in Behaviours()) Send(b, "FixedUpdate");
				foreach (var body in ActiveObjects().Select(g => g.GetComponent<Rigidbody2D>()).Where(r => r != null)) body.Step(Time.fixedDeltaTime);
			}
			// No LateUpdate is sent after Update, unlike Unity's player loop, which calls it each
			// frame.
			foreach (var b in Behaviours()) Send(b, "Update");
			RunCoroutines(false);
			foreach (var t in timers.Where(t => t.at <= clock + 1e-6).ToList())
			{
				if (t.rate > 0) t.at += t.rate; else timers.Remove(t);
				if (t.owner == null) { timers.Remove(t); continue; }
				if (t.method != null) Send(t.owner, t.method); else if (t.owner.gameObject.activeInHierarchy) t.action();
			}
			RunCoroutines(true);
			foreach (var o in pendingDestroy.ToList()) DestroyNow(o);
			pendingDestroy.Clear();
			if (pendingLoad != null) { string n = pendingLoad; pendingLoad = null; LoadScene(n); }
			Input.mouseDown = false;
			Input.keys.Clear();
		}

		static IEnumerable<MonoBehaviour> Behaviours() =>
			ActiveObjects().SelectMany(g => g.components.OfType<MonoBehaviour>().ToList()).Where(b => b.started && b.enabled).ToList();

		static void RunStarts()
		{
			for (int pass = 0; pass < 10; pass++)
			{
				var fresh = ActiveObjects().SelectMany(g => g.components.OfType<MonoBehaviour>()).Where(b => b.awoken && !b.started && b.enabled).ToList();
				if (fresh.Count == 0) return;
				foreach (var b in fresh)
					if (b != null && b.gameObject.activeInHierarchy) { b.started = true; Send(b, "Start"); }
			}
		}

		internal static void Enable(Component c)
		{
			if (c is MonoBehaviour m)
			{
				if (!m.awoken) { m.awoken = true; Send(m, "Awake"); }
				if (m != null && m.enabled && m.gameObject.activeInHierarchy) Send(m, "OnEnable");
			}
			else c.EngineEnable();
		}

		static IEnumerable<Transform> Walk(Transform t, Transform from) =>
			t != from && !t.gameObject.activeSelf ? Enumerable.Empty<Transform>() : new[] { t }.Concat(t.children.ToList().SelectMany(c => Walk(c, from)));

		internal static void ActivationChanged(GameObject go, bool nowActive)
		{
			if (building) return;
			foreach (var t in Walk(go.transform, go.transform).ToList())
				foreach (var c in t.gameObject.components.ToList())
				{
					if (t.gameObject.destroyed || !t.gameObject.activeInHierarchy && nowActive) break;
					if (nowActive) Enable(c);
					else if (c is MonoBehaviour m)
					{
						foreach (var co in coroutines.Where(co => co.owner == m)) co.done = true;
						if (m.awoken && m.enabled) Send(m, "OnDisable");
					}
				}
		}

		internal static MethodInfo FindMethod(Type type, string name, int args)
		{
			if (methods.TryGetValue((type, name, args), out var found)) return found;
			for (var t = type; t != null && found == null; t = t.BaseType)
				found = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
					.FirstOrDefault(m => m.Name == name && m.GetParameters().Length == args);
			return methods[(type, name, args)] = found;
		}

		/// <summary>Sends a message by name, private or public, as Unity does; an exception is logged and ends that call.</summary>
		public static object Send(Component target, string message, params object[] args)
		{
			var method = FindMethod(target.GetType(), message, args.Length);
			if (method == null || target == null) return null;
			try
			{
				return method.Invoke(target, args);
			}
			catch (TargetInvocationException e) { LogException(e.InnerException); return null; }
		}

		static void LogException(Exception e) => Log($"Exception: {e.GetType().Name}: {e.Message}{Environment.NewLine}{e.StackTrace?.Split('\n').FirstOrDefault()?.Trim()}");

		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
		{
			if (!owner.gameObject.activeInHierarchy)
			{
				Log($"Error: coroutine couldn't be started because '{owner.name}' is inactive");
				return null;
			}
			var co = new Coroutine { owner = owner, routine = routine };
			if (Step(co)) coroutines.Add(co);
			return co;
		}

		static bool Step(Coroutine co)
		{
			try
			{
				if (!co.routine.MoveNext()) { co.done = true; return false; }
			}
			catch (Exception e) { LogException(e); co.done = true; return false; }
			object wait = co.routine.Current;
			co.atEndOfFrame = wait is WaitForEndOfFrame;
			co.resumeAt = wait is WaitForSeconds w ? (float)(clock + w.seconds) : (float)clock + 1e-4f;
			return true;
		}

		static void RunCoroutines(bool endOfFrame)
		{
			foreach (var co in coroutines.ToList())
			{
				if (co.done || co.owner == null) { coroutines.Remove(co); continue; }
				if (co.atEndOfFrame != endOfFrame || co.resumeAt > clock + 1e-4) continue;
				if (!Step(co)) coroutines.Remove(co);
			}
		}

		internal static void AddTimer(MonoBehaviour owner, string method, float delay, float rate) =>
			timers.Add(new Timer { owner = owner, method = method, at = clock + delay, rate = rate });

		internal static void AddTimer(Component owner, float delay, Action action) =>
			timers.Add(new Timer { owner = owner, action = action, at = clock + delay });

		internal static void DestroyNow(Object obj)
		{
			// Objects and components are dropped without OnDisable or OnDestroy, unlike Unity,
			// which sends those messages to a destroyed behaviour.
			if (obj is GameObject go)
			{
				foreach (var t in go.transform.Subtree()) t.gameObject.destroyed = true;
				go.transform.parent?.children.Remove(go.transform);
				objects.RemoveAll(g => g.destroyed);
			}
			else if (obj is Component c)
			{
				c.destroyed = true;
				c.gameObject?.components.Remove(c);
			}
		}

		/// <summary>Instantiate: copies the whole hierarchy, public fields remapped into the copy, then Awake/OnEnable.</summary>
		internal static Object Clone(Object original, Vector3? position, Quaternion? rotation)
		{
			GameObject source = original as GameObject ?? ((Component)original).gameObject;
			var map = new Dictionary<Object, Object>();
			bool wasBuilding = building;
			building = true;
			GameObject copy;
			try
			{
				copy = CopyTree(source.transform, map);
				foreach (var pair in map.Where(p => p.Key is MonoBehaviour).ToList())
					foreach (var f in pair.Key.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public))
						f.SetValue(pair.Value, Remap(f.GetValue(pair.Key), map));
			}
			finally { building = wasBuilding; }
			copy.transform.position = position ?? source.transform.position;
			copy.transform.rotation = rotation ?? source.transform.rotation;
			if (!building && copy.activeInHierarchy) ActivationChanged(copy, true);
			return original is Component ? map[original] : copy;
		}

		static GameObject CopyTree(Transform source, Dictionary<Object, Object> map)
		{
			// The copy keeps the source's name, unlike Unity's Instantiate, which appends
			// "(Clone)" to the name of the copied root.
			var go = new GameObject(source.name) { tag = source.gameObject.tag, activeSelfFlag = source.gameObject.activeSelf };
			map[source.gameObject] = go;
			map[source] = go.transform;
			go.transform.localPosition = source.localPosition;
			go.transform.localRotation = source.localRotation;
			go.transform.localScale = source.localScale;
			foreach (var c in source.gameObject.components.Where(c => !(c is Transform)))
			{
				Component copy;
				if (c.GetType().Assembly == typeof(Runtime).Assembly) { copy = c.CopyMembers(); copy.AfterCopy(); }
				else copy = (Component)Activator.CreateInstance(c.GetType());
				copy.gameObject = go;
				go.components.Add(copy);
				map[c] = copy;
			}
			foreach (var child in source.children) CopyTree(child, map).transform.SetParent(go.transform, false);
			return go;
		}

		static object Remap(object value, Dictionary<Object, Object> map)
		{
			if (value is Object o && map.TryGetValue(o, out var mapped)) return mapped;
			if (value is Array a && typeof(Object).IsAssignableFrom(a.GetType().GetElementType()))
			{
				var copy = Array.CreateInstance(a.GetType().GetElementType(), a.Length);
				for (int i = 0; i < a.Length; i++) copy.SetValue(Remap(a.GetValue(i), map), i);
				return copy;
			}
			return value;
		}

		/// <summary>The collider whose box holds the world point; where several do, the one nearest the camera.</summary>
		public static Collider2D ColliderAt(Vector2 point) =>
			ActiveObjects().Reverse().Select(g => g.GetComponent<Collider2D>()).Where(c => c != null && c.enabled && c.Contains(point))
				.OrderBy(c => c.transform.position.z).FirstOrDefault();

		/// <summary>A press at a screen point: OnMouseDown to the collider under it, and the button down for the next frame.</summary>
		public static void Press(float x, float y)
		{
			Input.mousePosition = new Vector3(x, y, 0);
			Input.mouseDown = true;
			Camera cam = Camera.main;
			Collider2D hit = cam == null ? null : ColliderAt(cam.ScreenToWorldPoint(Input.mousePosition));
			pressed = hit?.gameObject;
			pressed?.SendMessage("OnMouseDown");
		}

		public static void Release()
		{
			if (pressed != null) pressed.SendMessage("OnMouseUp");
			pressed = null;
		}
	}

	public static class Time
	{
		public static float frameTime = 0.02f;
		public static float deltaTime = 0.02f;
		public static float fixedDeltaTime = 0.02f;
		public static float timeScale = 1;
		public static float time => (float)Runtime.clock;
	}

	public static class Input
	{
		internal static bool mouseDown;
		internal static HashSet<KeyCode> keys = new HashSet<KeyCode>();
		public static Vector3 mousePosition { get; internal set; }
		/// <summary>
		/// Any button other than 0 always gives false here, unlike Unity, which also tracks the
		/// right and middle buttons.
		/// </summary>
		public static bool GetMouseButtonDown(int button) => button == 0 && mouseDown;
		public static bool GetKey(KeyCode key) => keys.Contains(key);
		/// <summary>Moves the pointer (the start's move command).</summary>
		public static void MoveTo(float x, float y) => mousePosition = new Vector3(x, y, 0);
		/// <summary>Holds a key for the next frame (the start's key command).</summary>
		public static void Hold(KeyCode key) => keys.Add(key);
	}

	public static class Debug
	{
		public static void Log(object message) => Runtime.Log(message?.ToString() ?? "Null");
	}

	public static class Application
	{
		public static void LoadLevel(string name) => Runtime.RequestLoad(name);
		public static void LoadLevel(int index) => Runtime.RequestLoad(index >= 0 && index < Runtime.sceneNames.Length ? Runtime.sceneNames[index] : "#" + index);
		public static int loadedLevel => Array.IndexOf(Runtime.sceneNames, Runtime.sceneName);
		public static string loadedLevelName => Runtime.sceneName;
		public static void Quit() { Runtime.quit = true; Runtime.Log("Application.Quit"); }
	}
}

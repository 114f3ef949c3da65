// Stand-in for the Unity player loop: the host (what Unity does but does not expose: frames, scenes, input, reset)
// with coroutines, Time, Application, Screen, Input and Debug.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Host
	{
		public static float step = 1f / 30f;
		public static bool quit;
		static string prefs;
		public static string prefsFile { get { return prefs; } set { prefs = value; PlayerPrefs.Load(); } }

		internal static List<GameObject> objects = new List<GameObject>();
		static List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
		static List<MonoBehaviour> toStart = new List<MonoBehaviour>();
		static List<Component> toAwake = new List<Component>();
		static List<Object> toDestroy = new List<Object>();
		static List<Routine> routines = new List<Routine>();
		static List<Action> later = new List<Action>();
		static HashSet<long> contacts = new HashSet<long>();
		static Dictionary<string, Action> scenes = new Dictionary<string, Action>();
		static Dictionary<string, Type> types = new Dictionary<string, Type>();
		static Dictionary<(Type, string, bool), MethodInfo> methods = new Dictionary<(Type, string, bool), MethodInfo>();
		static bool loading;
		static string pendingLevel;
		static AsyncOperation pendingOperation;
		internal static int frameCount;
		internal static event Action OnReset;

		public static void AddScene(string name, Action build) { scenes[name] = build; }
		public static GameObject Prefab(string name) { var go = new GameObject(name); go.isPrefab = true; return go; }
		public static IEnumerable<GameObject> Objects() { return objects.Where(o => !o.destroyed && !o.prefab).ToArray(); }
		internal static void Later(Action action) { later.Add(action); }
		public static bool isEditor { get { return Application.isEditor; } set { Application.isEditor = value; } }

		// input as the device, the editor and the back key; it lasts one frame
		public static void Touch(TouchPhase phase, Vector2 position)
		{
			Vector2 last = Input.touchList.Count > 0 ? Input.touchList[0].position : Input.lastTouch;
			Input.touchList.Clear();
			Input.touchList.Add(new Touch { fingerId = 0, phase = phase, position = position, deltaPosition = phase == TouchPhase.Began ? Vector2.zero : position - last, deltaTime = step });
			Input.lastTouch = position;
		}
		public static void Mouse(Vector2 position, bool down)
		{
			Input.mousePosition = position;
			Input.buttonDown = down && !Input.button;
			Input.buttonUp = !down && Input.button;
			Input.button = down;
		}
		public static void Key(KeyCode key) { Input.keys.Add(key); }
		public static void Axis(string name, float value) { Input.axes[name] = value; }
		public static void Acceleration(Vector3 value) { Input.acceleration = value; }

		public static void Reset()
		{
			foreach (GameObject go in objects.ToArray()) destroyNow(go);
			objects.Clear(); behaviours.Clear(); toStart.Clear(); toAwake.Clear(); toDestroy.Clear();
			routines.Clear(); later.Clear(); contacts.Clear();
			pendingLevel = null; pendingOperation = null; quit = false; loading = false;
			Time.time = Time.deltaTime = Time.realtimeSinceStartup = 0;
			Input.touchList.Clear(); Input.keys.Clear(); Input.axes.Clear(); Input.button = Input.buttonDown = Input.buttonUp = false;
			Input.acceleration = Vector3.zero;
			PlayerPrefs.values.Clear();
			AudioListener.volume = 1;
			Screen.sleepTimeout = SleepTimeout.SystemSetting;
			Application.loadedLevelName = null;
			Application.urls.Clear();
			if (OnReset != null) OnReset();
		}

		// loads a scene now: what is not kept goes, the builder runs, then Awake of all it made, in order
		public static void Load(string name)
		{
			foreach (GameObject go in objects.ToArray())
				if (!go.destroyed && go.transform.parent == null && !go.kept && !go.isPrefab) destroyNow(go);
			Application.loadedLevelName = name;
			loading = true;
			try { scenes[name](); }
			finally { loading = false; }
			Component[] made = toAwake.ToArray();
			toAwake.Clear();
			foreach (Component c in made) Awake(c);
		}

		public static void Frame()
		{
			frameCount++;
			Time.deltaTime = step;
			Time.time += step;
			// Both clocks advance by the fixed step, not by measured wall time as in Unity.
			Time.realtimeSinceStartup += step;
			Action[] due = later.ToArray();
			later.Clear();
			foreach (Action a in due) a();
			// FixedUpdate runs once per frame with the same step, where Unity runs it zero or more
			// times a frame at its own fixed rate.
			foreach (MonoBehaviour b in live(false)) Call(b, "FixedUpdate", null);
			touchContacts();
			MonoBehaviour[] starting = toStart.Where(b => !b.destroyed && b.gameObject.active && !b.gameObject.prefab).ToArray();
			foreach (MonoBehaviour b in starting) { toStart.Remove(b); Call(b, "Start", null); }
			foreach (MonoBehaviour b in live(true)) Call(b, "Update", null);
			foreach (Routine r in routines.ToArray())
				if (r.owner.destroyed) routines.Remove(r);
				else if (r.ready()) r.step();
			foreach (MonoBehaviour b in live(true)) Call(b, "LateUpdate", null);
			// OnGUI is called once per frame here, where Unity calls it once for each GUI event,
			// layout included.
			foreach (MonoBehaviour b in live(true)) Call(b, "OnGUI", null);
			Object[] dying = toDestroy.ToArray();
			toDestroy.Clear();
			foreach (Object o in dying) destroyNow(o);
			Input.touchList.Clear(); Input.keys.Clear(); Input.buttonDown = Input.buttonUp = false;
			if (pendingLevel != null)
			{
				string level = pendingLevel;
				pendingLevel = null;
				Load(level);
				if (pendingOperation != null) { pendingOperation.isDone = true; pendingOperation = null; }
			}
		}

		static IEnumerable<MonoBehaviour> live(bool all)
		{
			behaviours.RemoveAll(b => b.destroyed);
			return behaviours.Where(b => b.enabled && b.gameObject.active && !b.gameObject.prefab && (all || !toStart.Contains(b))).ToArray();
		}

		// a trigger and a collider, or two colliders, one of them with a Rigidbody, that begin to overlap
		static void touchContacts()
		{
			Collider[] all = objects.Where(o => !o.destroyed && o.active && !o.prefab).SelectMany(o => o.GetComponents<Collider>()).Where(c => c.enabled).ToArray();
			var now = new HashSet<long>();
			for (int i = 0; i < all.Length; i++)
				for (int j = i + 1; j < all.Length; j++)
				{
					Collider a = all[i], b = all[j];
					if (a.gameObject == b.gameObject || (a.rigidbody == null && b.rigidbody == null) || !overlap(a.bounds, b.bounds)) continue;
					long key = ((long)a.id << 32) | (uint)b.id;
					now.Add(key);
					// Only the enter messages are sent; the stay and exit messages that Unity also
					// sends never come.
					if (contacts.Contains(key)) continue;
					if (a.isTrigger || b.isTrigger)
					{
						a.gameObject.SendMessage("OnTriggerEnter", b, SendMessageOptions.DontRequireReceiver);
						b.gameObject.SendMessage("OnTriggerEnter", a, SendMessageOptions.DontRequireReceiver);
					}
					else
					{
						a.gameObject.SendMessage("OnCollisionEnter", new Collision(b), SendMessageOptions.DontRequireReceiver);
						b.gameObject.SendMessage("OnCollisionEnter", new Collision(a), SendMessageOptions.DontRequireReceiver);
					}
				}
			contacts = now;
		}

		static bool overlap(Bounds a, Bounds b)
		{
			const float e = 0.001f;
			return a.min.x < b.max.x - e && b.min.x < a.max.x - e && a.min.y < b.max.y - e && b.min.y < a.max.y - e
				&& a.min.z < b.max.z - e && b.min.z < a.max.z - e;
		}

		internal static void Register(GameObject go) { objects.Add(go); }
		internal static void Added(Component c)
		{
			var b = c as MonoBehaviour;
			if (b == null) return;
			behaviours.Add(b);
			toStart.Add(b);
		}
		internal static void AwakeNow(Component c) { if (loading) toAwake.Add(c); else Awake(c); }
		internal static void Awake(Component c)
		{
			if (c is MonoBehaviour && !c.destroyed && !c.gameObject.prefab) Call((MonoBehaviour)c, "Awake", null);
		}

		internal static void Destroy(Object o) { if (o != null && !toDestroy.Contains(o)) toDestroy.Add(o); }
		static void destroyNow(Object o)
		{
			if (o.destroyed) return;
			var go = o as GameObject;
			if (go != null)
			{
				Transform t = go.transform;
				foreach (Transform child in t.children.ToArray()) destroyNow(child.gameObject);
				foreach (Component c in go.components.ToArray()) destroyNow(c);
				if (t.parentTransform != null) t.parentTransform.children.Remove(t);
				objects.Remove(go);
			}
			else if (o is Component)
			{
				if (o is MonoBehaviour) Call((MonoBehaviour)o, "OnDestroy", null);
				((Component)o).gameObject.components.Remove((Component)o);
			}
			o.destroyed = true;
		}

		internal static void Quit()
		{
			foreach (MonoBehaviour b in behaviours.Where(b => !b.destroyed && !b.gameObject.prefab).ToArray()) Call(b, "OnApplicationQuit", null);
			quit = true;
		}

		internal static void LoadLevel(string name, AsyncOperation operation) { pendingLevel = name; pendingOperation = operation; }

		internal static Type FindType(string name)
		{
			Type t;
			if (!types.TryGetValue(name, out t))
				types[name] = t = AppDomain.CurrentDomain.GetAssemblies().SelectMany(a => a.GetTypes()).First(x => x.Name == name && typeof(Component).IsAssignableFrom(x));
			return t;
		}

		// a message: the method of that name, public or not, inherited too; an IEnumerator result runs as a coroutine
		internal static bool Call(MonoBehaviour b, string name, object value)
		{
			var key = (b.GetType(), name, value != null);
			MethodInfo m;
			if (!methods.TryGetValue(key, out m))
			{
				var found = new List<MethodInfo>();
				for (Type t = b.GetType(); t != typeof(MonoBehaviour); t = t.BaseType)
					found.AddRange(t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly).Where(x => x.Name == name && x.GetParameters().Length <= 1));
				methods[key] = m = found.OrderBy(x => x.GetParameters().Length == (value != null ? 1 : 0) ? 0 : 1).FirstOrDefault();
			}
			if (m == null) return false;
			object[] args = new object[0];
			if (m.GetParameters().Length == 1)
			{
				Type p = m.GetParameters()[0].ParameterType;
				args = new[] { value == null ? (p.IsValueType ? Activator.CreateInstance(p) : null) : p.IsInstanceOfType(value) ? value : Convert.ChangeType(value, p) };
			}
			object result;
			try { result = m.Invoke(b, args); }
			catch (TargetInvocationException e) { System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(e.InnerException).Throw(); throw; }
			if (result is IEnumerator) StartCoroutine(b, (IEnumerator)result);
			return true;
		}

		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
		{
			var r = new Routine { owner = owner, routine = routine, handle = new Coroutine() };
			r.step();
			if (!r.handle.isDone) routines.Add(r);
			return r.handle;
		}

		class Routine
		{
			public MonoBehaviour owner;
			public IEnumerator routine;
			public Coroutine handle;
			object waitFor;
			int frame;
			float until;

			public bool ready()
			{
				if (frame >= frameCount) return false;
				if (waitFor is WaitForSeconds) return Time.time >= until - 0.0001f;
				if (waitFor is Coroutine) return ((Coroutine)waitFor).isDone;
				if (waitFor is WWW) return ((WWW)waitFor).isDone;
				if (waitFor is AsyncOperation) return ((AsyncOperation)waitFor).isDone;
				return true;
			}

			public void step()
			{
				if (!routine.MoveNext()) { handle.isDone = true; routines.Remove(this); return; }
				waitFor = routine.Current;
				frame = frameCount;
				if (waitFor is WaitForSeconds) until = Time.time + ((WaitForSeconds)waitFor).seconds;
			}
		}
	}

	public class YieldInstruction { }
	public sealed class Coroutine : YieldInstruction { internal bool isDone; }
	public sealed class WaitForSeconds : YieldInstruction
	{
		internal float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}
	public class AsyncOperation : YieldInstruction { public bool isDone { get; internal set; } }

	public static class Time
	{
		public static float time { get; internal set; }
		public static float deltaTime { get; internal set; }
		public static float realtimeSinceStartup { get; internal set; }
	}

	public enum SystemLanguage { English = 10 }
	public enum NetworkReachability { NotReachable, ReachableViaCarrierDataNetwork, ReachableViaLocalAreaNetwork }

	public static class Application
	{
		internal static List<string> urls = new List<string>();
		public static bool isEditor { get; internal set; }
		/// <summary>
		/// These three are fixed values here, where Unity reports the running platform, system
		/// language and network state.
		/// </summary>
		public static bool isWebPlayer { get { return false; } }
		public static SystemLanguage systemLanguage { get { return SystemLanguage.English; } }
		public static NetworkReachability internetReachability { get { return NetworkReachability.NotReachable; } }
		public static string loadedLevelName { get; internal set; }
		public static IList<string> openedURLs { get { return urls; } }

		public static void LoadLevel(string name) { Host.LoadLevel(name, null); }
		public static AsyncOperation LoadLevelAsync(string name)
		{
			var operation = new AsyncOperation();
			Host.LoadLevel(name, operation);
			return operation;
		}
		public static void Quit() { Host.Quit(); }
		/// <summary>
		/// Records and logs the address instead of opening it as Unity does.
		/// </summary>
		public static void OpenURL(string url) { urls.Add(url); Debug.Log("OpenURL: " + url); }
	}

	public static class SleepTimeout { public const int NeverSleep = -1; public const int SystemSetting = -2; }

	public static class Screen
	{
		/// <summary>
		/// Fixed at 800 by 480, where Unity gives the real screen or window size.
		/// </summary>
		public static int width { get { return 800; } }
		public static int height { get { return 480; } }
		public static int sleepTimeout = SleepTimeout.SystemSetting;
	}

	public static class SystemInfo
	{
		public static string deviceModel { get { return "Stand-in Android device"; } }
		public static string operatingSystem { get { return "Android OS 4.0 (stand-in)"; } }
	}

	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }
	public enum KeyCode { None = 0, Escape = 27 }

	public struct Touch
	{
		public int fingerId { get; internal set; }
		public Vector2 position { get; internal set; }
		public Vector2 deltaPosition { get; internal set; }
		public float deltaTime { get; internal set; }
		public TouchPhase phase { get; internal set; }
	}

	public static class Input
	{
		internal static List<Touch> touchList = new List<Touch>();
		internal static Vector2 lastTouch;
		internal static HashSet<KeyCode> keys = new HashSet<KeyCode>();
		internal static Dictionary<string, float> axes = new Dictionary<string, float>();
		internal static bool button, buttonDown, buttonUp;

		public static Touch[] touches { get { return touchList.ToArray(); } }
		public static int touchCount { get { return touchList.Count; } }
		public static Touch GetTouch(int index) { return touchList[index]; }
		public static Vector3 acceleration { get; internal set; }
		public static Vector3 mousePosition { get; internal set; }
		public static bool GetButtonDown(string name) { return name == "Fire1" && buttonDown; }
		public static bool GetButtonUp(string name) { return name == "Fire1" && buttonUp; }
		public static float GetAxis(string name) { float v; return axes.TryGetValue(name, out v) ? v : 0; }
		public static bool GetKeyDown(KeyCode key) { return keys.Contains(key); }
	}

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }
		public static void LogWarning(object message) { Console.WriteLine("Warning: " + message); }
		public static void LogError(object message) { Console.WriteLine("Error: " + message); }
	}
}

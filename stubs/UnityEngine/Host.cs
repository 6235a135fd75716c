// Stand-in for the Unity player: the host API (class Host, the stand-in's own) that builds scenes
// in code and runs frames, plus Time, Application, PlayerPrefs, Debug, Screen and Input as the
// game's scripts call them. Plain C# written from the scripts' calls; not Unity's code.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.Json;

namespace UnityEngine
{
	public static class Host
	{
		internal sealed class Invocation { public MonoBehaviour owner; public string method; public double due; public float rate; public long order; }
		internal sealed class Routine
		{
			public MonoBehaviour owner;
			public Stack<IEnumerator> stack = new Stack<IEnumerator>();
			public double resumeAt;
			public int frame;
			public Coroutine handle = new Coroutine();
		}

		internal static List<GameObject> objects = new List<GameObject>();
		internal static List<GameObject> pendingWake = new List<GameObject>();
		internal static List<Invocation> invokes = new List<Invocation>();
		internal static List<Routine> routines = new List<Routine>();
		internal static List<KeyValuePair<Object, double>> destroyQueue = new List<KeyValuePair<Object, double>>();
		internal static Dictionary<int, KeyValuePair<string, Action>> scenes = new Dictionary<int, KeyValuePair<string, Action>>();
		internal static bool building;
		internal static long invokeOrder;
		internal static double now;
		internal static int frameCount;
		internal static int? pendingLevel;
		internal static string pendingLevelName;
		static string prefsFile;

		/// <summary>Every Debug.Log / LogError / print line, in order.</summary>
		public static List<string> Log = new List<string>();

		/// <summary>The names of the 32 layers, as the project's tag manager holds them (LayerMask.LayerToName).</summary>
		public static string[] LayerNames = DefaultLayers();

		static string[] DefaultLayers()
		{
			string[] n = Enumerable.Repeat("", 32).ToArray();
			n[0] = "Default"; n[1] = "TransparentFX"; n[2] = "Ignore Raycast"; n[4] = "Water"; n[5] = "UI";
			return n;
		}

		/// <summary>File where PlayerPrefs are kept between runs; null keeps them in memory only.</summary>
		public static string PrefsFile
		{
			get { return prefsFile; }
			set { prefsFile = value; PlayerPrefs.Load(); }
		}

		public static void Reset()
		{
			prefsFile = null;
			foreach (GameObject g in objects.Where(o => o.transform.parentValue == null).ToList()) DestroyNow(g);
			foreach (GameObject g in objects) MarkDestroyed(g);
			objects.Clear(); pendingWake.Clear(); invokes.Clear(); routines.Clear(); destroyQueue.Clear(); scenes.Clear();
			building = false; now = 0; frameCount = 0; pendingLevel = null; pendingLevelName = null;
			Time.timeScale = 1; Time.deltaTime = 0;
			PlayerPrefs.ints.Clear(); PlayerPrefs.strings.Clear();
			Log.Clear();
			LayerNames = DefaultLayers();
			Application.loadedLevel = 0;
			Application.internetReachability = Application.MachineReachability();
			Screen.width = 1280; Screen.height = 720; Screen.dpi = 320;
			Input.Clear();
			TouchControlsKit.TCKInput.Clear();
			// Seeded with 1 on each Reset, so random draws repeat from run to run; Unity seeds its
			// generator differently on each launch.
			Random.rng = new System.Random(1);
			Physics2D.contacts.Clear(); Physics.contacts.Clear();
		}

		/// <summary>Runs build as a scene load: the objects it creates wake after it returns.</summary>
		public static void Build(Action build)
		{
			bool outer = building;
			building = true;
			try { build(); }
			finally { building = outer; }
			if (outer) return;
			List<GameObject> wake = pendingWake.ToList();
			pendingWake.Clear();
			foreach (GameObject g in wake) if (!g.destroyed && !g.isPrefab && g.activeInHierarchy) Wake(g);
		}

		/// <summary>What Application.LoadLevel(index) or LoadLevel(name) loads.</summary>
		public static void AddScene(int index, string name, Action build)
		{
			scenes[index] = new KeyValuePair<string, Action>(name, build);
		}

		/// <summary>Marks an object as an asset: outside every scene, a template for Instantiate.</summary>
		public static void Prefab(GameObject go)
		{
			foreach (GameObject g in go.transform.Tree())
			{
				g.isPrefab = true;
				objects.Remove(g);
				pendingWake.Remove(g);
			}
		}

		public static void Pause(bool paused) { Broadcast("OnApplicationPause", paused); }

		public static void Run(float seconds)
		{
			for (double t = 0; t < seconds - 1e-6; t += 0.02) Frame(0.02f);
		}

		public static void Frame(float seconds = 0.02f)
		{
			frameCount++;
			Time.deltaTime = seconds * Time.timeScale;
			now += Time.deltaTime;
			Input.BeginFrame();

			foreach (MonoBehaviour b in Behaviours())
				if (!b.started && b.enabledValue && Alive(b)) { b.started = true; Call(b, "Start"); }

			if (Time.deltaTime > 0)
			{
				// FixedUpdate runs once per frame whenever time passes, with that frame's
				// deltaTime; Unity runs it on a fixed timestep, so a frame may get none or
				// several. With the default 0.02 s frame, this lines up with Unity's default 0.02
				// s step.
				foreach (MonoBehaviour b in Behaviours()) if (Running(b)) Call(b, "FixedUpdate");
				Physics2D.Step();
				Physics.Step();
			}

			foreach (MonoBehaviour b in Behaviours()) if (Running(b)) Call(b, "Update");
			foreach (MonoBehaviour b in Behaviours()) if (Running(b)) Call(b, "LateUpdate");

			foreach (Invocation i in invokes.Where(i => i.due <= now + 1e-6).OrderBy(i => i.due).ThenBy(i => i.order).ToList())
			{
				if (!invokes.Contains(i)) continue;
				if (i.owner.destroyed) { invokes.Remove(i); continue; }
				if (i.rate > 0) i.due += i.rate; else invokes.Remove(i);
				Call(i.owner, i.method);
			}

			foreach (Routine r in routines.ToList())
			{
				if (r.owner.destroyed || !r.owner.gameObject.activeInHierarchy) routines.Remove(r);
				else if (routines.Contains(r) && r.frame < frameCount && r.resumeAt <= now + 1e-6) Step(r);
			}

			foreach (KeyValuePair<Object, double> d in destroyQueue.Where(d => d.Value <= now + 1e-6).ToList())
			{
				destroyQueue.Remove(d);
				DestroyNow(d.Key);
			}

			if (pendingLevel.HasValue || pendingLevelName != null) LoadPending();
			Input.EndFrame();
		}

		internal static void Register(GameObject g)
		{
			objects.Add(g);
			if (building) pendingWake.Add(g);
		}

		internal static IEnumerable<GameObject> Live() { return objects.Where(g => !g.destroyed && g.activeInHierarchy).ToList(); }

		static List<MonoBehaviour> Behaviours()
		{
			return objects.ToList().SelectMany(g => g.components.OfType<MonoBehaviour>()).ToList();
		}

		static bool Alive(MonoBehaviour b) { return !b.destroyed && b.awoken && !b.gameObject.isPrefab && b.gameObject.activeInHierarchy; }
		static bool Running(MonoBehaviour b) { return b.started && b.enabledValue && Alive(b); }

		// Awake, then OnEnable, for the behaviours that have not woken; on reactivation, OnEnable for the others.
		internal static void Wake(GameObject g, bool reactivated = false)
		{
			if (building && pendingWake.Contains(g)) return;
			foreach (MonoBehaviour b in g.components.OfType<MonoBehaviour>().ToArray())
			{
				if (b.destroyed || !g.activeInHierarchy) continue;
				if (!b.awoken)
				{
					b.awoken = true;
					Call(b, "Awake");
				}
				else if (!reactivated) continue;
				if (b.enabledValue && !b.destroyed && g.activeInHierarchy) Call(b, "OnEnable");
			}
		}

		static void Broadcast(string message, object arg)
		{
			foreach (MonoBehaviour b in Behaviours()) if (Alive(b)) Call(b, message, arg);
		}

		internal static void Quit() { Broadcast("OnApplicationQuit", null); }

		static readonly Dictionary<Type, Dictionary<string, MethodInfo[]>> methodCache = new Dictionary<Type, Dictionary<string, MethodInfo[]>>();

		static MethodInfo[] Methods(Type type, string name)
		{
			Dictionary<string, MethodInfo[]> byName;
			if (!methodCache.TryGetValue(type, out byName)) methodCache[type] = byName = new Dictionary<string, MethodInfo[]>();
			MethodInfo[] found;
			if (!byName.TryGetValue(name, out found))
			{
				List<MethodInfo> list = new List<MethodInfo>();
				for (Type t = type; t != null && t != typeof(MonoBehaviour); t = t.BaseType)
					foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
						if (m.Name == name && m.GetParameters().Length <= 1 && !list.Any(o => o.GetBaseDefinition() == m.GetBaseDefinition()))
							list.Add(m);
				byName[name] = found = list.ToArray();
			}
			return found;
		}

		internal static bool Has(MonoBehaviour b, string name) { return Methods(b.GetType(), name).Length > 0; }

		/// <summary>Calls a script's message by name, as the engine does; an exception is logged and the frame goes on.</summary>
		internal static bool Call(MonoBehaviour b, string name, object arg = null, bool withArg = false)
		{
			MethodInfo[] ms = Methods(b.GetType(), name);
			if (ms.Length == 0) return false;
			MethodInfo m = ms.FirstOrDefault(x => x.GetParameters().Length == (withArg || arg != null ? 1 : 0)) ?? ms[0];
			object[] args = new object[0];
			if (m.GetParameters().Length == 1)
			{
				Type p = m.GetParameters()[0].ParameterType;
				object v = arg;
				if (v != null && !p.IsInstanceOfType(v) && v is IConvertible && typeof(IConvertible).IsAssignableFrom(p)) v = Convert.ChangeType(v, p);
				if (v == null && p.IsValueType) v = Activator.CreateInstance(p);
				args = new[] { v };
			}
			try
			{
				object result = m.Invoke(b, args);
				IEnumerator e = result as IEnumerator;
				if (e != null) b.StartCoroutine(e);
			}
			catch (TargetInvocationException ex)
			{
				Exception inner = ex.InnerException ?? ex;
				Debug.LogError(inner.GetType().Name + ": " + inner.Message + " (" + b.GetType().Name + "." + name + ")\n" + inner.StackTrace);
			}
			return true;
		}

		internal static void Message(IEnumerable<GameObject> targets, string name, object value, SendMessageOptions options)
		{
			bool received = false;
			foreach (GameObject g in targets.ToList())
			{
				if (g.destroyed || g.isPrefab || !g.activeInHierarchy) continue;
				foreach (MonoBehaviour b in g.components.OfType<MonoBehaviour>().ToArray())
					if (!b.destroyed && Call(b, name, value, value != null)) received = true;
			}
			if (!received && options == SendMessageOptions.RequireReceiver)
				Debug.LogError("SendMessage " + name + " has no receiver!");
		}

		internal static void Step(Routine r)
		{
			while (r.stack.Count > 0)
			{
				IEnumerator top = r.stack.Peek();
				bool more;
				try { more = top.MoveNext(); }
				catch (Exception ex)
				{
					Debug.LogError(ex.GetType().Name + ": " + ex.Message + " (coroutine of " + r.owner.GetType().Name + ")");
					routines.Remove(r);
					return;
				}
				if (!more) { r.stack.Pop(); continue; }
				object y = top.Current;
				r.frame = frameCount;
				if (y is WaitForSeconds) { r.resumeAt = now + ((WaitForSeconds)y).seconds; return; }
				if (y is IEnumerator) { r.stack.Push((IEnumerator)y); continue; }
				// Any other yielded value resumes on the next frame, including WaitForEndOfFrame
				// or a Coroutine from StartCoroutine if either is yielded; Unity resumes
				// WaitForEndOfFrame later in the same frame and waits for a yielded Coroutine to
				// finish.
				r.resumeAt = now;
				return;
			}
			routines.Remove(r);
		}

		static void MarkDestroyed(GameObject g)
		{
			g.destroyed = true;
			foreach (Component c in g.components) c.destroyed = true;
		}

		internal static void DestroyNow(Object obj)
		{
			if (obj == null) return;
			GameObject g = obj as GameObject;
			if (g != null)
			{
				foreach (Transform c in g.transform.children.ToArray()) DestroyNow(c.gameObject);
				foreach (MonoBehaviour b in g.components.OfType<MonoBehaviour>().ToArray())
				{
					if (b.awoken && b.enabledValue && g.activeInHierarchy) Call(b, "OnDisable");
					if (b.awoken) Call(b, "OnDestroy");
				}
				if (g.transform.parentValue != null) g.transform.parentValue.children.Remove(g.transform);
				MarkDestroyed(g);
				objects.Remove(g);
				Forget(g);
				return;
			}
			Component comp = obj as Component;
			if (comp != null)
			{
				if (comp is Transform) { DestroyNow(comp.gameObject); return; }
				MonoBehaviour b = comp as MonoBehaviour;
				if (b != null && b.awoken)
				{
					if (b.enabledValue && b.gameObject.activeInHierarchy) Call(b, "OnDisable");
					Call(b, "OnDestroy");
				}
				comp.gameObject.components.Remove(comp);
				comp.destroyed = true;
				invokes.RemoveAll(i => i.owner == (object)comp);
				routines.RemoveAll(r => r.owner == (object)comp);
				return;
			}
			obj.destroyed = true;
		}

		static void Forget(GameObject g)
		{
			invokes.RemoveAll(i => i.owner.gameObject == g);
			routines.RemoveAll(r => r.owner.gameObject == g);
		}

		static void LoadPending()
		{
			int? index = pendingLevel;
			string name = pendingLevelName;
			pendingLevel = null; pendingLevelName = null;
			if (index == null)
				foreach (KeyValuePair<int, KeyValuePair<string, Action>> s in scenes)
					if (s.Value.Key == name) index = s.Key;
			if (!index.HasValue || !scenes.ContainsKey(index.Value))
			{
				Debug.LogError("Level '" + name + "' (" + (index ?? -1) + ") couldn't be loaded because it has not been added to the build settings.");
				return;
			}
			foreach (GameObject g in objects.Where(o => o.transform.parentValue == null && !o.keepOnLoad).ToList())
				DestroyNow(g);
			Application.loadedLevel = index.Value;
			Build(scenes[index.Value].Value);
			Broadcast("OnLevelWasLoaded", Application.loadedLevel);
		}

		/// <summary>Instantiate: copies a GameObject (or a component's object) with its children and components.</summary>
		internal static Object Copy(Object original, Vector3? position, Quaternion? rotation)
		{
			if (original == null) throw new ArgumentException("The Object you want to instantiate is null.");
			GameObject source = original as GameObject ?? (original is Component ? ((Component)original).gameObject : null);
			if (source == null)
			{
				Object clone = (Object)typeof(object).GetMethod("MemberwiseClone", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(original, null);
				return clone;
			}
			Dictionary<Object, Object> map = new Dictionary<Object, Object>(ReferenceEqualityComparer.Instance);
			bool outer = building;
			building = true;
			GameObject copy;
			try { copy = CopyTree(source, null, map); }
			finally { building = outer; }
			foreach (KeyValuePair<Object, Object> pair in map.ToList())
				if (pair.Key is Component && !(pair.Key is Transform)) CopyFields(pair.Key, pair.Value, map);
			copy.name = source.name + "(Clone)";
			if (position.HasValue) copy.transform.position = position.Value;
			if (rotation.HasValue) copy.transform.rotation = rotation.Value;
			if (!outer)
			{
				foreach (GameObject g in map.Values.OfType<GameObject>()) pendingWake.Remove(g);
				foreach (GameObject g in copy.transform.Tree()) if (g.activeInHierarchy) Wake(g);
			}
			Component oc = original as Component;
			return oc != null ? map[oc] : copy;
		}

		static GameObject CopyTree(GameObject source, Transform parent, Dictionary<Object, Object> map)
		{
			GameObject g = new GameObject(source.name);
			g.tag = source.tag; g.layer = source.layer; g.activeSelfValue = source.activeSelfValue;
			map[source] = g;
			Transform st = source.transform, t = g.transform;
			map[st] = t;
			if (parent != null) { t.parentValue = parent; parent.children.Add(t); }
			t.localPosition = st.localPosition; t.localRotation = st.localRotation; t.localScale = st.localScale;
			foreach (Component c in source.components)
			{
				if (c is Transform) continue;
				Component n = (Component)Activator.CreateInstance(c.GetType(), true);
				n.gameObject = g;
				g.components.Add(n);
				map[c] = n;
			}
			foreach (Transform child in st.children) CopyTree(child.gameObject, t, map);
			return g;
		}

		static void CopyFields(Object from, Object to, Dictionary<Object, Object> map)
		{
			Behaviour fb = from as Behaviour;
			if (fb != null) ((Behaviour)to).enabledValue = fb.enabledValue;
			for (Type t = from.GetType(); t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component); t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					f.SetValue(to, Remap(f.GetValue(from), map));
		}

		static object Remap(object value, Dictionary<Object, Object> map)
		{
			Object o = value as Object;
			if (o != null) { Object m; return map.TryGetValue(o, out m) ? m : o; }
			Array a = value as Array;
			if (a != null && typeof(Object).IsAssignableFrom(a.GetType().GetElementType()))
			{
				Array n = Array.CreateInstance(a.GetType().GetElementType(), a.Length);
				for (int i = 0; i < a.Length; i++) n.SetValue(Remap(a.GetValue(i), map), i);
				return n;
			}
			if (a != null) return a.Clone();
			// Anything else, a List included, is shared between original and clone; Unity gives a
			// clone its own copy of a serialized List.
			return value;
		}
	}

	public static class Time
	{
		public static float deltaTime;
		public static float timeScale = 1;
		public static float time { get { return (float)Host.now; } }
		/// <summary>
		/// Unsmoothed: the same as deltaTime, where Unity averages over recent frames.
		/// </summary>
		public static float smoothDeltaTime { get { return deltaTime; } }
		public static int frameCount { get { return Host.frameCount; } }
	}

	public enum NetworkReachability { NotReachable, ReachableViaCarrierDataNetwork, ReachableViaLocalAreaNetwork }

	public static class Application
	{
		public static int loadedLevel;
		/// <summary>
		/// Taken once, at startup and on each Host.Reset, from whether any network connection is
		/// available; Unity reports the connection as it stands on each read.
		/// </summary>
		public static NetworkReachability internetReachability = MachineReachability();

		internal static NetworkReachability MachineReachability()
		{
			try
			{
				return System.Net.NetworkInformation.NetworkInterface.GetIsNetworkAvailable()
					? NetworkReachability.ReachableViaLocalAreaNetwork : NetworkReachability.NotReachable;
			}
			catch (Exception) { return NetworkReachability.NotReachable; }
		}

		public static void LoadLevel(int index) { Host.pendingLevel = index; Host.pendingLevelName = null; }
		public static void LoadLevel(string name) { Host.pendingLevel = null; Host.pendingLevelName = name; }
		/// <summary>
		/// Only sends OnApplicationQuit to the live scripts and the run goes on, where Unity's
		/// player exits.
		/// </summary>
		public static void Quit() { Host.Quit(); }
	}

	public static class PlayerPrefs
	{
		internal static Dictionary<string, int> ints = new Dictionary<string, int>();
		internal static Dictionary<string, string> strings = new Dictionary<string, string>();

		public static int GetInt(string key) { return GetInt(key, 0); }
		public static int GetInt(string key, int defaultValue) { int v; return ints.TryGetValue(key, out v) ? v : defaultValue; }
		public static string GetString(string key) { return GetString(key, ""); }
		public static string GetString(string key, string defaultValue) { string v; return strings.TryGetValue(key, out v) ? v : defaultValue; }
		public static bool HasKey(string key) { return ints.ContainsKey(key) || strings.ContainsKey(key); }
		/// <summary>
		/// Each Set writes the whole file at once when PrefsFile is set; Unity keeps changes in
		/// memory until Save or quit.
		/// </summary>
		public static void SetInt(string key, int value) { strings.Remove(key); ints[key] = value; Save(); }
		public static void SetString(string key, string value) { ints.Remove(key); strings[key] = value ?? ""; Save(); }
		public static void DeleteAll() { ints.Clear(); strings.Clear(); Save(); }

		public static void Save()
		{
			if (Host.PrefsFile == null) return;
			File.WriteAllText(Host.PrefsFile, JsonSerializer.Serialize(new Dictionary<string, object> { { "ints", ints }, { "strings", strings } }));
		}

		internal static void Load()
		{
			ints.Clear(); strings.Clear();
			if (Host.PrefsFile == null || !File.Exists(Host.PrefsFile)) return;
			using (JsonDocument doc = JsonDocument.Parse(File.ReadAllText(Host.PrefsFile)))
			{
				foreach (JsonProperty p in doc.RootElement.GetProperty("ints").EnumerateObject()) ints[p.Name] = p.Value.GetInt32();
				foreach (JsonProperty p in doc.RootElement.GetProperty("strings").EnumerateObject()) strings[p.Name] = p.Value.GetString();
			}
		}
	}

	public static class Debug
	{
		public static void Log(object message) { Write(message); }
		public static void Log(object message, Object context) { Write(message); }
		/// <summary>
		/// Goes to the same log and console as Log, with nothing marking it as an error, unlike
		/// Unity's console.
		/// </summary>
		public static void LogError(object message) { Write(message); }
		/// <summary>
		/// Draws nothing; Unity draws the line in the Scene view.
		/// </summary>
		public static void DrawRay(Vector3 start, Vector3 dir) { }
		public static void DrawRay(Vector3 start, Vector3 dir, Color color) { }
		public static void DrawRay(Vector3 start, Vector3 dir, Color color, float duration) { }
		public static void DrawRay(Vector3 start, Vector3 dir, Color color, float duration, bool depthTest) { }

		static void Write(object message)
		{
			string line = message == null ? "Null" : message.ToString();
			Host.Log.Add(line);
			Console.WriteLine(line);
		}
	}

	public static class Screen
	{
		/// <summary>
		/// Fixed values that code may overwrite and Host.Reset restores; Unity's Screen reports the
		/// device, and its width and height cannot be assigned.
		/// </summary>
		public static int width = 1280;
		public static int height = 720;
		public static float dpi = 320;
	}
}

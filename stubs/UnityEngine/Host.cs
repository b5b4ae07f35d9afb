// Stand-in for the Unity engine: the player's side that the engine does not expose. The start
// program and the tests drive the frame loop through UnityEngine.Host (see README.md,
// "Engine stand-in: host API").
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Reflection;

namespace UnityEngine
{
	public static class Host
	{
		static readonly List<GameObject> objects = new List<GameObject>();
		static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
		static readonly List<Coroutine> coroutines = new List<Coroutine>();
		static readonly List<InvokeEntry> invokes = new List<InvokeEntry>();
		static readonly List<KeyValuePair<Object, float>> pendingDestroy = new List<KeyValuePair<Object, float>>();
		static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
		static readonly List<string> sceneOrder = new List<string>();
		static readonly List<PendingLoad> pendingLoads = new List<PendingLoad>();
		static readonly Dictionary<(Type, string, int), MethodInfo> methodCache = new Dictionary<(Type, string, int), MethodInfo>();
		static bool inFrame;
		static MonoBehaviour running;
		static int pressFrame, pressedAfter;
		static string resourcesPath;

		// Layer names given out by LayerMask.NameToLayer.
		public static readonly Dictionary<int, string> LayerNames = new Dictionary<int, string>();

		// Host names the code names in its web addresses (accounts.example) -> the address on this
		// machine (127.0.0.1:8003) that WWW asks in their place; any other such host stays unreachable.
		public static readonly Dictionary<string, string> WebHosts = new Dictionary<string, string>();

		// Set by Application.Quit; the start program ends when it sees it.
		public static bool QuitRequested { get; set; }

		// Folder that Resources.Load reads: by default src/Resources found upward from the current
		// directory, else a Resources folder beside the program.
		public static string ResourcesPath
		{
			get
			{
				if (resourcesPath == null)
					resourcesPath = FindFolder(Path.Combine("src", "Resources"), "Resources", false);
				return resourcesPath;
			}
			set
			{
				resourcesPath = value;
				Resources.ClearCache();
			}
		}

		// File that keeps PlayerPrefs (null: kept in memory only).
		public static string PlayerPrefsPath
		{
			get { return PlayerPrefs.path; }
			set { PlayerPrefs.SetPath(value); }
		}

		// A folder found upward from the current directory, or beside the program; besideFirst
		// tries the program's folder first.
		internal static string FindFolder(string upwardRelative, string besideProgram, bool besideFirst)
		{
			string beside = Path.Combine(AppContext.BaseDirectory, besideProgram);
			if (besideFirst && Directory.Exists(beside))
				return beside;
			for (string d = Directory.GetCurrentDirectory(); d != null; d = Path.GetDirectoryName(d))
			{
				string c = Path.Combine(d, upwardRelative);
				if (Directory.Exists(c))
					return c;
			}
			return beside;
		}

		// The active root objects in the order they were made.
		public static GameObject[] Roots
		{
			get
			{
				List<GameObject> r = new List<GameObject>();
				foreach (GameObject go in objects)
					if (!go.destroyed && go.tr.parentTransform is null && go.activeSelf)
						r.Add(go);
				return r.ToArray();
			}
		}

		// A press of the left button (UICamera's click, drag or typing): Input.GetMouseButtonDown(0)
		// holds in the next frame for the behaviours made before it (in the engine the press comes
		// frames before the click, which may make new ones).
		public static void Press()
		{
			pressFrame = Time.frameCount + 1;
			pressedAfter = Object.nextId;
		}

		internal static bool SeesPress()
		{
			return Time.frameCount == pressFrame && running != null && running.GetInstanceID() <= pressedAfter;
		}

		// The object whose behaviour the frame loop is running (null between frames).
		internal static GameObject RunningObject
		{
			get { return running == null ? null : running.gameObject; }
		}

		// What OnGUI drew in the last frame.
		public static IList<GuiControl> GuiDrawn
		{
			get { return GUI.drawn.AsReadOnly(); }
		}

		// Presses a button OnGUI drew in the last frame (or gives a text field the text): its
		// OnGUI answers it in the next frame.
		public static void PressGui(GuiControl control, string text = null)
		{
			GUI.press = new GuiControl { kind = control.kind, owner = control.owner, name = control.name, text = text };
		}

		public static void RegisterScene(string name, Action build)
		{
			if (!scenes.ContainsKey(name))
				sceneOrder.Add(name);
			scenes[name] = build;
		}

		// Runs one frame of dt seconds (before Time.timeScale).
		public static void Step(float dt)
		{
			if (inFrame)
				throw new InvalidOperationException("Host.Step called inside a frame");
			inFrame = true;
			try
			{
				Time.Advance(dt);
				// What was asked between frames (by the start program or a test) is done first.
				RunPendingDestroys();
				RunPendingLoads();
				MonoBehaviour[] snapshot = behaviours.ToArray();
				foreach (MonoBehaviour m in snapshot)
				{
					if (!m.started && Live(m) && m.isActiveAndEnabled)
					{
						m.started = true;
						CallLifecycle(m, "Start", true);
					}
				}
				CallEach(snapshot, "FixedUpdate");
				CallEach(snapshot, "Update");
				RunInvokes();
				RunCoroutines();
				CallEach(snapshot, "LateUpdate");
				CallEach(snapshot, "OnGUI");
				GUI.EndFrame();
				RunPendingDestroys();
				RunPendingLoads();
			}
			finally
			{
				inFrame = false;
			}
		}

		// Runs frames of dt seconds until the given time has passed.
		public static void Run(float seconds, float dt)
		{
			if (dt <= 0f)
				throw new ArgumentException("dt must be > 0");
			int frames = Math.Max(1, (int)Math.Ceiling(seconds / dt - 1e-4));
			for (int i = 0; i < frames; i++)
				Step(dt);
		}

		// Forgets every object, scene, coroutine, Invoke, time and PlayerPrefs value held in memory
		// (no OnDestroy calls) and puts the paths back to their defaults: a fresh player for the
		// next test.
		public static void Reset()
		{
			foreach (GameObject go in objects.ToArray())
			{
				foreach (Component c in go.components)
					c.destroyed = true;
				go.destroyed = true;
			}
			objects.Clear();
			behaviours.Clear();
			coroutines.Clear();
			invokes.Clear();
			pendingDestroy.Clear();
			pendingLoads.Clear();
			scenes.Clear();
			sceneOrder.Clear();
			LayerNames.Clear();
			WebHosts.Clear();
			QuitRequested = false;
			inFrame = false;
			GUI.drawn.Clear();
			Time.ResetClock();
			PlayerPrefs.ClearMemory();
			PlayerPrefs.path = PlayerPrefs.DefaultPath;
			resourcesPath = null;
			Resources.ClearCache();
			Application.ResetLevel();
		}

		// ---- registry ----

		internal static void Register(GameObject go)
		{
			objects.Add(go);
		}

		internal static IEnumerable<GameObject> SceneObjects()
		{
			foreach (GameObject go in objects.ToArray())
				if (!go.destroyed)
					yield return go;
		}

		static bool Live(Object o)
		{
			return !o.destroyed;
		}

		// A frame message to each started, live and active behaviour of the frame's snapshot.
		static void CallEach(MonoBehaviour[] snapshot, string name)
		{
			foreach (MonoBehaviour m in snapshot)
				if (m.started && Live(m) && m.isActiveAndEnabled)
					CallLifecycle(m, name, false);
		}

		internal static Component CreateComponent(Type type)
		{
			if (type.IsAbstract || !typeof(Component).IsAssignableFrom(type))
				throw new ArgumentException("AddComponent: " + type + " is not a component type");
			return (Component)Activator.CreateInstance(type, true);
		}

		internal static void ComponentAdded(Component c)
		{
			MonoBehaviour m = c as MonoBehaviour;
			if (m is null)
				return;
			behaviours.Add(m);
			if (c.go.activeInHierarchy)
				Wake(m);
		}

		// A copy made by Instantiate: awoken once its fields are set and its tree is active.
		internal static void ComponentCopied(MonoBehaviour m)
		{
			behaviours.Add(m);
		}

		static void Wake(MonoBehaviour m)
		{
			if (!m.awoken)
			{
				m.awoken = true;
				CallLifecycle(m, "Awake", false);
			}
			if (!m.destroyed && m.enabled && !m.onEnabled && m.go.activeInHierarchy)
			{
				m.onEnabled = true;
				CallLifecycle(m, "OnEnable", false);
			}
		}

		internal static void ActivateTree(GameObject go)
		{
			if (!go.inScene)
				return;
			foreach (Component c in go.components.ToArray())
			{
				if (!go.activeInHierarchy)
					return;
				MonoBehaviour m = c as MonoBehaviour;
				if (m is object && !m.destroyed)
					Wake(m);
			}
			foreach (Transform t in go.tr.children.ToArray())
				if (t.go.activeSelf && go.activeInHierarchy)
					ActivateTree(t.go);
		}

		// After a change that may activate or deactivate go in the hierarchy (it was active: was).
		internal static void ActiveChanged(GameObject go, bool was)
		{
			bool now = go.activeInHierarchy;
			if (go.inScene && was != now)
			{
				if (now)
					ActivateTree(go);
				else
					DeactivateTree(go);
			}
		}

		internal static void DeactivateTree(GameObject go)
		{
			foreach (Component c in go.components.ToArray())
			{
				MonoBehaviour m = c as MonoBehaviour;
				if (m is null || m.destroyed)
					continue;
				StopCoroutines(m, x => true);
				Disable(m);
			}
			foreach (Transform t in go.tr.children.ToArray())
				if (t.go.activeSelf)
					DeactivateTree(t.go);
		}

		internal static void EnabledChanged(MonoBehaviour m)
		{
			if (m.enabled)
			{
				if (m.go.activeInHierarchy)
					Wake(m);
			}
			else
				Disable(m);
		}

		// OnDisable, once, for a behaviour that had OnEnable.
		static void Disable(MonoBehaviour m)
		{
			if (m.onEnabled)
			{
				m.onEnabled = false;
				CallLifecycle(m, "OnDisable", false);
			}
		}

		// ---- destroying ----

		internal static void ScheduleDestroy(Object obj, float t)
		{
			if (t <= 0f && !inFrame && !(obj is GameObject) && !(obj is Component))
			{
				obj.destroyed = true;
				return;
			}
			pendingDestroy.Add(new KeyValuePair<Object, float>(obj, Time.time + Math.Max(0f, t)));
		}

		static void RunPendingDestroys()
		{
			if (pendingDestroy.Count == 0)
				return;
			float now = Time.time;
			List<KeyValuePair<Object, float>> due = pendingDestroy.FindAll(p => p.Value <= now);
			pendingDestroy.RemoveAll(p => p.Value <= now);
			foreach (var p in due)
				DestroyNow(p.Key);
		}

		internal static void DestroyNow(Object obj)
		{
			if (obj.destroyed)
				return;
			GameObject go = obj as GameObject;
			if (go is object)
			{
				if (go.inScene && go.activeInHierarchy)
					DeactivateTree(go);
				DestroyTree(go);
				if (go.tr.parentTransform is object)
					go.tr.parentTransform.children.Remove(go.tr);
				go.tr.parentTransform = null;
				return;
			}
			Component c = obj as Component;
			if (c is object)
			{
				if (c is Transform)
				{
					Debug.LogError("Destroying the transform component is not permitted. Destroy the GameObject instead.");
					return;
				}
				MonoBehaviour m = c as MonoBehaviour;
				if (m is object)
				{
					StopCoroutines(m, x => true);
					CancelInvoke(m, null);
					Disable(m);
					if (m.awoken)
						CallLifecycle(m, "OnDestroy", false);
					behaviours.Remove(m);
				}
				c.destroyed = true;
				if (c.go is object)
					c.go.components.Remove(c);
				return;
			}
			obj.destroyed = true;
		}

		static void DestroyTree(GameObject go)
		{
			foreach (Transform t in go.tr.children.ToArray())
				DestroyTree(t.go);
			foreach (Component c in go.components.ToArray())
			{
				MonoBehaviour m = c as MonoBehaviour;
				if (m is object)
				{
					StopCoroutines(m, x => true);
					CancelInvoke(m, null);
					if (m.awoken && !m.destroyed)
						CallLifecycle(m, "OnDestroy", false);
					behaviours.Remove(m);
				}
				c.destroyed = true;
			}
			go.destroyed = true;
			objects.Remove(go);
		}

		// ---- scenes ----

		sealed class PendingLoad
		{
			public string name;
			public AsyncOperation op;
		}

		internal static string SceneName(int index)
		{
			return index >= 0 && index < sceneOrder.Count ? sceneOrder[index] : null;
		}

		// Inside a frame the load happens at the frame's end, as in the engine.
		internal static AsyncOperation LoadScene(string name)
		{
			AsyncOperation op = new AsyncOperation();
			if (name == null || !scenes.ContainsKey(name))
			{
				Debug.LogError("Level '" + name + "' (-1) couldn't be loaded because it has not been added to the build settings.");
				op.done = true;
				return op;
			}
			pendingLoads.Add(new PendingLoad { name = name, op = op });
			if (!inFrame)
				RunPendingLoads();
			return op;
		}

		static void RunPendingLoads()
		{
			while (pendingLoads.Count > 0)
			{
				PendingLoad p = pendingLoads[0];
				pendingLoads.RemoveAt(0);
				foreach (GameObject go in objects.ToArray())
					if (!go.destroyed && go.tr.parentTransform is null && !go.dontDestroyOnLoad)
						DestroyNow(go);
				Application.SetLoadedLevel(p.name);
				scenes[p.name]();
				p.op.done = true;
				int index = sceneOrder.IndexOf(p.name);
				foreach (MonoBehaviour m in behaviours.ToArray())
					if (Live(m) && m.isActiveAndEnabled)
					{
						MethodInfo mi = FindMethod(m.GetType(), "OnLevelWasLoaded", 1);
						if (mi != null)
							Call(m, mi, new object[] { index });
					}
			}
		}

		// ---- reflection calls ----

		static MethodInfo FindMethod(Type type, string name, int args)
		{
			var key = (type, name, args);
			MethodInfo mi;
			if (methodCache.TryGetValue(key, out mi))
				return mi;
			for (Type t = type; t != null && t != typeof(MonoBehaviour); t = t.BaseType)
			{
				foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if (m.Name == name && m.GetParameters().Length == args && !m.IsGenericMethodDefinition)
					{
						mi = m;
						break;
					}
				if (mi != null)
					break;
			}
			methodCache[key] = mi;
			return mi;
		}

		// A method for SendMessage/StartCoroutine/Invoke: one taking the value, else one taking nothing.
		internal static MethodInfo FindMessageMethod(Type type, string name, object value)
		{
			MethodInfo one = FindMethod(type, name, 1);
			if (one != null)
			{
				Type p = one.GetParameters()[0].ParameterType;
				if (value == null ? !p.IsValueType || Nullable.GetUnderlyingType(p) != null : p.IsInstanceOfType(value))
					return one;
			}
			MethodInfo none = FindMethod(type, name, 0);
			if (none != null)
				return none;
			return one;
		}

		static void CallLifecycle(MonoBehaviour m, string name, bool mayBeCoroutine)
		{
			MethodInfo mi = FindMethod(m.GetType(), name, 0);
			if (mi == null)
				return;
			MonoBehaviour outer = running;
			running = m;
			object r = Call(m, mi, null);
			running = outer;
			if (mayBeCoroutine && r is IEnumerator && !m.destroyed)
				StartCoroutine(m, (IEnumerator)r, null);
		}

		// Exceptions are logged and the frame goes on, as in the engine.
		internal static object Call(MonoBehaviour target, MethodInfo mi, object[] args)
		{
			try
			{
				return mi.Invoke(target, args);
			}
			catch (TargetInvocationException e)
			{
				Debug.LogException(e.InnerException ?? e);
			}
			catch (ArgumentException e)
			{
				Debug.LogException(e);
			}
			return null;
		}

		// ---- coroutines ----

		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine, string methodName)
		{
			if (routine == null)
			{
				Debug.LogError("StartCoroutine: routine is null");
				return null;
			}
			if (owner.go is null || (owner.go.inScene && !owner.go.activeInHierarchy) || owner.destroyed)
			{
				Debug.LogError("Coroutine couldn't be started because the the game object '" + owner.name + "' is inactive!");
				return null;
			}
			Coroutine c = new Coroutine();
			c.owner = owner;
			c.routine = routine;
			c.methodName = methodName;
			coroutines.Add(c);
			Advance(c);
			return c;
		}

		static void Advance(Coroutine c)
		{
			bool more;
			try
			{
				more = c.routine.MoveNext();
			}
			catch (Exception e)
			{
				Debug.LogException(e);
				more = false;
			}
			if (c.done)
				return;
			if (!more)
			{
				Finish(c);
				return;
			}
			object y = c.routine.Current;
			c.wait = y;
			c.frame = Time.frameCount;
			if (y is WaitForSeconds)
				c.resumeAt = Time.time + ((WaitForSeconds)y).seconds;
			else if (y is IEnumerator)
			{
				Coroutine child = StartCoroutine(c.owner, (IEnumerator)y, null);
				c.child = child;
				c.wait = child;
			}
		}

		static void Finish(Coroutine c)
		{
			c.done = true;
			coroutines.Remove(c);
		}

		static bool Ready(Coroutine c)
		{
			object y = c.wait;
			if (y is WaitForSeconds)
				return Time.time >= c.resumeAt;
			if (y is Coroutine)
				return ((Coroutine)y).done;
			if (y is AsyncOperation)
				return ((AsyncOperation)y).isDone;
			if (y is CustomYieldInstruction)
				return !((CustomYieldInstruction)y).keepWaiting;
			return Time.frameCount > c.frame;
		}

		static void RunCoroutines()
		{
			foreach (Coroutine c in coroutines.ToArray())
			{
				if (c.done)
					continue;
				MonoBehaviour o = c.owner;
				if (o.destroyed || o.go is null || o.go.destroyed)
				{
					Finish(c);
					continue;
				}
				if (Ready(c))
					Advance(c);
			}
		}

		internal static void StopCoroutines(MonoBehaviour owner, Predicate<Coroutine> which)
		{
			foreach (Coroutine c in coroutines.ToArray())
				if (ReferenceEquals(c.owner, owner) && !c.done && which(c))
				{
					Finish(c);
					for (Coroutine ch = c.child; ch is object && !ch.done; ch = ch.child)
						Finish(ch);
				}
		}

		// ---- Invoke ----

		sealed class InvokeEntry
		{
			public MonoBehaviour owner;
			public string name;
			public float at;
			public float rate;
		}

		internal static void AddInvoke(MonoBehaviour owner, string name, float time, float rate)
		{
			invokes.Add(new InvokeEntry { owner = owner, name = name, at = Time.time + Math.Max(0f, time), rate = rate });
		}

		internal static void CancelInvoke(MonoBehaviour owner, string name)
		{
			invokes.RemoveAll(e => ReferenceEquals(e.owner, owner) && (name == null || e.name == name));
		}

		internal static bool IsInvoking(MonoBehaviour owner, string name)
		{
			return invokes.Exists(e => ReferenceEquals(e.owner, owner) && (name == null || e.name == name));
		}

		static void RunInvokes()
		{
			float now = Time.time;
			foreach (InvokeEntry e in invokes.ToArray())
			{
				if (e.at > now || !invokes.Contains(e))
					continue;
				if (e.owner.destroyed)
				{
					invokes.Remove(e);
					continue;
				}
				if (e.rate > 0f)
					e.at += e.rate;
				else
					invokes.Remove(e);
				MethodInfo mi = FindMethod(e.owner.GetType(), e.name, 0);
				if (mi == null)
				{
					Debug.LogError("Trying to Invoke method: " + e.owner.GetType().Name + "." + e.name + " couldn't be called.");
					continue;
				}
				Call(e.owner, mi, null);
			}
		}
	}

	// Finds component types by name in every loaded assembly (the Game assembly, NGUI, ...).
	internal static class TypeFinder
	{
		static readonly Dictionary<string, Type> cache = new Dictionary<string, Type>();

		internal static Type Find(string name, Type baseType)
		{
			Type t;
			if (cache.TryGetValue(name, out t) && baseType.IsAssignableFrom(t))
				return t;
			t = Search(name, baseType);
			if (t == null)
			{
				foreach (string a in new[] { "Game", "NGUI" })
				{
					try
					{
						Assembly.Load(a);
					}
					catch (Exception)
					{
					}
				}
				t = Search(name, baseType);
			}
			if (t != null)
				cache[name] = t;
			return t;
		}

		static Type Search(string name, Type baseType)
		{
			foreach (Assembly a in AppDomain.CurrentDomain.GetAssemblies())
			{
				Type t = a.GetType(name, false);
				if (t != null && baseType.IsAssignableFrom(t))
					return t;
			}
			foreach (Assembly a in AppDomain.CurrentDomain.GetAssemblies())
			{
				if (a.IsDynamic)
					continue;
				Type[] types;
				try
				{
					types = a.GetTypes();
				}
				catch (ReflectionTypeLoadException e)
				{
					types = Array.FindAll(e.Types, x => x != null);
				}
				foreach (Type t in types)
					if (t.Name == name && baseType.IsAssignableFrom(t))
						return t;
			}
			return null;
		}
	}
}

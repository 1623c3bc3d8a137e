// Stand-in for the Unity engine's player loop: the host's part that Unity would do. The example
// and the tests build a scene through Load, then call Frame (or Run) to step it: Awake, Start,
// FixedUpdate at a fixed 0.02 s step with the physics step, Update, coroutines, Invoke, LateUpdate,
// OnGUI, then the destroys that fell due. SendMessage and the event calls find methods by name.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;

namespace UnityEngine {
	public static class Host {
		public const float fixedDeltaTime = 0.02f;
		// Scene builders by name, for Application.LoadLevel.
		public static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
		static readonly List<GameObject> objects = new List<GameObject>();
		static readonly List<Coroutine> coroutines = new List<Coroutine>();
		static readonly List<Invocation> invokes = new List<Invocation>();
		static readonly Dictionary<Object, float> destroyAt = new Dictionary<Object, float>();
		static readonly Dictionary<Tuple<Type, string>, MethodInfo> methods = new Dictionary<Tuple<Type, string>, MethodInfo>();
		static bool loading;
		static float clock, fixedClock;
		static string levelToLoad;

		class Invocation {
			public MonoBehaviour owner;
			public string method;
			public float at, rate;
		}

		internal static void Register(GameObject g) { objects.Add(g); }
		internal static IEnumerable<GameObject> Objects() { return objects.Where(g => !g.destroyed && !g.prefab); }

		// Forgets every object, the clock and the input: a fresh process, but for PlayerPrefs.
		public static void Reset() {
			objects.Clear(); coroutines.Clear(); invokes.Clear(); destroyAt.Clear();
			clock = fixedClock = 0; levelToLoad = null;
			Time.time = Time.deltaTime = Time.realtimeSinceStartup = Time.levelLoadTime = 0;
			Time.timeScale = 1;
			Time.maximumDeltaTime = 0.3333333f;
			Random.generator = new System.Random(1);
			Input.Reset(); Physics.Reset(); GUI.Reset();
			Application.platform = RuntimePlatform.WindowsEditor;
			Debug.logs.Clear();
		}

		// Loads a scene as Unity loads a level: the objects of the last one go (but for those kept
		// by DontDestroyOnLoad), build makes the new ones in scene order and sets what the
		// Inspector would set, then every active object wakes in that order.
		public static void Load(Action build) {
			foreach(GameObject g in objects.Where(g => !g.keep && (g.transform.parent == null || !g.transform.parent.gameObject.keep)).ToList()) Remove(g);
			Time.levelLoadTime = Time.time;
			loading = true;
			try { build(); } finally { loading = false; }
			foreach(GameObject g in objects.ToList()) Wake(g, false);
		}

		// Marks an object made by build as a prefab: out of the scene, only a source for Instantiate.
		public static void Prefab(GameObject g) {
			g.prefab = true;
			foreach(Transform child in g.transform) Prefab(child.gameObject);
		}

		internal static void LoadLevel(string name) { levelToLoad = name; }

		internal static void Activate(GameObject g) { if(!loading) Wake(g, true); }

		static void Wake(GameObject g, bool withChildren) {
			if(g.prefab || !g.activeInHierarchy) return;
			foreach(Component c in g.components.ToList())
				if(!c.awoken && !c.destroyed) { c.awoken = true; Call(c, "Awake"); }
			if(withChildren) foreach(Transform child in g.transform) Wake(child.gameObject, true);
		}

		static bool Live(Component c) {
			return !c.destroyed && c.gameObject.activeInHierarchy && !c.gameObject.prefab && (!(c is Behaviour) || ((Behaviour)c).enabled);
		}

		static List<MonoBehaviour> Behaviours() {
			return Objects().Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<MonoBehaviour>()).ToList();
		}

		static void StartPending() {
			foreach(MonoBehaviour b in Behaviours())
				if(!b.started && b.awoken && Live(b)) { b.started = true; Call(b, "Start"); }
		}

		static void Broadcast(string method) {
			foreach(MonoBehaviour b in Behaviours())
				if(b.started && Live(b)) Call(b, method);
		}

		// One frame of dt seconds of real time.
		public static void Frame(float dt = 1 / 60f) {
			foreach(GameObject g in objects.ToList()) Wake(g, false);
			StartPending();
			Time.realtimeSinceStartup += dt;
			float delta = Math.Min(dt, Time.maximumDeltaTime) * Time.timeScale;
			while(fixedClock + fixedDeltaTime <= clock + delta + 1e-5f) {
				fixedClock += fixedDeltaTime;
				Time.time = fixedClock;
				Time.deltaTime = fixedDeltaTime;
				Broadcast("FixedUpdate");
				Physics.Step(fixedDeltaTime);
				StartPending();
			}
			clock += delta;
			Time.time = clock;
			Time.deltaTime = delta;
			Broadcast("Update");
			RunCoroutines();
			RunInvokes();
			Broadcast("LateUpdate");
			GUI.BeginFrame();
			Broadcast("OnGUI");
			RunDestroys();
			Input.EndFrame();
			if(levelToLoad != null) {
				string name = levelToLoad;
				levelToLoad = null;
				Action build;
				if(scenes.TryGetValue(name, out build)) Load(build);
				else Debug.LogError("Level '" + name + "' couldn't be loaded");
			}
		}

		// Runs frames of 1/60 s for the given seconds of real time.
		public static void Run(float seconds) {
			for(float t = 0; t < seconds - 1e-4f; t += 1 / 60f) Frame();
		}

		// What the editor does on a repaint: OnDrawGizmos on every active script.
		public static void DrawGizmos() {
			Gizmos.drawn.Clear();
			foreach(MonoBehaviour b in Behaviours()) Call(b, "OnDrawGizmos");
		}

		static MethodInfo Find(Type type, string name) {
			Tuple<Type, string> key = Tuple.Create(type, name);
			MethodInfo m;
			if(methods.TryGetValue(key, out m)) return m;
			for(Type t = type; t != null && m == null && t != typeof(MonoBehaviour); t = t.BaseType)
				m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
					.FirstOrDefault(x => x.Name == name && x.GetParameters().Length <= 1);
			return methods[key] = m;
		}

		static bool Call(Component c, string name, object arg = null) {
			MethodInfo m = Find(c.GetType(), name);
			if(m == null) return false;
			object result;
			try {
				result = m.Invoke(c, m.GetParameters().Length == 1 ? new[] { arg } : null);
			} catch(TargetInvocationException e) {
				ExceptionDispatchInfo.Capture(e.InnerException).Throw();
				throw;
			}
			IEnumerator routine = result as IEnumerator;
			if(routine != null) StartCoroutine((MonoBehaviour)c, routine);
			return true;
		}

		// SendMessage and the physics messages: every script on the object that has the method.
		internal static bool Send(GameObject g, string name, object arg) {
			bool found = false;
			foreach(MonoBehaviour b in g.components.OfType<MonoBehaviour>().ToList())
				if(!b.destroyed && Call(b, name, arg)) found = true;
			return found;
		}

		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine) {
			Coroutine c = new Coroutine { owner = owner };
			c.stack.Push(routine);
			if(Advance(c)) coroutines.Add(c);
			return c;
		}

		// Runs the coroutine to its next yield; false once it has ended.
		static bool Advance(Coroutine c) {
			while(c.stack.Count > 0) {
				IEnumerator top = c.stack.Peek();
				if(!top.MoveNext()) { c.stack.Pop(); continue; }
				object y = top.Current;
				if(y is IEnumerator) { c.stack.Push((IEnumerator)y); continue; }
				WaitForSeconds wait = y as WaitForSeconds;
				c.resumeAt = wait != null ? Time.time + wait.seconds : Time.time + 1e-6f;
				return true;
			}
			return false;
		}

		static void RunCoroutines() {
			foreach(Coroutine c in coroutines.ToList()) {
				if(c.owner.destroyed || !c.owner.gameObject.activeInHierarchy) { coroutines.Remove(c); continue; }
				if(Time.time >= c.resumeAt && !Advance(c)) coroutines.Remove(c);
			}
		}

		internal static void Invoke(MonoBehaviour owner, string method, float time, float rate) {
			invokes.Add(new Invocation { owner = owner, method = method, at = Time.time + time, rate = rate });
		}
		internal static void CancelInvoke(MonoBehaviour owner, string method) {
			invokes.RemoveAll(i => i.owner == owner && (method == null || i.method == method));
		}
		static void RunInvokes() {
			foreach(Invocation i in invokes.ToList()) {
				if(!invokes.Contains(i)) continue;
				if(i.owner.destroyed) { invokes.Remove(i); continue; }
				if(!i.owner.gameObject.activeInHierarchy || Time.time < i.at) continue;
				if(i.rate > 0) i.at += i.rate; else invokes.Remove(i);
				Call(i.owner, i.method);
			}
		}

		internal static void ScheduleDestroy(Object obj, float t) {
			float at = Time.time + t, old;
			if(!destroyAt.TryGetValue(obj, out old) || at < old) destroyAt[obj] = at;
		}
		static void RunDestroys() {
			foreach(KeyValuePair<Object, float> p in destroyAt.Where(p => p.Value <= Time.time + 1e-5f).ToList()) {
				destroyAt.Remove(p.Key);
				GameObject g = p.Key as GameObject;
				if(g != null) Remove(g);
				else { p.Key.destroyed = true; ((Component)p.Key).gameObject.components.Remove((Component)p.Key); }
			}
		}
		static void Remove(GameObject g) {
			foreach(Transform child in g.transform) Remove(child.gameObject);
			g.destroyed = true;
			foreach(Component c in g.components) c.destroyed = true;
			objects.Remove(g);
		}

		// Copies an object with its components and children; references inside the copied tree
		// point at the copies, as Instantiate does in Unity.
		internal static GameObject Clone(GameObject source) {
			Dictionary<object, object> map = new Dictionary<object, object>();
			GameObject root = CloneTree(source, null, map);
			foreach(object copy in map.Values.OfType<Component>().Where(c => !(c is Transform)))
				for(Type t = copy.GetType(); t != null; t = t.BaseType)
					foreach(FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)) {
						object v = f.GetValue(copy), to;
						if(v != null && !(v is ValueType) && map.TryGetValue(v, out to) && f.Name != "<gameObject>k__BackingField") f.SetValue(copy, to);
					}
			return root;
		}
		static GameObject CloneTree(GameObject source, Transform parent, Dictionary<object, object> map) {
			GameObject g = new GameObject(source.name + (parent == null ? "(Clone)" : "")) { tag = source.tag, layer = source.layer, active = source.active };
			map[source] = g;
			map[source.transform] = g.transform;
			g.transform.SetParent(parent);
			g.transform.localPosition = source.transform.localPosition;
			g.transform.localRotation = source.transform.localRotation;
			g.transform.localScale = source.transform.localScale;
			foreach(Component c in source.components.Where(c => !(c is Transform))) {
				Component copy = c.Copy();
				copy.gameObject = g;
				g.components.Add(copy);
				map[c] = copy;
			}
			foreach(Transform child in source.transform) CloneTree(child.gameObject, g.transform, map);
			return g;
		}
	}
}

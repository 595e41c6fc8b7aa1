// Stand-in for the Unity engine: the headless player loop. It calls Awake, OnEnable, Start,
// FixedUpdate, Update and OnDisable as Unity does, runs coroutines in game time, sends messages by
// name, copies and destroys objects, loads scenes through a builder that the host program sets,
// and reports trigger contacts between 2D colliders. No renderer and no physics engine.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine.Headless
{
	public static class Engine
	{
		static readonly List<GameObject> objects = new List<GameObject>();
		static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
		static readonly List<Component> loadQueue = new List<Component>();
		static readonly List<KeyValuePair<Object, float>> destroyQueue = new List<KeyValuePair<Object, float>>();
		static readonly HashSet<long> contacts = new HashSet<long>();
		static readonly Dictionary<Object, long> ids = new Dictionary<Object, long>();
		static readonly Dictionary<(Type, string), MethodInfo[]> methodCache = new Dictionary<(Type, string), MethodInfo[]>();
		static readonly Dictionary<Type, List<Component>> byType = new Dictionary<Type, List<Component>>();
		static readonly List<Action> later = new List<Action>();
		static bool loading;
		static string pendingLevel;
		static float fixedAccumulator;
		static long nextId;

		/// <summary>Builds the named scene's objects; set by the host program (the start program).</summary>
		public static Action<string> SceneBuilder;
		/// <summary>Exceptions thrown by the scripts and errors they logged, in order.</summary>
		public static readonly List<string> Errors = new List<string>();
		public static bool QuitRequested;
		public static string LoadedLevel { get; private set; }
		/// <summary>How many scenes have been loaded so far, so a host can tell that a new one came.</summary>
		public static int LevelsLoaded { get; private set; }

		/// <summary>Forgets every object and all engine state, as if the player were started anew.</summary>
		public static void Reset()
		{
			foreach (var go in objects.ToArray()) if (go.transform.parent == null) DestroyNow(go);
			objects.Clear(); behaviours.Clear(); loadQueue.Clear(); destroyQueue.Clear(); byType.Clear();
			contacts.Clear(); ids.Clear(); Errors.Clear(); later.Clear();
			pendingLevel = null; LoadedLevel = null; loading = false; fixedAccumulator = 0f; QuitRequested = false;
			Time.ResetClock();
			Input.ResetState();
			PlayerPrefs.Reload();
			Application.targetFrameRate = -1;
		}

		/// <summary>Loads a scene at once (the first one, or a reload asked for by the host).</summary>
		public static void LoadLevel(string name)
		{
			pendingLevel = null;
			foreach (var go in objects.ToArray())
				if (!go.keepOnLoad && go.transform.parent == null) DestroyNow(go);
			contacts.Clear();
			LoadedLevel = name;
			LevelsLoaded++;
			loading = true;
			try { if (SceneBuilder != null) SceneBuilder(name); }
			finally { loading = false; }
			var queued = loadQueue.ToArray();
			loadQueue.Clear();
			foreach (var c in queued)
				if (c is MonoBehaviour mb && !mb.destroyed && mb.gameObject.activeInHierarchy) Activate(mb);
		}

		internal static void RequestLevel(string name) { pendingLevel = name; }

		/// <summary>Runs an answer of an outside service at the start of the next frame, as a callback.</summary>
		public static void Later(Action answer) { later.Add(answer); }

		/// <summary>Marks an object as a prefab: kept outside the scene, it gets no callbacks.</summary>
		public static GameObject AsPrefab(GameObject go)
		{
			go.isPrefab = true;
			objects.Remove(go);
			foreach (var c in go.components)
			{
				loadQueue.Remove(c);
				Unindex(c);
				if (c is MonoBehaviour mb) behaviours.Remove(mb);
			}
			foreach (Transform child in go.transform) AsPrefab(child.gameObject);
			return go;
		}

		public static IEnumerable<GameObject> SceneObjects() { return objects.ToArray(); }

		public static IEnumerable<T> FindAll<T>()
		{
			foreach (var pair in new List<KeyValuePair<Type, List<Component>>>(byType))
				if (typeof(T).IsAssignableFrom(pair.Key))
					foreach (var c in pair.Value.ToArray())
						if (!c.destroyed && c.gameObject.activeInHierarchy && c is T t) yield return t;
		}

		// ---- frames ----

		public static float FrameTime { get { return Application.targetFrameRate > 0 ? 1f / Application.targetFrameRate : 1f / 30f; } }

		public static void Frame()
		{
			float dt = FrameTime;
			Time.BeginFrame(dt);
			foreach (var mb in behaviours.ToArray()) TryStart(mb);
			var answers = later.ToArray();
			later.Clear();
			foreach (var a in answers)
			{
				try { a(); }
				catch (Exception e) { Debug.LogException(e); }
			}
			fixedAccumulator += Time.deltaTime;
			while (fixedAccumulator >= Time.fixedDeltaTime && Time.timeScale > 0f)
			{
				fixedAccumulator -= Time.fixedDeltaTime;
				FixedStep();
			}
			Time.SetDelta(dt * Time.timeScale);
			Call("Update");
			RunCoroutines();
			Call("LateUpdate");
			ProcessDestroyQueue();
			Input.EndFrame();
			if (pendingLevel != null) LoadLevel(pendingLevel);
		}

		/// <summary>Runs frames for the given span of game time.</summary>
		public static void Run(float seconds)
		{
			int frames = Math.Max(1, (int)Math.Round(seconds / FrameTime));
			for (int i = 0; i < frames && !QuitRequested; i++) Frame();
		}

		static void TryStart(MonoBehaviour mb)
		{
			if (mb.started || !mb.awoken || mb.destroyed || !mb.enabled || !mb.gameObject.activeInHierarchy) return;
			mb.started = true;
			object result = Invoke(mb, "Start", null, false);
			if (result is IEnumerator routine) StartCoroutine(mb, routine);
		}

		static void Call(string method)
		{
			foreach (var mb in behaviours.ToArray())
			{
				if (!mb.started || mb.destroyed || !mb.enabled || !mb.gameObject.activeInHierarchy) continue;
				if (Find(mb.GetType(), method, null, false) != null) Invoke(mb, method, null, false);
			}
		}

		static void FixedStep()
		{
			Time.SetDelta(Time.fixedDeltaTime);
			Call("FixedUpdate");
			foreach (var body in FindAll<Rigidbody2D>()) body.Step(Time.fixedDeltaTime);
			DetectContacts();
		}

		static void DetectContacts()
		{
			var colliders = new List<Collider2D>();
			foreach (var c in FindAll<Collider2D>()) if (c.enabled) colliders.Add(c);
			var now = new HashSet<long>();
			for (int i = 0; i < colliders.Count; i++)
				for (int j = i + 1; j < colliders.Count; j++)
				{
					Collider2D a = colliders[i], b = colliders[j];
					// Pairs where neither collider is a trigger are skipped, so OnCollisionEnter2D
					// is never sent, unlike Unity, which reports solid contacts as collisions.
					if (a.gameObject == b.gameObject || (!a.isTrigger && !b.isTrigger)) continue;
					if (a.attachedRigidbody == null && b.attachedRigidbody == null) continue;
					if (!a.Overlaps(b)) continue;
					long key = Id(a) * 1000003L + Id(b);
					now.Add(key);
					if (contacts.Contains(key)) continue;
					// Only OnTriggerEnter2D is sent. Unity also sends OnTriggerStay2D while a pair
					// keeps overlapping and OnTriggerExit2D when it parts, and this loop sends
					// neither.
					Send(a.gameObject, "OnTriggerEnter2D", b, true, SendMessageOptions.DontRequireReceiver);
					if (!b.destroyed && !a.destroyed && b.gameObject.activeInHierarchy)
						Send(b.gameObject, "OnTriggerEnter2D", a, true, SendMessageOptions.DontRequireReceiver);
				}
			contacts.Clear();
			contacts.UnionWith(now);
		}

		static long Id(Object o)
		{
			if (!ids.TryGetValue(o, out long id)) { id = ++nextId; ids[o] = id; }
			return id;
		}

		// ---- objects ----

		internal static void Register(GameObject go) { objects.Add(go); }

		internal static void ComponentAdded(Component c)
		{
			if (c.gameObject.isPrefab) return;
			if (!byType.TryGetValue(c.GetType(), out var list)) byType[c.GetType()] = list = new List<Component>();
			list.Add(c);
			if (c is MonoBehaviour mb) behaviours.Add(mb);
			if (loading) { loadQueue.Add(c); return; }
			if (c is MonoBehaviour m && c.gameObject.activeInHierarchy) Activate(m);
		}

		static void Activate(MonoBehaviour mb)
		{
			if (mb.destroyed || mb.gameObject.isPrefab) return;
			if (!mb.awoken)
			{
				mb.awoken = true;
				Invoke(mb, "Awake", null, false);
			}
			if (mb.enabled && !mb.onEnabled && !mb.destroyed && mb.gameObject.activeInHierarchy)
			{
				mb.onEnabled = true;
				Invoke(mb, "OnEnable", null, false);
			}
		}

		static void Deactivate(MonoBehaviour mb)
		{
			if (!mb.onEnabled) return;
			mb.onEnabled = false;
			Invoke(mb, "OnDisable", null, false);
		}

		internal static void ActiveChanged(GameObject go, bool wasActive)
		{
			if (go.isPrefab || loading) return;
			bool now = go.activeInHierarchy;
			if (now == wasActive) return;
			foreach (var g in Subtree(go))
				foreach (var c in g.components.ToArray())
				{
					if (!(c is MonoBehaviour mb)) continue;
					if (now) { if (g.activeInHierarchy) Activate(mb); }
					else { Deactivate(mb); foreach (var co in mb.coroutines.ToArray()) co.Stop(); }
				}
		}

		internal static void EnabledChanged(Behaviour b)
		{
			if (!(b is MonoBehaviour mb) || !mb.awoken || loading) return;
			if (mb.enabled) Activate(mb); else Deactivate(mb);
		}

		static List<GameObject> Subtree(GameObject root)
		{
			var list = new List<GameObject> { root };
			for (int i = 0; i < list.Count; i++)
				foreach (var child in list[i].transform.children.ToArray()) list.Add(child.gameObject);
			return list;
		}

		internal static void KeepOnLoad(Object target)
		{
			GameObject go = target is Component c ? c.gameObject : target as GameObject;
			if (go != null) go.transform.root.gameObject.keepOnLoad = true;
		}

		internal static Object Clone(Object original, Vector3? position, Quaternion? rotation, Transform parent)
		{
			if (!original) throw new ArgumentException("The Object you want to instantiate is null.");
			GameObject source = original is Component oc ? oc.gameObject : original as GameObject;
			// Unity can also instantiate other objects, such as ScriptableObjects, but this throws
			// for anything that is neither a GameObject nor a component.
			if (source == null) throw new ArgumentException("Only game objects and components can be instantiated here.");
			var map = new Dictionary<Object, Object>();
			bool wasLoading = loading;
			loading = true;
			GameObject copy;
			try { copy = CloneTree(source, map, true); }
			finally { loading = wasLoading; }
			if (parent != null) copy.transform.SetParent(parent, false);
			if (position.HasValue) copy.transform.position = position.Value;
			if (rotation.HasValue) copy.transform.rotation = rotation.Value;
			foreach (var pair in map)
				if (pair.Value is Component comp) Remap(comp, map);
			if (!loading)
			{
				foreach (var pair in map)
				{
					if (pair.Value is Component comp) loadQueue.Remove(comp);
				}
				foreach (var g in Subtree(copy))
					foreach (var c in g.components.ToArray())
						if (c is MonoBehaviour mb && g.activeInHierarchy) Activate(mb);
			}
			return map[original];
		}

		static GameObject CloneTree(GameObject source, Dictionary<Object, Object> map, bool root)
		{
			var copy = new GameObject(root ? source.name + "(Clone)" : source.name);
			copy.tag = source.tag;
			copy.layer = source.layer;
			copy.activeSelfValue = source.activeSelfValue;
			map[source] = copy;
			map[source.transform] = copy.transform;
			copy.transform.localPosition = source.transform.localPosition;
			copy.transform.localRotation = source.transform.localRotation;
			copy.transform.localScale = source.transform.localScale;
			foreach (var c in source.components)
			{
				if (c is Transform || c.destroyed) continue;
				Component cc = c.CloneRaw();
				cc.gameObject = copy;
				if (cc is MonoBehaviour mb)
				{
					mb.awoken = mb.onEnabled = mb.started = false;
					mb.coroutines = new List<Coroutine>();
				}
				copy.components.Add(cc);
				map[c] = cc;
				ComponentAdded(cc);
			}
			foreach (var child in source.transform.children.ToArray())
			{
				var cg = CloneTree(child.gameObject, map, false);
				cg.transform.SetParent(copy.transform, false);
			}
			return copy;
		}

		static void Remap(Component c, Dictionary<Object, Object> map)
		{
			for (Type t = c.GetType(); t != null && t != typeof(Component); t = t.BaseType)
				foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					if (f.IsInitOnly) continue;
					object v = f.GetValue(c);
					if (v is Object o && map.TryGetValue(o, out Object mapped)) f.SetValue(c, mapped);
					else if (v is Array arr && typeof(Object).IsAssignableFrom(f.FieldType.GetElementType()))
					{
						var copy = (Array)arr.Clone();
						for (int i = 0; i < copy.Length; i++)
							if (copy.GetValue(i) is Object e && map.TryGetValue(e, out Object me)) copy.SetValue(me, i);
						f.SetValue(c, copy);
					}
				}
		}

		internal static void Destroy(Object obj, float delay)
		{
			if (!obj) return;
			destroyQueue.Add(new KeyValuePair<Object, float>(obj, Time.time + delay));
		}

		static void ProcessDestroyQueue()
		{
			var due = new List<Object>();
			for (int i = destroyQueue.Count - 1; i >= 0; i--)
				if (destroyQueue[i].Value <= Time.time + 1e-5f) { due.Insert(0, destroyQueue[i].Key); destroyQueue.RemoveAt(i); }
			foreach (var o in due) DestroyNow(o);
		}

		static void DestroyNow(Object obj)
		{
			if (!obj) return;
			if (obj is GameObject go)
			{
				foreach (var g in Subtree(go))
					foreach (var c in g.components.ToArray())
						if (c is MonoBehaviour mb)
						{
							Deactivate(mb);
							if (mb.awoken) Invoke(mb, "OnDestroy", null, false);
						}
				if (go.transform.parent != null) go.transform.parent.children.Remove(go.transform);
				MarkDestroyed(go);
			}
			else if (obj is Component comp && !(comp is Transform))
			{
				// A destroyed script component gets OnDisable but not OnDestroy here, unlike
				// Unity, which calls OnDestroy when the component itself is destroyed.
				if (comp is MonoBehaviour mb) { Deactivate(mb); behaviours.Remove(mb); }
				Unindex(comp);
				comp.gameObject.components.Remove(comp);
				comp.destroyed = true;
			}
			else obj.destroyed = true;
		}

		static void MarkDestroyed(GameObject go)
		{
			foreach (var g in Subtree(go))
			{
				g.destroyed = true;
				objects.Remove(g);
				foreach (var c in g.components)
				{
					c.destroyed = true;
					Unindex(c);
					if (c is MonoBehaviour mb) { behaviours.Remove(mb); foreach (var co in mb.coroutines.ToArray()) co.Stop(); }
				}
			}
		}

		// ---- messages ----

		internal static void Send(GameObject go, string method, object value, bool hasValue, SendMessageOptions options)
		{
			bool received = false;
			if (go && go.activeInHierarchy)
				foreach (var c in go.components.ToArray())
				{
					if (!(c is MonoBehaviour mb) || c.destroyed) continue;
					if (Find(mb.GetType(), method, value, hasValue) == null) continue;
					received = true;
					Invoke(mb, method, value, hasValue);
				}
			if (!received && options == SendMessageOptions.RequireReceiver)
				Debug.LogError("SendMessage " + method + " has no receiver! (" + (go ? go.name : "null") + ")");
		}

		static void Unindex(Component c)
		{
			if (byType.TryGetValue(c.GetType(), out var list)) list.Remove(c);
		}

		static MethodInfo Find(Type type, string name, object value, bool hasValue)
		{
			var key = (type, name);
			if (!methodCache.TryGetValue(key, out MethodInfo[] candidates))
			{
				var list = new List<MethodInfo>();
				for (Type t = type; t != null && t != typeof(MonoBehaviour); t = t.BaseType)
					foreach (var m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
						if (m.Name == name && m.GetParameters().Length <= 1 && !m.IsGenericMethodDefinition) list.Add(m);
				candidates = list.ToArray();
				methodCache[key] = candidates;
			}
			MethodInfo none = null;
			foreach (var m in candidates)
			{
				var ps = m.GetParameters();
				if (ps.Length == 0) { if (none == null) none = m; continue; }
				if (!hasValue) continue;
				Type p = ps[0].ParameterType;
				if (value == null ? !p.IsValueType : p.IsInstanceOfType(value) || (p.IsPrimitive && value is IConvertible && value.GetType().IsPrimitive))
					return m;
			}
			return none;
		}

		static object Invoke(MonoBehaviour mb, string method, object value, bool hasValue)
		{
			MethodInfo m = Find(mb.GetType(), method, value, hasValue);
			if (m == null) return null;
			object[] args = new object[0];
			if (m.GetParameters().Length == 1)
			{
				Type p = m.GetParameters()[0].ParameterType;
				args = new[] { value != null && !p.IsInstanceOfType(value) ? Convert.ChangeType(value, p) : value };
			}
			try { return m.Invoke(mb, args); }
			catch (TargetInvocationException e) { Debug.LogException(e.InnerException ?? e); return null; }
		}

		// ---- coroutines ----

		internal static Coroutine StartCoroutine(MonoBehaviour owner, string methodName, object value, bool hasValue)
		{
			object result = Invoke(owner, methodName, value, hasValue);
			var routine = result as IEnumerator;
			if (routine == null) return null;
			var co = StartCoroutine(owner, routine);
			co.methodName = methodName;
			return co;
		}

		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
		{
			var co = new Coroutine { owner = owner };
			if (routine == null) { co.done = true; return co; }
			co.stack.Push(routine);
			owner.coroutines.Add(co);
			Step(co);
			return co;
		}

		internal static IEnumerator InvokeLater(MonoBehaviour owner, string method, float time)
		{
			yield return new WaitForSeconds(time);
			Invoke(owner, method, null, false);
		}

		static void RunCoroutines()
		{
			foreach (var mb in behaviours.ToArray())
				foreach (var co in mb.coroutines.ToArray())
				{
					if (co.done || mb.destroyed || co.frame == Time.frameCount) continue;
					if (co.waitingFor != null && !co.waitingFor.done) continue;
					if (Time.time + 1e-5f < co.resumeAt) continue;
					Step(co);
				}
		}

		static void Step(Coroutine co)
		{
			co.waitingFor = null;
			co.resumeAt = 0f;
			co.frame = Time.frameCount;
			while (co.stack.Count > 0 && !co.done)
			{
				IEnumerator top = co.stack.Peek();
				bool more;
				try { more = top.MoveNext(); }
				catch (Exception e) { Debug.LogException(e); co.Stop(); return; }
				if (!more) { co.stack.Pop(); continue; }
				object y = top.Current;
				if (y is WaitForSeconds w) { co.resumeAt = Time.time + w.seconds; return; }
				if (y is Coroutine other) { co.waitingFor = other; return; }
				if (y is IEnumerator nested) { co.stack.Push(nested); continue; }
				// Any other yielded value, including null, WaitForEndOfFrame and
				// WaitForFixedUpdate, resumes after the next frame's Update. Unity resumes
				// WaitForEndOfFrame at the end of the frame and WaitForFixedUpdate after the next
				// FixedUpdate.
				return;
			}
			co.Stop();
		}
	}
}

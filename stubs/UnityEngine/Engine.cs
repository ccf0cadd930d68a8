// The engine's own part of the stand-in: what Unity does around the scripts, driven by the host
// (example/, tests/). A frame: Start for new scripts, FixedUpdate and the physics step, mouse
// messages, Update, coroutines, pending Destroy, then a requested LoadLevel.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		static readonly List<GameObject> objects = new List<GameObject>();
		static readonly Dictionary<string, Object> assets = new Dictionary<string, Object>();
		static readonly List<Component> pendingAwake = new List<Component>();
		static readonly List<Object> pendingDestroy = new List<Object>();
		static readonly List<Routine> routines = new List<Routine>();
		static readonly Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();
		static int building;
		static string levelToLoad;
		static GameObject hovered;

		// Builders of the scenes, by level name: LoadLevel runs the one it names.
		public static readonly Dictionary<string, Action> Scenes = new Dictionary<string, Action>();

		// Input for the next frames: mouse button 0, mouse position in pixels, keys held, touches,
		// and the object under the pointer (it gets OnMouseEnter/Over/Exit while its collider is on,
		// and each frame puts the mouse position at its point, as the main camera shows it).
		public static bool MouseDown;
		public static Vector3 MousePosition;
		public static readonly HashSet<KeyCode> Keys = new HashSet<KeyCode>();
		public static readonly List<Touch> Touches = new List<Touch>();
		public static GameObject MouseOver;
		internal static readonly HashSet<KeyCode> KeysBefore = new HashSet<KeyCode>();
		static bool mouseBefore, mouseNow;

		// Exceptions thrown by scripts: logged and kept, the frame goes on (as in Unity).
		public static readonly List<Exception> Errors = new List<Exception>();

		// Back to an empty engine: no objects, prefabs, scenes, saves, input or time.
		public static void Reset()
		{
			// Objects from before compare equal to null, so no singleton keeps a stale instance.
			foreach (GameObject go in objects) { go.destroyed = true; foreach (Component c in go.components) c.destroyed = true; }
			objects.Clear(); assets.Clear(); pendingAwake.Clear(); pendingDestroy.Clear(); routines.Clear();
			Scenes.Clear(); Errors.Clear(); Keys.Clear(); KeysBefore.Clear(); Touches.Clear();
			PlayerPrefs.DeleteAll();
			Application.openedURLs.Clear();
			Application.quitRequested = false;
			Application.loadedLevelName = "";
			Application.platform = RuntimePlatform.Android;
			Time.timeScale = 1f; Time.time = 0; Time.deltaTime = 0;
			MouseDown = mouseBefore = mouseNow = false;
			MouseOver = hovered = null;
			MousePosition = new Vector3(Screen.width / 2f, Screen.height / 2f, 0);
			levelToLoad = null;
			building = 0;
		}

		// Builds objects as a scene holds them: Awake and OnEnable run once the whole build is done.
		public static void Build(Action build)
		{
			building++;
			try { build(); } finally { building--; }
			if (building == 0) AwakePending();
		}

		// Registers a prefab for Resources.Load(path): built like a scene object, then kept out of the scene.
		public static GameObject Prefab(string path, Func<GameObject> build)
		{
			building++;
			GameObject root;
			try { root = build(); } finally { building--; }
			pendingAwake.RemoveAll(c => c.gameObject.transform.root == root.transform);
			MarkAsset(root);
			if (root.name == "New Game Object") root.name = path.Substring(path.LastIndexOf('/') + 1);
			assets[path + "|" + typeof(GameObject).Name] = root;
			return root;
		}

		// Loads a level now, as the first scene of a run.
		public static void Load(string level)
		{
			levelToLoad = level;
			DoLoad();
		}

		// One frame of dt seconds (before timeScale).
		public static void Frame(float dt = 1f / 60f)
		{
			Time.deltaTime = dt * Time.timeScale;
			Time.time += Time.deltaTime;
			mouseNow = MouseDown;
			Camera cam = Camera.main;
			if (MouseOver != null && cam != null) {
				Vector3 p = MouseOver.transform.position - cam.transform.position;
				MousePosition = new Vector3((p.x / (cam.orthographicSize * cam.aspect) + 1) / 2 * Screen.width, (p.y / cam.orthographicSize + 1) / 2 * Screen.height, 0);
			}

			foreach (MonoBehaviour b in Scripts()) {
				if (!b.started && Runs(b)) { b.started = true; Call(b, "Start", null); }
			}
			// FixedUpdate and the physics step run exactly once per frame with that frame's
			// deltaTime; Unity runs them on a fixed timestep, zero or more times per frame.
			foreach (MonoBehaviour b in Scripts()) if (Runs(b)) Call(b, "FixedUpdate", null);
			Physics(Time.deltaTime);
			Mouse();
			foreach (MonoBehaviour b in Scripts()) if (Runs(b) && b.started) Call(b, "Update", null);
			foreach (Routine r in routines.ToArray()) Step(r);
			DestroyPending();
			if (levelToLoad != null) DoLoad();

			mouseBefore = mouseNow;
			KeysBefore.Clear();
			KeysBefore.UnionWith(Keys);
		}

		// Runs frames for the given seconds, or until the condition holds; true if it held.
		public static bool Run(float seconds, Func<bool> until = null)
		{
			for (float t = 0; t < seconds; t += 1f / 60f) {
				if (until != null && until()) return true;
				Frame();
			}
			return until != null && until();
		}

		internal static bool Held(int button) { return button == 0 && mouseNow; }
		internal static bool WasHeld(int button) { return button == 0 && mouseBefore; }

		internal static IEnumerable<GameObject> Live()
		{
			foreach (GameObject go in objects.ToArray()) if (!go.destroyed) yield return go;
		}

		static List<MonoBehaviour> Scripts()
		{
			List<MonoBehaviour> list = new List<MonoBehaviour>();
			foreach (GameObject go in objects.ToArray()) {
				if (go.destroyed || !go.activeInHierarchy) continue;
				foreach (Component c in go.components.ToArray()) if (c is MonoBehaviour) list.Add((MonoBehaviour)c);
			}
			return list;
		}

		static bool Runs(MonoBehaviour b) { return !b.destroyed && b.awoken && b.enabled && b.gameObject.activeInHierarchy; }

		internal static void Register(GameObject go) { objects.Add(go); }

		internal static void Added(Component c)
		{
			if (c.gameObject.isAsset) return;
			if (building > 0) { pendingAwake.Add(c); return; }
			Wake(c);
		}

		static void AwakePending()
		{
			List<Component> list = new List<Component>(pendingAwake);
			pendingAwake.Clear();
			foreach (Component c in list) if (!c.destroyed) Wake(c);
		}

		// Awake when first active, then OnEnable while enabled.
		static void Wake(Component c)
		{
			MonoBehaviour b = c as MonoBehaviour;
			if (b == null || b.awoken || !b.gameObject.activeInHierarchy) return;
			b.awoken = true;
			Call(b, "Awake", null);
			if (b.enabled && !b.destroyed && b.gameObject.activeInHierarchy) Call(b, "OnEnable", null);
		}

		internal static void EnabledChanged(Behaviour c)
		{
			MonoBehaviour b = c as MonoBehaviour;
			if (b == null || b.gameObject == null || !b.gameObject.activeInHierarchy || b.gameObject.isAsset) return;
			if (!b.awoken) { if (b.enabled) Wake(b); return; }
			Call(b, b.enabled ? "OnEnable" : "OnDisable", null);
		}

		internal static void SetActive(GameObject go, bool value)
		{
			if (go.active == value) return;
			bool before = go.activeInHierarchy;
			go.active = value;
			if (go.isAsset || before == go.activeInHierarchy) return;
			List<GameObject> tree = new List<GameObject>();
			Tree(go, tree);
			foreach (GameObject o in tree) {
				if (!value && o.active) {
					StopRoutines(o);
					foreach (Component c in o.components.ToArray()) {
						MonoBehaviour b = c as MonoBehaviour;
						if (b != null && b.awoken && b.enabled) Call(b, "OnDisable", null);
					}
				} else if (value && o.activeInHierarchy) {
					foreach (Component c in o.components.ToArray()) {
						MonoBehaviour b = c as MonoBehaviour;
						if (b == null) continue;
						if (!b.awoken) Wake(b);
						else if (b.enabled) Call(b, "OnEnable", null);
					}
				}
			}
		}

		static void Tree(GameObject go, List<GameObject> list)
		{
			list.Add(go);
			foreach (Transform t in go.transform.children.ToArray()) Tree(t.gameObject, list);
		}

		static void MarkAsset(GameObject go)
		{
			List<GameObject> tree = new List<GameObject>();
			Tree(go, tree);
			foreach (GameObject o in tree) { o.isAsset = true; objects.Remove(o); }
		}

		// Messages --------------------------------------------------------------------------

		internal static MethodInfo FindMethod(Type type, string name)
		{
			string key = type.FullName + "." + name;
			MethodInfo m;
			if (methods.TryGetValue(key, out m)) return m;
			for (Type t = type; t != null && t != typeof(MonoBehaviour) && m == null; t = t.BaseType) {
				foreach (MethodInfo mi in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)) {
					if (mi.Name == name && mi.GetParameters().Length <= 1) { m = mi; break; }
				}
			}
			methods[key] = m;
			return m;
		}

		internal static void Call(MonoBehaviour b, string name, object value)
		{
			MethodInfo m = FindMethod(b.GetType(), name);
			if (m == null) return;
			object[] args = m.GetParameters().Length == 0 ? null : new object[] { value };
			try {
				object result = m.Invoke(b, args);
				// Any message whose method returns an IEnumerator is run as a coroutine, Awake and
				// Update included; in Unity, Awake and Update cannot be coroutines.
				if (result is IEnumerator) StartCoroutine(b, (IEnumerator)result);
			} catch (TargetInvocationException e) {
				Errors.Add(e.InnerException);
				Debug.LogError(b.GetType().Name + "." + name + ": " + e.InnerException);
			}
		}

		// The pointer's messages: OnMouseEnter/Over/Exit to the object under it while its collider is on.
		static void Mouse()
		{
			// This method sends only OnMouseEnter, OnMouseOver and OnMouseExit, and the target is
			// the MouseOver object the host sets, not one found by a raycast as in Unity.
			GameObject target = MouseOver;
			if (target != null && (!target.activeInHierarchy || (target.collider2D != null && !target.collider2D.enabled))) target = null;
			if (hovered != null && hovered != target) hovered.SendMessage("OnMouseExit");
			if (target != null && hovered != target) target.SendMessage("OnMouseEnter");
			hovered = target;
			if (target != null) target.SendMessage("OnMouseOver");
		}

		// Coroutines ------------------------------------------------------------------------

		class Routine
		{
			public MonoBehaviour owner;
			public IEnumerator body;
			public object waiting;
			public float waited;
			public Coroutine handle = new Coroutine();
		}

		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator body)
		{
			Routine r = new Routine { owner = owner, body = body };
			routines.Add(r);
			Advance(r);
			return r.handle;
		}

		static void Step(Routine r)
		{
			if (!routines.Contains(r)) return;
			if (r.owner.destroyed || !r.owner.gameObject.activeInHierarchy) { End(r); return; }
			WaitForSeconds w = r.waiting as WaitForSeconds;
			if (w != null) {
				r.waited += Time.deltaTime;
				if (r.waited < w.seconds) return;
			}
			Coroutine c = r.waiting as Coroutine;
			if (c != null && !c.done) return;
			Advance(r);
		}

		static void Advance(Routine r)
		{
			try {
				if (r.body.MoveNext()) { r.waiting = r.body.Current; r.waited = 0; } else End(r);
			} catch (Exception e) {
				Errors.Add(e);
				Debug.LogError(r.owner.GetType().Name + " coroutine: " + e);
				End(r);
			}
		}

		static void End(Routine r) { r.handle.done = true; routines.Remove(r); }
		internal static void StopCoroutines(MonoBehaviour b) { foreach (Routine r in routines.ToArray()) if (r.owner == b) End(r); }
		static void StopRoutines(GameObject go) { foreach (Routine r in routines.ToArray()) if (r.owner.gameObject == go) End(r); }

		// Physics step: forces over mass, 2D gravity, drag, then velocity moves the body.
		// Kinematic bodies move by their velocity only. No collisions are detected.
		static void Physics(float dt)
		{
			if (dt <= 0) return;
			foreach (GameObject go in objects.ToArray()) {
				if (go.destroyed || !go.activeInHierarchy) continue;
				Rigidbody2D b = go.rigidbody2D;
				if (b != null) {
					if (!b.isKinematic) {
						b.velocity = b.velocity + b.force / b.mass * dt + new Vector2(0, -9.81f * b.gravityScale * dt);
						b.velocity = b.velocity * (1f / (1f + b.drag * dt));
						// Torque is divided by mass here, where Unity divides it by the body's
						// rotational inertia.
						if (!b.fixedAngle) b.angularVelocity = (b.angularVelocity + b.torque / b.mass * dt) / (1f + b.angularDrag * dt);
					}
					b.force = Vector2.zero;
					b.torque = 0;
					go.transform.position = go.transform.position + (Vector3)(b.velocity * dt);
					if (!b.fixedAngle && b.angularVelocity != 0) {
						go.transform.rotation = Quaternion.Euler(0, 0, b.angularVelocity * dt) * go.transform.rotation;
					}
				}
				// A 3D Rigidbody only moves by its velocity here, with no gravity, forces or drag,
				// while Unity's Rigidbody falls under gravity by default.
				Rigidbody r = go.rigidbody;
				if (r != null) go.transform.position = go.transform.position + r.velocity * dt;
			}
		}

		// Destroy, Instantiate, LoadLevel ---------------------------------------------------

		internal static void Destroy(Object obj)
		{
			if (obj == null) return;
			if (obj is Transform) { Debug.LogError("Can't destroy Transform component"); return; }
			if (!pendingDestroy.Contains(obj)) pendingDestroy.Add(obj);
		}

		static void DestroyPending()
		{
			List<Object> list = new List<Object>(pendingDestroy);
			pendingDestroy.Clear();
			foreach (Object o in list) DestroyNow(o);
		}

		static void DestroyNow(Object obj)
		{
			if (obj.destroyed) return;
			GameObject go = obj as GameObject;
			if (go == null) {
				Component c = (Component)obj;
				MonoBehaviour b = c as MonoBehaviour;
				// Only OnDisable is sent; OnDestroy is never called in this stub, unlike Unity,
				// which calls it on the scripts of an object that was active when destroyed.
				if (b != null && b.awoken && b.enabled && c.gameObject.activeInHierarchy) Call(b, "OnDisable", null);
				if (b != null) StopCoroutines(b);
				c.destroyed = true;
				c.gameObject.components.Remove(c);
				return;
			}
			List<GameObject> tree = new List<GameObject>();
			Tree(go, tree);
			foreach (GameObject o in tree) {
				bool active = o.activeInHierarchy;
				foreach (Component c in o.components.ToArray()) {
					MonoBehaviour b = c as MonoBehaviour;
					// Here too only OnDisable is sent: the scripts of a destroyed tree get no
					// OnDestroy call, as they would in Unity.
					if (b != null && b.awoken && active && b.enabled) Call(b, "OnDisable", null);
				}
			}
			foreach (GameObject o in tree) {
				StopRoutines(o);
				o.destroyed = true;
				foreach (Component c in o.components) c.destroyed = true;
				objects.Remove(o);
			}
			if (go.transform.parent != null) go.transform.parent.children.Remove(go.transform);
		}

		internal static void RequestLoad(string level) { levelToLoad = level; }

		static void DoLoad()
		{
			string level = levelToLoad;
			levelToLoad = null;
			DestroyPending();
			foreach (GameObject go in Live()) if (go.transform.parent == null && !go.keepOnLoad) DestroyNow(go);
			hovered = MouseOver = null;
			Application.loadedLevelName = level;
			List<MonoBehaviour> survivors = Scripts();
			Action build;
			if (Scenes.TryGetValue(level, out build)) Build(build);
			foreach (MonoBehaviour b in survivors) if (Runs(b) && b.started) Call(b, "OnLevelWasLoaded", 0);
		}

		internal static Object Asset(string path, Type type)
		{
			Object o;
			if (assets.TryGetValue(path + "|" + type.Name, out o)) return o;
			// A path with nothing registered gets a new blank asset, kept for later loads, where
			// Unity's Resources.Load returns null for such a path.
			string name = path.Substring(path.LastIndexOf('/') + 1);
			if (type == typeof(GameObject)) {
				GameObject go = new GameObject(name);
				MarkAsset(go);
				o = go;
			} else {
				o = (Object)Activator.CreateInstance(type, true);
				o.name = name;
			}
			assets[path + "|" + type.Name] = o;
			return o;
		}

		// Instantiate: copies the object, its children and its scripts' serialized fields (public
		// or [SerializeField]); references inside the copied tree point at the copies.
		internal static Object Clone(Object original, Vector3? position, Quaternion? rotation)
		{
			GameObject source = original as GameObject ?? ((Component)original).gameObject;
			Dictionary<Object, Object> map = new Dictionary<Object, Object>();
			List<Component> added = new List<Component>();
			building++;
			GameObject copy;
			try {
				copy = CloneTree(source, null, map);
				foreach (KeyValuePair<Object, Object> p in map) {
					if (p.Key is Component && !(p.Key is Transform)) CopyFields((Component)p.Key, (Component)p.Value, map);
				}
			} finally { building--; }
			copy.name = source.name + "(Clone)";
			if (position.HasValue) copy.transform.position = position.Value;
			if (rotation.HasValue) copy.transform.rotation = rotation.Value;
			foreach (KeyValuePair<Object, Object> p in map) if (p.Value is Component) added.Add((Component)p.Value);
			pendingAwake.RemoveAll(c => added.Contains(c));
			foreach (Component c in added) if (!c.destroyed) Wake(c);
			return original is GameObject ? (Object)copy : map[original];
		}

		static GameObject CloneTree(GameObject source, Transform parent, Dictionary<Object, Object> map)
		{
			GameObject copy = new GameObject(source.name);
			copy.tag = source.tag;
			copy.layer = source.layer;
			copy.active = source.active;
			copy.transform.SetParentLocal(parent);
			copy.transform.CopyFrom(source.transform);
			map[source] = copy;
			map[source.transform] = copy.transform;
			foreach (Component c in source.components) {
				if (c is Transform) continue;
				Component n = (Component)Activator.CreateInstance(c.GetType(), true);
				n.gameObject = copy;
				copy.components.Add(n);
				map[c] = n;
			}
			foreach (Transform child in source.transform.children) CloneTree(child.gameObject, copy.transform, map);
			return copy;
		}

		static void CopyFields(Component source, Component copy, Dictionary<Object, Object> map)
		{
			copy.CopyFrom(source);
			if (!(source is MonoBehaviour)) return;
			for (Type t = source.GetType(); t != typeof(MonoBehaviour); t = t.BaseType) {
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)) {
					// Public fields marked NonSerialized are copied too, and values that are not
					// Objects are assigned as they are, so an array or List is shared by original
					// and copy; Unity skips NonSerialized fields and gives the copy its own arrays
					// and lists.
					if (f.IsInitOnly || (!f.IsPublic && f.GetCustomAttribute<SerializeField>() == null)) continue;
					object v = f.GetValue(source);
					Object o = v as Object;
					if (o != null && map.ContainsKey(o)) v = map[o];
					f.SetValue(copy, v);
				}
			}
		}
	}
}

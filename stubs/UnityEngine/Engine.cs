// Stand-in for the Unity player loop. Only the host and the tests call the public members of Engine: they register
// scenes, prefabs, assets and animation events, step frames and pass on taps, holds, touches and pointer moves.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

namespace UnityEngine
{
    public static class Engine
    {
        class Timer { public Component Target; public string Method; public object Arg; public float Due; public float Every; public string While; }

        static readonly List<GameObject> live = new List<GameObject>();
        static readonly List<Object> toDestroy = new List<Object>();
        static readonly List<Timer> timers = new List<Timer>();
        static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        static readonly Dictionary<string, Func<Object>> assetBuilders = new Dictionary<string, Func<Object>>();
        static readonly Dictionary<string, Object> assets = new Dictionary<string, Object>();
        static readonly List<KeyValuePair<GameObject, GameObject>> touching = new List<KeyValuePair<GameObject, GameObject>>();
        static readonly Dictionary<Type, Dictionary<string, MethodInfo>> methods = new Dictionary<Type, Dictionary<string, MethodInfo>>();
        static int building;
        static string pendingScene;

        internal static bool BuildingAsset;
        internal static string ActiveScene = "";

        /// <summary>Exceptions that game code threw inside a message, as Unity's console would show them.</summary>
        public static readonly List<Exception> Errors = new List<Exception>();

        public static bool QuitRequested { get; internal set; }

        // ---- registries ----

        public static void Scene(string name, Action builder) { scenes[name] = builder; }

        /// <summary>A prefab or ScriptableObject asset under a Resources path, built the first time it is loaded.</summary>
        public static void Asset(string path, Func<Object> builder) { assetBuilders[path] = builder; assets.Remove(path); }

        /// <summary>Placeholder art (sprites) in a sheet or folder, found by Resources.LoadAll.</summary>
        public static void Art(string folder, params string[] names)
        {
            foreach (string n in names) assets[folder.TrimEnd('/') + "/" + n] = new Sprite { name = n };
        }

        /// <summary>An animation event: when the animator's parameter is set (a bool to this value), after delay seconds
        /// the animator's object gets the message. With no parameter, the default state's looping clip sends it every
        /// delay seconds while the animator is on.</summary>
        public static void OnAnimation(Animator animator, string parameter, float delay, string message, object arg = null, bool value = true)
        {
            animator.events.Add(new Animator.AnimationEvent { Parameter = parameter, Value = value, Delay = delay, Message = message, Arg = arg });
        }

        /// <summary>The looping clip of the state a bool leads to: while the bool is true, every delay seconds the
        /// animator's object gets the message.</summary>
        public static void WhileAnimation(Animator animator, string parameter, float delay, string message)
        {
            animator.events.Add(new Animator.AnimationEvent { Parameter = parameter, Value = true, Delay = delay, Message = message, Loop = true });
        }

        /// <summary>The default state's clip that plays once: delay seconds after the animator wakes, its object gets the message.</summary>
        public static void OnceAnimation(Animator animator, float delay, string message, object arg = null)
        {
            animator.events.Add(new Animator.AnimationEvent { Delay = delay, Message = message, Arg = arg, Once = true });
        }

        /// <summary>The clip that moves the animator's object on screen when a parameter is set, and off screen when
        /// the other is set (or, with none, when the first is false). Until then the object is off screen.</summary>
        public static void Shows(Animator animator, string show, string hide = null)
        {
            animator.showParameter = show;
            animator.hideParameter = hide;
        }

        /// <summary>Whether an object is on screen: no animator above it has moved it off, nothing above it is scaled to nothing.</summary>
        public static bool OnScreen(GameObject go)
        {
            for (Transform t = go.transform; t != null; t = t.parent)
            {
                Animator a = t.gameObject.GetComponent<Animator>();
                if (a != null && a.showParameter != null && !a.shown) return false;
                if (t.localScale.x == 0 || t.localScale.y == 0) return false;
            }
            return true;
        }

        /// <summary>A listener set in the inspector: it is kept by Instantiate and points at the copy of its target.</summary>
        public static void Wire(UnityEventBase ev, Object target, string method, object arg = null)
        {
            ev.persistent.Add(new UnityEventBase.PersistentCall { Target = target, Method = method, Argument = arg });
        }

        /// <summary>Builds a prefab's objects without waking them: they are an asset, as a prefab is.</summary>
        public static T BuildAsset<T>(Func<T> builder)
        {
            bool was = BuildingAsset;
            BuildingAsset = true;
            try { return builder(); } finally { BuildingAsset = was; }
        }

        internal static Object LoadAsset(string path)
        {
            path = path.TrimEnd('/');
            if (assets.TryGetValue(path, out Object found)) return found;
            if (!assetBuilders.TryGetValue(path, out Func<Object> builder)) return null;
            Object built = BuildAsset(builder);
            if (built.name == null) built.name = path.Substring(path.LastIndexOf('/') + 1);
            assets[path] = built;
            return built;
        }

        internal static Object[] LoadAllAssets(string folder)
        {
            folder = folder.TrimEnd('/') + "/";
            foreach (string path in assetBuilders.Keys.ToArray())
                if (path.StartsWith(folder)) LoadAsset(path);
            return assets.Where(a => a.Key.StartsWith(folder)).Select(a => a.Value).ToArray();
        }

        // ---- object lifetime ----

        internal static void Register(GameObject go)
        {
            if (go.isAsset) return;
            go.live = true;
            live.Add(go);
        }

        internal static IEnumerable<GameObject> LiveObjects()
        {
            return live.Where(g => !g.destroyed).ToArray();
        }

        internal static void Refresh(GameObject go)
        {
            if (go == null || !go.live || building > 0) return;
            Activate(go);
        }

        static void Activate(GameObject go)
        {
            bool active = go.activeInHierarchy;
            foreach (Component c in go.components.ToArray())
            {
                if (c.destroyed) continue;
                if (active && !c.awoken)
                {
                    c.awoken = true;
                    Call(c, "Awake", null);
                }
                if (c is Behaviour b)
                {
                    bool want = active && b.enabled && c.awoken;
                    if (want && !c.enabledCalled) { c.enabledCalled = true; Call(c, "OnEnable", null); }
                    else if (!want && c.enabledCalled) { c.enabledCalled = false; Call(c, "OnDisable", null); }
                }
            }
            foreach (Transform t in go.transform.children.ToArray()) Activate(t.gameObject);
        }

        /// <summary>Objects made inside build wake up together when it ends, as a scene's objects do on loading.</summary>
        public static void Build(Action builder)
        {
            building++;
            int first = live.Count;
            try { builder(); }
            finally { building--; }
            if (building == 0)
                foreach (GameObject go in live.Skip(first).ToArray()) Refresh(go);
        }

        internal static Object Clone(Object original)
        {
            if (original is GameObject g) return CloneObject(g, out _);
            if (original is Component c)
            {
                CloneObject(c.gameObject, out Dictionary<Object, Object> map);
                return map[c];
            }
            Object asset = (Object)Activator.CreateInstance(original.GetType(), true);
            CopyFields(original, asset, new Dictionary<Object, Object>());
            asset.name = original.name + "(Clone)";
            return asset;
        }

        static GameObject CloneObject(GameObject original, out Dictionary<Object, Object> map)
        {
            map = new Dictionary<Object, Object>();
            List<Component> made = new List<Component>();
            GameObject copy = CloneTree(original, map, made);
            copy.name = original.name + "(Clone)";
            foreach (Component c in made) CopyFields(c, map[c], map);
            Refresh(copy);
            return copy;
        }

        static GameObject CloneTree(GameObject source, Dictionary<Object, Object> map, List<Component> made)
        {
            GameObject copy = new GameObject(source.name, true);
            copy.isAsset = BuildingAsset;
            copy.layer = source.layer;
            copy.tag = source.tag;
            copy.activeFlag = source.activeFlag;
            map[source] = copy;
            foreach (Component c in source.components)
            {
                if (c.destroyed) continue;
                Component nc = (Component)Activator.CreateInstance(c.GetType(), true);
                copy.AddComponentInternal(nc);
                map[c] = nc;
                made.Add(c);
            }
            Register(copy);
            foreach (Transform child in source.transform.children)
            {
                if (child.gameObject.destroyed) continue;
                GameObject childCopy = CloneTree(child.gameObject, map, made);
                childCopy.transform.parentTransform = copy.transform;
                copy.transform.children.Add(childCopy.transform);
            }
            return copy;
        }

        static bool IsEngineType(Type t) { return t.Assembly == typeof(Engine).Assembly; }

        static void CopyFields(object from, object to, Dictionary<Object, Object> map)
        {
            for (Type t = from.GetType(); t != null && t != typeof(Object) && t != typeof(object); t = t.BaseType)
            {
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (f.IsDefined(typeof(NonSerializedAttribute))) continue;
                    if (!IsEngineType(t) && !f.IsPublic && f.GetCustomAttribute<SerializeField>() == null) continue;
                    f.SetValue(to, CopyValue(f.GetValue(from), map));
                }
            }
        }

        static object CopyValue(object value, Dictionary<Object, Object> map)
        {
            if (value == null) return null;
            if (value is Object o) return map.TryGetValue(o, out Object mapped) ? mapped : o;
            Type t = value.GetType();
            if (t.IsPrimitive || t.IsEnum || value is string || t.IsValueType) return value;
            if (value is Array array)
            {
                Array copy = Array.CreateInstance(t.GetElementType(), array.Length);
                for (int i = 0; i < array.Length; i++) copy.SetValue(CopyValue(array.GetValue(i), map), i);
                return copy;
            }
            // Generic dictionaries are copied entry by entry here, though Unity's serializer does
            // not store dictionaries, so after Unity's Instantiate the copy keeps only what its
            // field initializer gave it.
            if (value is IDictionary dict && t.IsGenericType)
            {
                IDictionary copy = (IDictionary)Activator.CreateInstance(t);
                foreach (DictionaryEntry e in dict) copy[CopyValue(e.Key, map)] = CopyValue(e.Value, map);
                return copy;
            }
            if (value is IList list && t.IsGenericType)
            {
                IList copy = (IList)Activator.CreateInstance(t);
                foreach (object e in list) copy.Add(CopyValue(e, map));
                return copy;
            }
            if (value is UnityEventBase || IsEngineType(t))
            {
                object copy = Activator.CreateInstance(t, true);
                CopyFields(value, copy, map);
                return copy;
            }
            // Any other reference object, such as an instance of a plain [Serializable] class,
            // ends up shared by the original and the copy here, whereas Unity's Instantiate gives
            // the copy its own deserialized instance.
            return value;
        }

        internal static void Destroy(Object obj)
        {
            if (ReferenceEquals(obj, null) || obj.destroyed) return;
            if (!toDestroy.Contains(obj)) toDestroy.Add(obj);
        }

        static void DestroyNow(Object obj)
        {
            if (obj.destroyed) return;
            if (obj is GameObject go)
            {
                if (go.transform.parent != null) go.transform.parent.children.Remove(go.transform);
                DestroyTree(go);
            }
            else if (obj is Component c)
            {
                EndComponent(c);
                c.owner.components.Remove(c);
            }
            else obj.destroyed = true;
        }

        // Every component of the hierarchy is disabled first, then each is destroyed, as in Unity.
        static void DestroyTree(GameObject go)
        {
            Component[] all = go.GetComponentsInChildren<Component>(true);
            Transform[] tree = go.GetComponentsInChildren<Transform>(true);
            foreach (Component c in all)
                if (c.enabledCalled && !c.destroyed) { c.enabledCalled = false; Call(c, "OnDisable", null); }
            foreach (Component c in all) EndComponent(c);
            foreach (Transform t in tree)
            {
                t.gameObject.destroyed = true;
                live.Remove(t.gameObject);
                touching.RemoveAll(p => p.Key == t.gameObject || p.Value == t.gameObject);
            }
        }

        static void EndComponent(Component c)
        {
            if (c.destroyed) return;
            if (c.enabledCalled) { c.enabledCalled = false; Call(c, "OnDisable", null); }
            if (c.awoken) Call(c, "OnDestroy", null);
            c.destroyed = true;
            timers.RemoveAll(t => t.Target == c);
        }

        // ---- messages ----

        static MethodInfo Find(Type type, string name)
        {
            if (!methods.TryGetValue(type, out Dictionary<string, MethodInfo> byName))
                methods[type] = byName = new Dictionary<string, MethodInfo>();
            if (byName.TryGetValue(name, out MethodInfo found)) return found;
            for (Type t = type; t != null && found == null; t = t.BaseType)
                found = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                    .FirstOrDefault(m => m.Name == name && m.GetParameters().Length <= 1 && !m.IsAbstract);
            byName[name] = found;
            return found;
        }

        internal static bool Call(object target, string name, object arg)
        {
            MethodInfo m = Find(target.GetType(), name);
            if (m == null) return false;
            try
            {
                m.Invoke(target, m.GetParameters().Length == 0 ? null : new[] { Convert(arg, m.GetParameters()[0].ParameterType) });
            }
            catch (TargetInvocationException e)
            {
                Log(e.InnerException ?? e);
            }
            catch (Exception e) when (e is FormatException || e is InvalidCastException || e is OverflowException)
            {
                Log(e);
            }
            return true;
        }

        // An exception in game code is shown and the frame goes on, as Unity's console does.
        internal static void Log(Exception e)
        {
            Errors.Add(e);
            Console.Error.WriteLine(e);
        }

        /// <summary>A message by name to any object (a conversation calling an asset's method).</summary>
        public static bool Send(object target, string method, object arg) { return Call(target, method, arg); }

        internal static object Convert(object arg, Type type)
        {
            if (arg == null || type.IsInstanceOfType(arg)) return arg ?? (type.IsValueType ? Activator.CreateInstance(type) : null);
            if (arg is string s)
            {
                if (type == typeof(int)) return int.Parse(s);
                if (type == typeof(float)) return float.Parse(s, System.Globalization.CultureInfo.InvariantCulture);
                if (type == typeof(bool)) return bool.Parse(s);
                if (typeof(Object).IsAssignableFrom(type)) return GameObject.Find(s);
            }
            return System.Convert.ChangeType(arg, type, System.Globalization.CultureInfo.InvariantCulture);
        }

        internal static void Schedule(Component target, string method, float delay, object arg = null, bool loop = false, string whileTrue = null)
        {
            timers.Add(new Timer { Target = target, Method = method, Arg = arg, Due = Time.time + delay, Every = loop ? Math.Max(delay, Time.deltaTime) : 0, While = whileTrue });
        }

        internal static void CancelSchedule(Component target, string method)
        {
            timers.RemoveAll(t => t.Target == target && (method == null || t.Method == method));
        }

        // ---- the frame ----

        public static void Step()
        {
            // Each Step is one frame of a fixed 0.02 seconds with exactly one FixedUpdate pass,
            // unlike Unity, whose frames vary in length and which runs FixedUpdate zero, one or
            // several times per frame on its own fixed timestep.
            Time.time += Time.deltaTime;
            Component[] running = live.Where(g => !g.destroyed && g.activeInHierarchy)
                .SelectMany(g => g.components.ToArray())
                .Where(c => !c.destroyed && (!(c is Behaviour b) || b.enabled)).ToArray();
            foreach (Component c in running)
                if (!c.started && !c.destroyed && c.awoken) { c.started = true; Call(c, "Start", null); }
            Send(running, "FixedUpdate");
            foreach (KeyValuePair<GameObject, GameObject> pair in touching.ToArray())
                if (pair.Key.GetComponent<Collider2D>() is Collider2D otherCollider && pair.Value.GetComponentInChildren<Collider2D>() is Collider2D moverCollider)
                {
                    if (otherCollider.isTrigger) Tell(pair.Key, "OnTriggerStay2D", moverCollider);
                    Tell(pair.Value, "OnTriggerStay2D", otherCollider);
                }
            Send(running, "Update");
            foreach (Timer t in timers.Where(t => t.Due <= Time.time + 0.0001f).OrderBy(t => t.Due).ToArray())
            {
                if (!timers.Remove(t) || t.Target.destroyed) continue;
                if (t.Target is Animator a)
                {
                    if (!a.gameObject.activeInHierarchy || (t.While != null && !a.GetBool(t.While))) continue;
                    if (t.Every > 0) Schedule(a, t.Method, t.Every, t.Arg, true, t.While);
                    a.gameObject.SendMessage(t.Method, t.Arg, SendMessageOptions.DontRequireReceiver);
                }
                else Call(t.Target, t.Method, t.Arg);
            }
            Send(running, "LateUpdate");
            EndOfFrame();
        }

        static void Send(Component[] running, string message)
        {
            foreach (Component c in running)
                if (!c.destroyed && c.started && c.owner.activeInHierarchy && (!(c is Behaviour b) || b.enabled)) Call(c, message, null);
        }

        static void EndOfFrame()
        {
            while (toDestroy.Count > 0)
            {
                Object[] batch = toDestroy.ToArray();
                toDestroy.Clear();
                foreach (Object o in batch) DestroyNow(o);
            }
            if (pendingScene != null)
            {
                string name = pendingScene;
                pendingScene = null;
                foreach (GameObject go in live.Where(g => g.transform.parent == null && !g.keptOnLoad).ToArray()) DestroyTree(go);
                ActiveScene = name;
                Build(scenes[name]);
            }
        }

        internal static void LoadScene(string name)
        {
            // Unity reports a scene missing from the build settings as an error; here it goes
            // through Debug.Log to standard output and is not added to Errors.
            if (scenes.ContainsKey(name)) pendingScene = name;
            else Debug.Log("Scene '" + name + "' couldn't be loaded because it has not been added to the build settings");
        }

        /// <summary>Starts the player: loads the first scene and wakes its objects.</summary>
        public static void Start(string scene)
        {
            LoadScene(scene);
            EndOfFrame();
        }

        public static void Wait(float seconds)
        {
            int frames = Math.Max(1, (int)Math.Round(seconds / Time.deltaTime));
            for (int i = 0; i < frames && !QuitRequested; i++) Step();
        }

        /// <summary>Clears every object, timer, registry and the clock: a fresh player, as at launch.</summary>
        public static void Reset()
        {
            foreach (GameObject go in live)
            {
                go.destroyed = true;
                foreach (Component c in go.components) c.destroyed = true;
            }
            live.Clear(); toDestroy.Clear(); timers.Clear(); scenes.Clear(); assetBuilders.Clear(); assets.Clear();
            touching.Clear(); Errors.Clear(); pendingScene = null; ActiveScene = ""; QuitRequested = false;
            Time.time = 0; Input.mousePosition = new Vector3(0, 0, 0); Input.buttonDown = false;
            EventSystem.current.currentSelectedGameObject = null;
        }

        // ---- input ----

        /// <summary>A tap on a UI object: it becomes the selected object, then press, release and click.</summary>
        public static void Click(GameObject go)
        {
            EventSystem.current.currentSelectedGameObject = go;
            PointerEventData data = new PointerEventData(EventSystem.current) { button = PointerEventData.InputButton.Left };
            Press(go, data, true);
            Press(go, data, false);
            Clicked(go);
            Step();
        }

        // a press and release on one object is a click, however long it was held
        static void Clicked(GameObject go)
        {
            foreach (Component c in go.components.ToArray())
            {
                if (c is Button b && b.IsInteractable()) b.onClick.Invoke();
                else if (c is Toggle t && t.IsInteractable()) t.isOn = t.group == null ? !t.isOn : true;
            }
        }

        /// <summary>Press on an object, keep it held for the given time, release.</summary>
        public static void Hold(GameObject go, float seconds)
        {
            EventSystem.current.currentSelectedGameObject = go;
            PointerEventData data = new PointerEventData(EventSystem.current) { button = PointerEventData.InputButton.Left };
            Press(go, data, true);
            Wait(seconds);
            Press(go, data, false);
            Clicked(go);
            Step();
        }

        static void Press(GameObject go, PointerEventData data, bool down)
        {
            foreach (Component c in go.components.ToArray())
            {
                if (down && c is IPointerDownHandler d && (!(c is Selectable s) || s.IsInteractable())) d.OnPointerDown(data);
                if (!down && c is IPointerUpHandler u && (!(c is Selectable s2) || s2.IsInteractable())) u.OnPointerUp(data);
                // OnMouseDown and OnMouseUp reach every MonoBehaviour of the pressed object even
                // when it has no collider, unlike Unity, which sends them only to objects whose
                // collider the mouse ray hits.
                if (c is MonoBehaviour) Call(c, down ? "OnMouseDown" : "OnMouseUp", null);
            }
        }

        /// <summary>The mover walks onto the target: trigger or collision messages both ways.</summary>
        public static void Touch(GameObject mover, GameObject target)
        {
            Collider2D other = target.GetComponentInChildren<Collider2D>();
            Collider2D own = mover.GetComponentInChildren<Collider2D>();
            mover.transform.position = new Vector3(target.transform.position.x, target.transform.position.y, mover.transform.position.z);
            // Trigger and collision messages are sent whenever both sides have a 2D collider, with
            // no Rigidbody2D required and the mover's own collider not checked for being enabled,
            // unlike Unity's 2D physics, which needs a rigidbody on at least one side.
            if (other == null || own == null || !other.enabled) return;
            target = other.gameObject;
            if (other.isTrigger)
            {
                touching.Add(new KeyValuePair<GameObject, GameObject>(target, mover));
                Tell(target, "OnTriggerEnter2D", own);
                Tell(mover, "OnTriggerEnter2D", other);
            }
            else
            {
                Tell(target, "OnCollisionEnter2D", new Collision2D { gameObject = mover });
                Tell(mover, "OnCollisionEnter2D", new Collision2D { gameObject = target });
            }
            Step();
        }

        /// <summary>The mover walks off the target.</summary>
        public static void Leave(GameObject mover, GameObject target)
        {
            Collider2D other = target.GetComponentInChildren<Collider2D>();
            if (other != null) target = other.gameObject;
            if (touching.RemoveAll(p => p.Key == target && p.Value == mover) == 0) return;
            Tell(target, "OnTriggerExit2D", mover.GetComponentInChildren<Collider2D>());
            Tell(mover, "OnTriggerExit2D", other);
            Step();
        }

        static void Tell(GameObject go, string message, object arg)
        {
            if (go.destroyed) return;
            foreach (Component c in go.components.ToArray())
                if (c is MonoBehaviour m && m.enabled && !c.destroyed) Call(c, message, arg);
        }

        /// <summary>The pointer is held at the screen point of a world position for the given time, then released.</summary>
        public static void Move(float x, float y, float seconds)
        {
            EventSystem.current.currentSelectedGameObject = null;
            Input.buttonDown = true;
            int frames = Math.Max(1, (int)Math.Round(seconds / Time.deltaTime));
            for (int i = 0; i < frames; i++)
            {
                Camera cam = Camera.main;
                Input.mousePosition = cam == null ? new Vector3(x, y, 0) : cam.WorldToScreenPoint(new Vector3(x, y, 0));
                Step();
            }
            Input.buttonDown = false;
            Step();
        }
    }
}

// Stand-in for the Unity engine (UnityEngine): the engine's own loop, which is not Unity's API.
// It keeps the live objects, calls the scripts' messages by reflection, runs coroutines, destroys at
// the end of a frame and loads scenes. Only example/ and the tests call its public members.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace UnityEngine
{
    /// <summary>
    /// Simulates the engine's frame loop for the stub library. GameObjects register in a shared
    /// live list, and a component added to, or activated within, an active hierarchy gets Awake and
    /// OnEnable through Wake; messages are found by reflection and cached per type and name. Step
    /// runs one frame in a fixed order: Start for scripts not yet started, the update messages,
    /// invokes and coroutines, then due destroys and any scene requested during the frame, which
    /// destroys the root objects not kept on load before SceneStart builds the new scene.
    /// Instantiate copies a hierarchy and points the copies' references at the copied objects,
    /// while AddScript and Placeholder fill a script's empty inspector references with grown child
    /// objects. Reset clears this shared state and the other stub classes' state before a test
    /// loads a scene and steps.
    /// </summary>
    public static class Host
    {
        static readonly List<GameObject> live = new List<GameObject>();
        static readonly List<Coroutine> coroutines = new List<Coroutine>();
        static readonly List<Invocation> invocations = new List<Invocation>();
        static readonly List<(Object obj, float at)> pendingDestroy = new List<(Object, float)>();
        static readonly Dictionary<(Type, string), MethodInfo> messageCache = new Dictionary<(Type, string), MethodInfo>();
        static string pendingScene;
        [ThreadStatic] internal static GameObject Constructing;

        /// <summary>Called after a scene is loaded, with its name: the host's part makes the scene's objects.</summary>
        public static Action<string> SceneStart;
        /// <summary>Every line the engine logs (Debug.Log and the errors of scripts), with its kind.</summary>
        public static Action<LogType, string> LogHandler = (type, message) => Console.WriteLine("[" + type + "] " + message);
        /// <summary>Stand-in only: called with each blank placeholder made for missing art, so a host can give it what the
        /// missing asset would hold (a prefab's renderers, colliders and its scripts' values, a texture's pixels).</summary>
        public static Action<Object> PlaceholderMade;
        /// <summary>Called with each component a placeholder grows, before its Awake, as the engine sets a prefab script's fields first:
        /// a test may give it the references the missing art would hold. Reset clears it.</summary>
        public static Action<Component> Growing;
        public static bool QuitRequested { get; internal set; }
        public static int Frame { get; private set; }
        /// <summary>The folder under which the data paths lie.</summary>
        public static string DataRoot { get; private set; }
        /// <summary>Where Resources.Load reads the app's data files (Unity's Assets/Resources).</summary>
        public static string ResourcesRoot = Path.Combine(AppContext.BaseDirectory, "Resources");

        class Invocation { public MonoBehaviour target; public string method; public float at; public float repeat; }

        /// <summary>Starts a fresh engine: no objects, a new data folder, fresh PlayerPrefs, time at zero.</summary>
        public static void Reset(string dataRoot)
        {
            foreach (GameObject g in live.ToList()) { g.destroyed = true; foreach (Component c in g.components) c.destroyed = true; }
            live.Clear(); coroutines.Clear(); invocations.Clear(); pendingDestroy.Clear();
            pendingScene = null; QuitRequested = false; Frame = 0;
            PlaceholderMade = null;
            Growing = null;
            DataRoot = dataRoot;
            Directory.CreateDirectory(dataRoot);
            Application.Reset();
            PlayerPrefs.Reset();
            Time.Reset();
            Input.Reset();
            WWW.Reset();
        }

        /// <summary>Loads the first scene at once, as the player does on start.</summary>
        public static void LoadFirstScene(string name)
        {
            Application.loadedLevelName = name;
            SceneStart?.Invoke(name);
        }

        // ---------- objects ----------
        internal static void Register(GameObject g) { live.Add(g); }
        internal static IEnumerable<GameObject> LiveObjects() { return live.Where(g => !g.destroyed).ToList(); }
        internal static void Renew(Object o) { o.destroyed = false; }

        internal static Type FindType(string name)
        {
            return typeof(Host).Assembly.GetTypes().FirstOrDefault(t => t.Name == name && typeof(Component).IsAssignableFrom(t));
        }

        internal static Component CreateComponent(Type type, GameObject owner)
        {
            GameObject before = Constructing;
            Constructing = owner;
            try { return (Component)Activator.CreateInstance(type, true); }
            finally { Constructing = before; }
        }

        internal static bool CanGrow(Type type)
        {
            return typeof(Component).IsAssignableFrom(type) && !type.IsAbstract && !type.IsInterface && !type.ContainsGenericParameters && type != typeof(Transform);
        }

        internal static Transform GrowChild(Transform parent, string name)
        {
            GameObject child = new GameObject(name, parent.gameObject.isAsset);
            child.placeholder = true;
            child.transform.SetParent(parent, false);
            return child.transform;
        }

        /// <summary>A blank placeholder for missing art: a GameObject asset named after it, or a blank object of the asked type.</summary>
        public static Object Placeholder(string name, Type type)
        {
            if (type == null || type == typeof(Object) || type == typeof(GameObject))
            {
                GameObject g = new GameObject(name, true);
                g.placeholder = true;
                PlaceholderMade?.Invoke(g);
                return g;
            }
            if (typeof(Component).IsAssignableFrom(type))
            {
                GameObject g = (GameObject)Placeholder(name, typeof(GameObject));
                return g.GetComponent(type);
            }
            if (type.IsAbstract || !typeof(Object).IsAssignableFrom(type)) return null;
            Object o = (Object)Activator.CreateInstance(type, true);
            o.name = name;
            PlaceholderMade?.Invoke(o);
            return o;
        }

        /// <summary>Adds a script as a scene or a prefab carries it, with its inspector references: each null public
        /// (or [SerializeField]) field of a GameObject or component type gets a blank child named after the field, and
        /// the script's own list and array fields an empty one, as Unity's serializer gives them (a script grown for a
        /// reference keeps them unset: it may be a scene's script that the prefab cannot hold, as DropItem's CCEat).
        /// A placeholder grows its own scripts this way; the scene-start hook adds a scene's scripts this way.</summary>
        public static T AddScript<T>(GameObject g) where T : Component { return (T)Grow(g, typeof(T)); }
        public static Component AddScript(GameObject g, Type type) { return Grow(g, type); }

        internal static Component Grow(GameObject g, Type type, List<Type> within = null)
        {
            if (g.destroyed) return null;
            Component c = CreateComponent(type, g);
            g.components.Add(c);
            bool own = within == null; // the script itself, not a script grown for one of its references
            within = new List<Type>(within ?? new List<Type>()) { type };
            foreach (FieldInfo f in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
            {
                bool serialized = f.IsPublic ? !f.IsDefined(typeof(HideInInspector)) && !f.IsNotSerialized : f.IsDefined(typeof(SerializeField));
                if (!serialized || f.GetValue(c) != null) continue;
                if (f.FieldType == typeof(GameObject)) f.SetValue(c, GrowChild(c.transform, f.Name).gameObject);
                else if (f.FieldType == typeof(Transform)) f.SetValue(c, GrowChild(c.transform, f.Name));
                else if (own && f.FieldType.IsArray) f.SetValue(c, Array.CreateInstance(f.FieldType.GetElementType(), 0));
                else if (own && f.FieldType.IsGenericType && f.FieldType.GetGenericTypeDefinition() == typeof(List<>)) f.SetValue(c, Activator.CreateInstance(f.FieldType));
                // A referenced part's script is grown the same way, with its own references, once along a chain of references.
                else if (CanGrow(f.FieldType))
                {
                    GameObject part = GrowChild(c.transform, f.Name).gameObject;
                    f.SetValue(c, within.Contains(f.FieldType) ? AddComponent(part, f.FieldType) : Grow(part, f.FieldType, within));
                }
            }
            Growing?.Invoke(c);
            if (g.activeInHierarchy) Wake(c);
            return c;
        }

        internal static Component AddComponent(GameObject g, Type type)
        {
            if (g.destroyed) return null;
            Component c = CreateComponent(type, g);
            g.components.Add(c);
            if (g.activeInHierarchy) Wake(c);
            return c;
        }

        static void Wake(Component c)
        {
            if (c.destroyed || c.owner == null || c.owner.isAsset) return;
            if (!c.awoken)
            {
                c.awoken = true;
                Call(c, "Awake");
            }
            if (c is Behaviour b && b.enabledFlag && !c.destroyed && c.owner.activeInHierarchy) Call(c, "OnEnable");
        }

        internal static void SetEnabled(Behaviour b, bool value)
        {
            if (b.enabledFlag == value) return;
            b.enabledFlag = value;
            if (b.owner == null || !b.owner.activeInHierarchy || b.owner.isAsset) return;
            if (value) { if (!b.awoken) Wake(b); else Call(b, "OnEnable"); }
            else Call(b, "OnDisable");
        }

        internal static void SetActive(GameObject g, bool value)
        {
            if (g.activeSelfFlag == value) return;
            bool was = g.activeInHierarchy;
            g.activeSelfFlag = value;
            Activation(g, was);
        }

        internal static void ParentChanged(GameObject g, bool wasActive) { Activation(g, wasActive); }

        static void Activation(GameObject g, bool wasActive)
        {
            if (g.isAsset) return;
            bool now = g.activeInHierarchy;
            if (now == wasActive) return;
            foreach (Transform t in Hierarchy(g.transform))
            {
                foreach (Component c in t.gameObject.components.ToList())
                {
                    if (now)
                    {
                        if (t.gameObject.activeInHierarchy) Wake(c);
                    }
                    else if (c.awoken && c is Behaviour b && b.enabledFlag)
                    {
                        Call(c, "OnDisable");
                        if (c is MonoBehaviour m) StopAllCoroutines(m);
                    }
                }
            }
        }

        static IEnumerable<Transform> Hierarchy(Transform root)
        {
            yield return root;
            foreach (Transform c in root.children.ToList())
                foreach (Transform d in Hierarchy(c)) yield return d;
        }

        internal static GameObject Find(string name)
        {
            if (name.Contains('/'))
            {
                string[] parts = name.TrimStart('/').Split(new[] { '/' }, 2);
                foreach (GameObject g in live.Where(g => !g.destroyed && g.transform.parent == null && g.name == parts[0]))
                {
                    Transform t = parts.Length > 1 ? g.transform.Find(parts[1]) : g.transform;
                    if (t != null && t.gameObject.activeInHierarchy) return t.gameObject;
                }
                return null;
            }
            return live.FirstOrDefault(g => !g.destroyed && g.name == name && g.activeInHierarchy);
        }

        internal static Object Instantiate(Object original)
        {
            if (original == null) throw new ArgumentException("The Object you want to instantiate is null.");
            if (original is GameObject g) return CloneHierarchy(g, null);
            if (original is Component c)
            {
                GameObject copy = CloneHierarchy(c.gameObject, null);
                int index = c.gameObject.components.IndexOf(c);
                return copy.components[index];
            }
            Object o = original.CloneShallow();
            o.name = original.name + "(Clone)";
            return o;
        }

        static GameObject CloneHierarchy(GameObject source, Transform parent)
        {
            var map = new Dictionary<Object, Object>();
            GameObject root = CopyTree(source, map);
            root.name = source.name + "(Clone)";
            foreach (var pair in map.ToList())
                if (pair.Value is Component comp && !(comp is Transform)) Remap(comp, map);
            if (root.activeInHierarchy)
                foreach (Transform t in Hierarchy(root.transform))
                    if (t.gameObject.activeInHierarchy)
                        foreach (Component c in t.gameObject.components.ToList()) Wake(c);
            return root;
        }

        static GameObject CopyTree(GameObject source, Dictionary<Object, Object> map)
        {
            GameObject copy = new GameObject(source.name, false);
            copy.activeSelfFlag = source.activeSelfFlag;
            copy.tag = source.tag;
            copy.layer = source.layer;
            copy.placeholder = source.placeholder;
            map[source] = copy;
            map[source.transform] = copy.transform;
            copy.transform.localPosition = source.transform.localPosition;
            copy.transform.localRotation = source.transform.localRotation;
            copy.transform.localScale = source.transform.localScale;
            foreach (Component c in source.components)
            {
                if (c is Transform || c.destroyed) continue;
                Component clone = (Component)c.CloneShallow();
                clone.owner = copy;
                clone.awoken = false;
                clone.started = false;
                copy.components.Add(clone);
                map[c] = clone;
            }
            foreach (Transform child in source.transform.children)
            {
                if (child.destroyed) continue;
                GameObject childCopy = CopyTree(child.gameObject, map);
                childCopy.transform.SetParent(copy.transform, false);
            }
            return copy;
        }

        static void Remap(Component comp, Dictionary<Object, Object> map)
        {
            Component fresh = null;
            for (Type t = comp.GetType(); t != null && t != typeof(Component); t = t.BaseType)
            {
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    object value = f.GetValue(comp);
                    if (value is Object o) f.SetValue(comp, map.TryGetValue(o, out Object mapped) ? mapped : o);
                    // An instance of a class the engine cannot serialize is not copied: the copy keeps what its own construction gave it.
                    else if (value != null && value.GetType().IsClass && !value.GetType().IsSerializable && !(value is Delegate) && !(value is IList))
                        f.SetValue(comp, f.GetValue(fresh = fresh ?? CreateComponent(comp.GetType(), comp.owner)));
                    else if (value is Array array) f.SetValue(comp, CopyList((IList)array.Clone(), map));
                    else if (value is IList list && f.FieldType.IsGenericType && f.FieldType.GetGenericTypeDefinition() == typeof(List<>))
                        f.SetValue(comp, CopyList((IList)Activator.CreateInstance(f.FieldType, list), map));
                }
            }
        }

        /// <summary>Each copy gets its own lists, as Unity's copy does; objects in them are pointed at the copies.</summary>
        static IList CopyList(IList list, Dictionary<Object, Object> map)
        {
            for (int i = 0; i < list.Count; i++)
                if (list[i] is Object o && map.TryGetValue(o, out Object mapped)) list[i] = mapped;
            return list;
        }

        internal static void Destroy(Object obj, float delay)
        {
            if (obj == null) return;
            pendingDestroy.Add((obj, Time.time + delay));
        }

        internal static void DestroyNow(Object obj)
        {
            if (obj == null) return;
            if (obj is GameObject g)
            {
                foreach (Transform child in g.transform.children.ToList()) DestroyNow(child.gameObject);
                bool active = g.activeInHierarchy;
                foreach (Component c in g.components.ToList()) DestroyComponent(c, active);
                g.transform.parent?.children.Remove(g.transform);
                g.destroyed = true;
                live.Remove(g);
            }
            else if (obj is Component c)
            {
                if (c is Transform) { DestroyNow(c.gameObject); return; }
                DestroyComponent(c, c.owner != null && c.owner.activeInHierarchy);
                c.owner?.components.Remove(c);
            }
            else obj.destroyed = true;
        }

        static void DestroyComponent(Component c, bool active)
        {
            if (c.destroyed) return;
            if (active && c.awoken && c is Behaviour b && b.enabledFlag) Call(c, "OnDisable");
            if (c.awoken) Call(c, "OnDestroy");
            if (c is MonoBehaviour m) { StopAllCoroutines(m); CancelInvoke(m, null); }
            c.destroyed = true;
        }

        // ---------- messages ----------
        internal static MethodInfo FindMessage(Type type, string name)
        {
            if (messageCache.TryGetValue((type, name), out MethodInfo cached)) return cached;
            MethodInfo found = null;
            for (Type t = type; t != null && t != typeof(MonoBehaviour) && t != typeof(object) && found == null; t = t.BaseType)
                found = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                    .Where(m => m.Name == name && m.GetParameters().Length <= 1 && !m.ContainsGenericParameters)
                    .OrderBy(m => m.GetParameters().Length).FirstOrDefault();
            messageCache[(type, name)] = found;
            return found;
        }

        /// <summary>Calls a message on a component as the engine does; an exception is logged and the caller goes on.</summary>
        internal static object Call(Component c, string name, object arg = null, bool hasArg = false)
        {
            MethodInfo m = FindMessage(c.GetType(), name);
            if (m == null) return null;
            object[] args = null;
            if (m.GetParameters().Length == 1)
            {
                Type p = m.GetParameters()[0].ParameterType;
                if (arg != null && !p.IsInstanceOfType(arg)) return null;
                args = new[] { arg ?? (p.IsValueType ? Activator.CreateInstance(p) : null) };
            }
            try
            {
                object result = m.Invoke(c, args);
                if (result is IEnumerator e && c is MonoBehaviour mb) StartCoroutine(mb, e);
                return result;
            }
            catch (TargetInvocationException ex) { Debug.LogException(ex.InnerException ?? ex); return null; }
        }

        /// <summary>
        /// A method that no component has is skipped silently here, whereas Unity's SendMessage by
        /// default logs an error when there is no receiver.
        /// </summary>
        internal static void SendMessage(GameObject g, string method, object value, bool broadcast)
        {
            if (g == null) return;
            IEnumerable<GameObject> targets = broadcast ? Hierarchy(g.transform).Select(t => t.gameObject).Where(o => o.activeInHierarchy) : new[] { g };
            foreach (GameObject target in targets.ToList())
                foreach (Component c in target.components.ToList())
                    if (c is MonoBehaviour && !c.destroyed) Call(c, method, value, value != null);
        }

        static void Broadcast(string message, object arg = null)
        {
            foreach (Component c in LiveBehaviours()) Call(c, message, arg, arg != null);
        }

        static List<MonoBehaviour> LiveBehaviours()
        {
            var list = new List<MonoBehaviour>();
            foreach (GameObject g in live.ToList())
                if (!g.destroyed && g.activeInHierarchy)
                    foreach (Component c in g.components.ToList())
                        if (c is MonoBehaviour m && m.enabledFlag && m.awoken && !m.destroyed) list.Add(m);
            return list;
        }

        // ---------- coroutines ----------
        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            if (routine == null) return null;
            if (owner.owner == null || !owner.owner.activeInHierarchy)
            {
                Debug.LogError("Coroutine couldn't be started because the the game object '" + owner.name + "' is inactive!");
                return null;
            }
            Coroutine co = new Coroutine { owner = owner, first = routine };
            co.routines.Push(routine);
            coroutines.Add(co);
            Advance(co);
            return co;
        }

        static bool Ready(Coroutine co, bool endOfFrame)
        {
            object w = co.waitingFor;
            switch (w)
            {
                case null: return !endOfFrame;
                case WaitForEndOfFrame _: return endOfFrame;
                case WaitForSeconds s: return !endOfFrame && Time.time >= s.seconds;
                case WWW www: return www.isDone;
                case Coroutine c: return c.done;
                default: return !endOfFrame;
            }
        }

        static void Advance(Coroutine co)
        {
            while (!co.done)
            {
                if (co.owner.destroyed || co.routines.Count == 0) { Finish(co); return; }
                IEnumerator top = co.routines.Peek();
                bool more;
                try { more = top.MoveNext(); }
                catch (Exception ex) { Debug.LogException(ex); Finish(co); return; }
                if (co.done) return;
                if (!more)
                {
                    co.routines.Pop();
                    if (co.routines.Count == 0) { Finish(co); return; }
                    continue;
                }
                object y = top.Current;
                switch (y)
                {
                    case IEnumerator nested: co.routines.Push(nested); continue;
                    case Coroutine child when child.done: continue;
                    case WaitForSeconds s: co.waitingFor = new WaitForSeconds(Time.time + s.seconds); return;
                    // Yielding an AsyncOperation here resumes the coroutine on the next frame
                    // whether or not the operation is done, whereas Unity resumes it only once the
                    // operation has finished.
                    case AsyncOperation _: co.waitingFor = null; return;
                    default: co.waitingFor = y is YieldInstruction || y is WWW ? y : null; return;
                }
            }
        }

        static void Finish(Coroutine co) { co.done = true; coroutines.Remove(co); }

        static void RunCoroutines(bool endOfFrame)
        {
            foreach (Coroutine co in coroutines.ToList())
            {
                if (co.done) continue;
                if (co.owner.destroyed || co.owner.owner == null || !co.owner.owner.activeInHierarchy) { Finish(co); continue; }
                if (!Ready(co, endOfFrame)) continue;
                co.waitingFor = null;
                Advance(co);
            }
        }

        internal static void StopCoroutine(MonoBehaviour owner, Coroutine routine) { if (routine != null && routine.owner == owner) Finish(routine); }
        internal static void StopCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            foreach (Coroutine co in coroutines.Where(c => c.owner == owner && c.first == routine).ToList()) Finish(co);
        }
        internal static void StopCoroutine(MonoBehaviour owner, string method)
        {
            foreach (Coroutine co in coroutines.Where(c => c.owner == owner && c.first.GetType().Name.Contains("<" + method + ">")).ToList()) Finish(co);
        }
        internal static void StopAllCoroutines(MonoBehaviour owner)
        {
            foreach (Coroutine co in coroutines.Where(c => c.owner == owner).ToList()) Finish(co);
        }

        // ---------- invoke ----------
        internal static void Invoke(MonoBehaviour target, string method, float time, float repeat)
        {
            invocations.Add(new Invocation { target = target, method = method, at = Time.time + time, repeat = repeat });
        }
        internal static void CancelInvoke(MonoBehaviour target, string method)
        {
            invocations.RemoveAll(i => i.target == (object)target && (method == null || i.method == method));
        }
        internal static bool IsInvoking(MonoBehaviour target, string method)
        {
            return invocations.Any(i => i.target == (object)target && (method == null || i.method == method));
        }
        static void RunInvocations()
        {
            foreach (Invocation i in invocations.ToList())
            {
                if (i.target.destroyed) { invocations.Remove(i); continue; }
                if (Time.time < i.at || !i.target.isActiveAndEnabled) continue;
                if (i.repeat > 0) i.at += i.repeat; else invocations.Remove(i);
                Call(i.target, i.method);
            }
        }

        // ---------- scenes ----------
        internal static void RequestScene(string name) { pendingScene = name; }

        static void LoadPendingScene()
        {
            if (pendingScene == null) return;
            string name = pendingScene;
            pendingScene = null;
            foreach (GameObject g in live.Where(g => !g.destroyed && g.transform.parent == null && !g.keepOnLoad).ToList()) DestroyNow(g);
            Application.loadedLevelName = name;
            Time.LevelLoaded();
            SceneStart?.Invoke(name);
            foreach (GameObject g in live.ToList())
                if (g.keepOnLoad && !g.destroyed)
                    foreach (Component c in g.components.ToList()) if (c is MonoBehaviour && c.awoken) Call(c, "OnLevelWasLoaded", Application.loadedLevel, true);
        }

        internal static void Quit()
        {
            if (QuitRequested) return;
            QuitRequested = true;
            Broadcast("OnApplicationQuit");
        }

        /// <summary>Tells every script that the app was paused or resumed, as a phone does.</summary>
        public static void Pause(bool paused) { Broadcast("OnApplicationPause", paused); }

        // ---------- the frame ----------
        /// <summary>Runs one frame: Start, FixedUpdate, Update, coroutines and invokes, LateUpdate, end of frame, destroys, scene load.</summary>
        public static void Step()
        {
            Frame++;
            Input.BeginFrame();
            WWW.WaitForAny(TimeSpan.FromSeconds(Time.unscaledDeltaTime));
            foreach (MonoBehaviour m in LiveBehaviours().Where(m => !m.started))
            {
                if (m.started || m.destroyed) continue;
                m.started = true;
                Call(m, "Start");
            }
            // FixedUpdate runs exactly once per step here, whatever the frame time, whereas Unity
            // runs it zero or more times a frame to keep a fixed timestep.
            Run("FixedUpdate");
            Run("Update");
            RunInvocations();
            RunCoroutines(false);
            Run("LateUpdate");
            RunCoroutines(true);
            foreach (var d in pendingDestroy.Where(d => d.at <= Time.time).ToList())
            {
                pendingDestroy.Remove(d);
                DestroyNow(d.obj);
            }
            LoadPendingScene();
            Input.EndFrame();
            Time.Advance();
        }

        static void Run(string message)
        {
            foreach (MonoBehaviour m in LiveBehaviours())
                if (m.started && !m.destroyed && m.isActiveAndEnabled) Call(m, message);
        }

        /// <summary>Runs frames until the condition holds or the limit is reached; returns whether it held.</summary>
        public static bool RunUntil(Func<bool> condition, int maxFrames)
        {
            for (int i = 0; i < maxFrames; i++)
            {
                if (condition()) return true;
                if (QuitRequested) return false;
                Step();
            }
            return condition();
        }

        /// <summary>Runs frames until Application.Quit or the frame limit.</summary>
        public static void Run(int maxFrames) { RunUntil(() => QuitRequested, maxFrames); }

        internal static void Log(LogType type, string message) { LogHandler?.Invoke(type, message); }
    }
}

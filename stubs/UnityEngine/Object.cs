// Stand-in for the Unity engine (UnityEngine): Object, GameObject, Component and the scene graph.
// The engine is not rebuilt; this keeps objects, components and their messages as Unity gives them.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public enum HideFlags { None = 0, HideInHierarchy = 1, HideInInspector = 2, DontSaveInEditor = 4, NotEditable = 8, DontSave = 52, HideAndDontSave = 61 }
    public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }
    public enum PrimitiveType { Sphere, Capsule, Cylinder, Cube, Plane, Quad }

    public partial class Object
    {
        static int nextId;
        readonly int instanceId = ++nextId;
        internal bool destroyed;
        string objectName = "";

        public virtual string name { get { return objectName; } set { objectName = value; } }
        public HideFlags hideFlags { get; set; }
        public int GetInstanceID() { return instanceId; }

        static bool IsNull(Object o) { return ReferenceEquals(o, null) || o.destroyed; }
        public static bool operator ==(Object a, Object b)
        {
            if (IsNull(a) || IsNull(b)) return IsNull(a) && IsNull(b);
            return ReferenceEquals(a, b);
        }
        public static bool operator !=(Object a, Object b) { return !(a == b); }
        public static implicit operator bool(Object o) { return !IsNull(o); }
        public override bool Equals(object other) { return other is Object o ? this == o : other == null && IsNull(this); }
        public override int GetHashCode() { return instanceId; }
        public override string ToString() { return name + " (" + GetType().FullName + ")"; }

        internal Object CloneShallow() { Object o = (Object)MemberwiseClone(); Host.Renew(o); return o; }

        public static Object Instantiate(Object original) { return Host.Instantiate(original); }
        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
        {
            Object o = Host.Instantiate(original);
            Transform t = o is GameObject g ? g.transform : (o as Component)?.transform;
            if (t != null) { t.position = position; t.rotation = rotation; }
            return o;
        }
        public static Object Instantiate(Object original, Transform parent)
        {
            Object o = Host.Instantiate(original);
            Transform t = o is GameObject g ? g.transform : (o as Component)?.transform;
            if (t != null) t.SetParent(parent, false);
            return o;
        }
        public static T Instantiate<T>(T original) where T : Object { return (T)Host.Instantiate(original); }
        public static void Destroy(Object obj) { Host.Destroy(obj, 0f); }
        public static void Destroy(Object obj, float t) { Host.Destroy(obj, t); }
        public static void DestroyObject(Object obj) { Host.Destroy(obj, 0f); }
        public static void DestroyObject(Object obj, float t) { Host.Destroy(obj, t); }
        public static void DestroyImmediate(Object obj) { Host.DestroyNow(obj); }
        public static void DestroyImmediate(Object obj, bool allowDestroyingAssets) { Host.DestroyNow(obj); }
        public static void DontDestroyOnLoad(Object target)
        {
            GameObject g = target as GameObject ?? (target as Component)?.gameObject;
            if (g != null) g.transform.root.gameObject.keepOnLoad = true;
        }
        public static T FindObjectOfType<T>() where T : Object { return (T)FindObjectOfType(typeof(T)); }
        public static Object FindObjectOfType(Type type) { return FindObjectsOfType(type).FirstOrDefault(); }
        public static T[] FindObjectsOfType<T>() where T : Object { return FindObjectsOfType(typeof(T)).Cast<T>().ToArray(); }
        public static Object[] FindObjectsOfType(Type type)
        {
            var found = new List<Object>();
            foreach (GameObject g in Host.LiveObjects())
            {
                if (!g.activeInHierarchy) continue;
                if (type.IsInstanceOfType(g)) found.Add(g);
                foreach (Component c in g.components) if (type.IsInstanceOfType(c) && !c.destroyed) found.Add(c);
            }
            return found.ToArray();
        }
    }

    public sealed partial class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool activeSelfFlag = true;
        internal bool keepOnLoad;
        internal bool isAsset;
        /// <summary>Blank placeholder for missing art: grows the children and components that code asks of it.</summary>
        internal bool placeholder;
        Transform trans;

        public GameObject() : this("New Game Object") { }
        public GameObject(string name) : this(name, false) { }
        public GameObject(string name, params Type[] components) : this(name, false)
        {
            foreach (Type t in components) AddComponent(t);
        }
        internal GameObject(string name, bool asset)
        {
            this.name = name;
            isAsset = asset;
            trans = (Transform)Host.CreateComponent(typeof(Transform), this);
            components.Add(trans);
            if (!asset) Host.Register(this);
        }

        public Transform transform { get { return trans; } }
        public GameObject gameObject { get { return this; } }
        public string tag { get; set; } = "Untagged";
        public int layer { get; set; }
        public bool isStatic { get; set; }
        public bool activeSelf { get { return activeSelfFlag; } }
        public bool active { get { return activeInHierarchy; } set { SetActive(value); } }
        public bool activeInHierarchy
        {
            get
            {
                if (destroyed || isAsset) return false;
                for (Transform t = trans; t != null; t = t.parent) if (!t.gameObject.activeSelfFlag) return false;
                return true;
            }
        }
        public void SetActive(bool value) { Host.SetActive(this, value); }
        public void SetActiveRecursively(bool state) { foreach (Transform t in trans.GetComponentsInChildren<Transform>(true)) t.gameObject.SetActive(state); }
        public bool CompareTag(string t) { return tag == t; }

        public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }
        public Component AddComponent(Type type) { return Host.AddComponent(this, type); }
        public Component AddComponent(string className)
        {
            Type t = Host.FindType(className);
            return t == null ? null : AddComponent(t);
        }

        public T GetComponent<T>() { return (T)(object)GetComponent(typeof(T)); }
        public Component GetComponent(Type type)
        {
            foreach (Component c in components) if (type.IsInstanceOfType(c) && !c.destroyed) return c;
            if (placeholder && Host.CanGrow(type)) return Host.AddComponent(this, type, true);
            return null;
        }
        public Component GetComponent(string type)
        {
            foreach (Component c in components) if (c.GetType().Name == type && !c.destroyed) return c;
            return null;
        }
        public T[] GetComponents<T>() { return components.Where(c => c is T && !c.destroyed).Cast<T>().ToArray(); }
        public Component[] GetComponents(Type type) { return components.Where(c => type.IsInstanceOfType(c) && !c.destroyed).ToArray(); }
        public T GetComponentInChildren<T>() { return GetComponentInChildren<T>(false); }
        public T GetComponentInChildren<T>(bool includeInactive) { return (T)(object)GetComponentInChildren(typeof(T), includeInactive); }
        public Component GetComponentInChildren(Type type) { return GetComponentInChildren(type, false); }
        public Component GetComponentInChildren(Type type, bool includeInactive)
        {
            Component found = GetComponentsInChildren(type, includeInactive).FirstOrDefault();
            if (found == null && placeholder && Host.CanGrow(type)) found = Host.AddComponent(this, type, true);
            return found;
        }
        public T[] GetComponentsInChildren<T>() { return GetComponentsInChildren<T>(false); }
        public T[] GetComponentsInChildren<T>(bool includeInactive) { return GetComponentsInChildren(typeof(T), includeInactive).Cast<T>().ToArray(); }
        public Component[] GetComponentsInChildren(Type type, bool includeInactive = false)
        {
            var found = new List<Component>();
            Collect(trans, type, includeInactive, found);
            return found.ToArray();
        }
        static void Collect(Transform t, Type type, bool includeInactive, List<Component> found)
        {
            if (!includeInactive && !t.gameObject.activeSelfFlag) return;
            foreach (Component c in t.gameObject.components) if (type.IsInstanceOfType(c) && !c.destroyed) found.Add(c);
            foreach (Transform child in t.children) if (!child.destroyed) Collect(child, type, includeInactive, found);
        }
        public T GetComponentInParent<T>() { return GetComponentsInParent<T>(false).FirstOrDefault(); }
        public T[] GetComponentsInParent<T>(bool includeInactive = false)
        {
            var found = new List<T>();
            for (Transform t = trans; t != null; t = t.parent)
                if (includeInactive || t.gameObject.activeInHierarchy) found.AddRange(t.gameObject.GetComponents<T>());
            return found.ToArray();
        }

        public void SendMessage(string methodName) { Host.SendMessage(this, methodName, null, false); }
        public void SendMessage(string methodName, object value) { Host.SendMessage(this, methodName, value, false); }
        public void SendMessage(string methodName, object value, SendMessageOptions options) { Host.SendMessage(this, methodName, value, false); }
        public void SendMessage(string methodName, SendMessageOptions options) { Host.SendMessage(this, methodName, null, false); }
        public void BroadcastMessage(string methodName) { Host.SendMessage(this, methodName, null, true); }
        public void BroadcastMessage(string methodName, object parameter) { Host.SendMessage(this, methodName, parameter, true); }
        public void BroadcastMessage(string methodName, object parameter, SendMessageOptions options) { Host.SendMessage(this, methodName, parameter, true); }
        public void BroadcastMessage(string methodName, SendMessageOptions options) { Host.SendMessage(this, methodName, null, true); }
        public void SendMessageUpwards(string methodName, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver)
        {
            for (Transform t = trans; t != null; t = t.parent) Host.SendMessage(t.gameObject, methodName, value, false);
        }

        public Renderer renderer { get { return GetComponent<Renderer>(); } }
        public AudioSource audio { get { return GetComponent<AudioSource>(); } }
        public Camera camera { get { return GetComponent<Camera>(); } }
        public Collider collider { get { return GetComponent<Collider>(); } }
        public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
        public Animation animation { get { return GetComponent<Animation>(); } }
        public Light light { get { return GetComponent<Light>(); } }
        public ParticleSystem particleSystem { get { return GetComponent<ParticleSystem>(); } }

        public static GameObject Find(string name) { return Host.Find(name); }
        public static GameObject FindWithTag(string tag) { return FindGameObjectWithTag(tag); }
        public static GameObject FindGameObjectWithTag(string tag) { return FindGameObjectsWithTag(tag).FirstOrDefault(); }
        public static GameObject[] FindGameObjectsWithTag(string tag)
        {
            return Host.LiveObjects().Where(g => g.activeInHierarchy && g.tag == tag).ToArray();
        }
        public static GameObject CreatePrimitive(PrimitiveType type)
        {
            GameObject g = new GameObject(type.ToString());
            g.AddComponent<MeshRenderer>();
            g.AddComponent<BoxCollider>();
            return g;
        }
    }

    public partial class Component : Object
    {
        internal GameObject owner;
        internal bool awoken, started;

        protected Component() { owner = Host.Constructing; }

        public GameObject gameObject { get { return owner; } }
        public Transform transform { get { return owner?.transform; } }
        public override string name { get { return owner == null ? base.name : owner.name; } set { if (owner != null) owner.name = value; } }
        public string tag { get { return owner.tag; } set { owner.tag = value; } }
        public bool CompareTag(string t) { return owner.tag == t; }

        public T GetComponent<T>() { return owner.GetComponent<T>(); }
        public Component GetComponent(Type type) { return owner.GetComponent(type); }
        public Component GetComponent(string type) { return owner.GetComponent(type); }
        public T[] GetComponents<T>() { return owner.GetComponents<T>(); }
        public Component[] GetComponents(Type type) { return owner.GetComponents(type); }
        public T GetComponentInChildren<T>() { return owner.GetComponentInChildren<T>(); }
        public T GetComponentInChildren<T>(bool includeInactive) { return owner.GetComponentInChildren<T>(includeInactive); }
        public Component GetComponentInChildren(Type type) { return owner.GetComponentInChildren(type); }
        public T[] GetComponentsInChildren<T>() { return owner.GetComponentsInChildren<T>(); }
        public T[] GetComponentsInChildren<T>(bool includeInactive) { return owner.GetComponentsInChildren<T>(includeInactive); }
        public Component[] GetComponentsInChildren(Type type, bool includeInactive = false) { return owner.GetComponentsInChildren(type, includeInactive); }
        public T GetComponentInParent<T>() { return owner.GetComponentInParent<T>(); }
        public T[] GetComponentsInParent<T>(bool includeInactive = false) { return owner.GetComponentsInParent<T>(includeInactive); }

        public void SendMessage(string methodName) { owner.SendMessage(methodName); }
        public void SendMessage(string methodName, object value) { owner.SendMessage(methodName, value); }
        public void SendMessage(string methodName, object value, SendMessageOptions options) { owner.SendMessage(methodName, value); }
        public void SendMessage(string methodName, SendMessageOptions options) { owner.SendMessage(methodName); }
        public void BroadcastMessage(string methodName) { owner.BroadcastMessage(methodName); }
        public void BroadcastMessage(string methodName, object parameter) { owner.BroadcastMessage(methodName, parameter); }
        public void BroadcastMessage(string methodName, object parameter, SendMessageOptions options) { owner.BroadcastMessage(methodName, parameter); }
        public void BroadcastMessage(string methodName, SendMessageOptions options) { owner.BroadcastMessage(methodName); }
        public void SendMessageUpwards(string methodName, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver) { owner.SendMessageUpwards(methodName, value); }

        public Renderer renderer { get { return owner.renderer; } }
        public AudioSource audio { get { return owner.audio; } }
        public Camera camera { get { return owner.camera; } }
        public Collider collider { get { return owner.collider; } }
        public Rigidbody rigidbody { get { return owner.rigidbody; } }
        public Animation animation { get { return owner.animation; } }
        public Light light { get { return owner.light; } }
        public ParticleSystem particleSystem { get { return owner.particleSystem; } }
    }

    public partial class Behaviour : Component
    {
        internal bool enabledFlag = true;
        public bool enabled { get { return enabledFlag; } set { Host.SetEnabled(this, value); } }
        public bool isActiveAndEnabled { get { return enabledFlag && owner != null && owner.activeInHierarchy; } }
    }

    public partial class MonoBehaviour : Behaviour
    {
        public bool useGUILayout { get; set; } = true;

        public Coroutine StartCoroutine(System.Collections.IEnumerator routine) { return Host.StartCoroutine(this, routine); }
        public Coroutine StartCoroutine(string methodName) { return StartCoroutine(methodName, null); }
        public Coroutine StartCoroutine(string methodName, object value)
        {
            MethodInfo m = Host.FindMessage(GetType(), methodName);
            if (m == null) return null;
            object r = m.Invoke(this, m.GetParameters().Length == 1 ? new[] { value } : null);
            return r is System.Collections.IEnumerator e ? StartCoroutine(e) : null;
        }
        public Coroutine StartCoroutine_Auto(System.Collections.IEnumerator routine) { return StartCoroutine(routine); }
        public void StopCoroutine(Coroutine routine) { Host.StopCoroutine(this, routine); }
        public void StopCoroutine(System.Collections.IEnumerator routine) { Host.StopCoroutine(this, routine); }
        public void StopCoroutine(string methodName) { Host.StopCoroutine(this, methodName); }
        public void StopAllCoroutines() { Host.StopAllCoroutines(this); }

        public void Invoke(string methodName, float time) { Host.Invoke(this, methodName, time, -1f); }
        public void InvokeRepeating(string methodName, float time, float repeatRate) { Host.Invoke(this, methodName, time, repeatRate); }
        public void CancelInvoke() { Host.CancelInvoke(this, null); }
        public void CancelInvoke(string methodName) { Host.CancelInvoke(this, methodName); }
        public bool IsInvoking() { return Host.IsInvoking(this, null); }
        public bool IsInvoking(string methodName) { return Host.IsInvoking(this, methodName); }

        public static void print(object message) { Debug.Log(message); }
    }

    public class YieldInstruction { }

    public sealed class Coroutine : YieldInstruction
    {
        internal MonoBehaviour owner;
        internal readonly Stack<System.Collections.IEnumerator> routines = new Stack<System.Collections.IEnumerator>();
        internal System.Collections.IEnumerator first;
        internal string methodName;
        internal object waitingFor;
        internal bool done;
        internal Coroutine() { }
    }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }
    public sealed class WaitForEndOfFrame : YieldInstruction { }
    public sealed class WaitForFixedUpdate : YieldInstruction { }

    public class AsyncOperation : YieldInstruction
    {
        public bool isDone { get { return true; } }
        public float progress { get { return 1f; } }
        public bool allowSceneActivation { get; set; } = true;
        public int priority { get; set; }
    }
}

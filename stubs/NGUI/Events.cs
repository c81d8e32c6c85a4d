// Stand-in for NGUI (the UI plug-in): its events UIEventListener, EventDelegate and UICamera.
// UICamera.Notify sends a message to an object as NGUI does for a touch; listeners and delegate lists run on it.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

/// <summary>Turns the messages an object receives (OnClick, OnPress, OnDrag) into delegate calls.</summary>
public class UIEventListener : MonoBehaviour
{
    public delegate void VoidDelegate(GameObject go);
    public delegate void BoolDelegate(GameObject go, bool state);
    public delegate void VectorDelegate(GameObject go, Vector2 delta);

    public VoidDelegate onClick;
    public BoolDelegate onPress;
    public VectorDelegate onDrag;

    void OnClick() { if (onClick != null) onClick(gameObject); }
    void OnPress(bool isPressed) { if (onPress != null) onPress(gameObject, isPressed); }
    void OnDrag(Vector2 delta) { if (onDrag != null) onDrag(gameObject, delta); }

    /// <summary>The object's listener, added if it has none.</summary>
    public static UIEventListener Get(GameObject go)
    {
        UIEventListener listener = go.GetComponent<UIEventListener>();
        if (listener == null) listener = go.AddComponent<UIEventListener>();
        return listener;
    }
}

/// <summary>A callback kept in a list (UIButton.onClick, UITweener.onFinished) and run by Execute.</summary>
public class EventDelegate
{
    public delegate void Callback();

    Callback mCallback;

    public EventDelegate() { }
    public EventDelegate(Callback call) { mCallback = call; }

    public bool isValid { get { return mCallback != null; } }

    public bool Execute()
    {
        if (mCallback == null) return false;
        mCallback();
        return true;
    }

    /// <summary>Runs every delegate of the list; one that the list loses while running is not run.</summary>
    public static void Execute(List<EventDelegate> list)
    {
        if (list == null) return;
        foreach (EventDelegate del in list.ToList())
            if (del != null && list.Contains(del)) del.Execute();
    }

    /// <summary>Adds the callback unless the list already holds it.</summary>
    public static EventDelegate Add(List<EventDelegate> list, Callback callback)
    {
        if (list == null) return null;
        foreach (EventDelegate del in list) if (del != null && del.Equals(callback)) return del;
        EventDelegate added = new EventDelegate(callback);
        list.Add(added);
        return added;
    }

    /// <summary>Makes the callback the list's only one.</summary>
    public static void Set(List<EventDelegate> list, Callback callback)
    {
        if (list == null) return;
        list.Clear();
        list.Add(new EventDelegate(callback));
    }

    public override bool Equals(object obj)
    {
        if (obj == null) return mCallback == null;
        if (obj is Callback cb) return mCallback != null && mCallback.Equals(cb);
        if (obj is EventDelegate del) return ReferenceEquals(this, del) || (mCallback != null && mCallback.Equals(del.mCallback));
        return false;
    }

    public override int GetHashCode() { return mCallback != null ? mCallback.GetHashCode() : 0; }
}

/// <summary>NGUI's event camera. Nothing is hit-tested: tests and tries give a touch with Notify, as NGUI does for a tap.</summary>
public class UICamera : MonoBehaviour
{
    public class MouseOrTouch
    {
        public Vector2 pos;
        public Vector2 delta;
        public Vector2 totalDelta;
        public GameObject current;
        public GameObject pressed;
        public GameObject dragged;
    }

    /// <summary>The touch being handled.</summary>
    public static MouseOrTouch currentTouch;
    /// <summary>The object under the touch; a drag ends on it (the stand-in's tests set it).</summary>
    public static GameObject hoveredObject;

    /// <summary>The camera of the first event camera.</summary>
    public static Camera mainCamera
    {
        get
        {
            UICamera first = All().FirstOrDefault();
            return first != null ? first.camera : null;
        }
    }

    /// <summary>The event camera whose camera draws the layer, or null.</summary>
    public static UICamera FindCameraForLayer(int layer)
    {
        int mask = 1 << layer;
        foreach (UICamera uc in All())
        {
            Camera cam = uc.camera;
            if (cam != null && (cam.cullingMask & mask) != 0) return uc;
        }
        return null;
    }

    static IEnumerable<UICamera> All()
    {
        return FindObjectsOfType<UICamera>().Where(c => c.enabled)
            .OrderByDescending(c => c.camera != null ? c.camera.depth : 0f);
    }

    /// <summary>Sends the message to the object, as NGUI does for a touch (OnClick, OnPress, OnDrag, ...).</summary>
    public static void Notify(GameObject go, string funcName, object obj)
    {
        if (go == null || !go.activeInHierarchy) return;
        if (currentTouch == null || (funcName == "OnPress" && obj is bool pressed && pressed))
            currentTouch = new MouseOrTouch { current = go, pressed = go };
        if (funcName == "OnDrag" && obj is Vector2 delta)
        {
            currentTouch.delta = delta;
            currentTouch.totalDelta += delta;
            currentTouch.dragged = go;
        }
        go.SendMessage(funcName, obj, SendMessageOptions.DontRequireReceiver);
    }
}

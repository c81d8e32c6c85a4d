// Stand-in for the Unity engine (UnityEngine): Input. There is no device; tests and tries give touches,
// keys and the mouse through the stand-in-only setters below, and the frame loop keeps them for one frame.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }
    public enum KeyCode
    {
        None = 0, Backspace = 8, Tab = 9, Return = 13, Escape = 27, Space = 32,
        Alpha0 = 48, Alpha1, Alpha2, Alpha3, Alpha4, Alpha5, Alpha6, Alpha7, Alpha8, Alpha9,
        A = 97, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z,
        UpArrow = 273, DownArrow, RightArrow, LeftArrow, Home = 278, Menu = 319,
        Mouse0 = 323, Mouse1, Mouse2
    }

    public struct Touch
    {
        public int fingerId { get; set; }
        public Vector2 position { get; set; }
        public Vector2 deltaPosition { get; set; }
        public float deltaTime { get; set; }
        public int tapCount { get; set; }
        public TouchPhase phase { get; set; }
    }

    public static class Input
    {
        static readonly List<Touch> touchList = new List<Touch>();
        static readonly HashSet<KeyCode> held = new HashSet<KeyCode>(), down = new HashSet<KeyCode>(), up = new HashSet<KeyCode>();
        static readonly HashSet<KeyCode> queuedDown = new HashSet<KeyCode>(), queuedUp = new HashSet<KeyCode>();
        static List<Touch> queuedTouches;

        public static Vector3 mousePosition { get; set; }
        public static Vector3 acceleration { get; set; }
        public static bool multiTouchEnabled { get; set; } = true;
        /// <summary>
        /// Always true in this stub, whereas Unity reports whether the device actually supports
        /// touch.
        /// </summary>
        public static bool touchSupported { get { return true; } }
        /// <summary>
        /// Always Portrait here, whereas Unity reports the device's current orientation.
        /// </summary>
        public static DeviceOrientation deviceOrientation { get { return DeviceOrientation.Portrait; } }
        public static int touchCount { get { return touchList.Count; } }
        public static Touch[] touches { get { return touchList.ToArray(); } }
        public static Touch GetTouch(int index) { return touchList[index]; }
        public static bool anyKeyDown { get { return down.Count > 0; } }
        public static bool GetKey(KeyCode key) { return held.Contains(key); }
        public static bool GetKeyDown(KeyCode key) { return down.Contains(key); }
        public static bool GetKeyUp(KeyCode key) { return up.Contains(key); }
        public static bool GetMouseButton(int button) { return held.Contains(KeyCode.Mouse0 + button); }
        public static bool GetMouseButtonDown(int button) { return down.Contains(KeyCode.Mouse0 + button); }
        public static bool GetMouseButtonUp(int button) { return up.Contains(KeyCode.Mouse0 + button); }
        /// <summary>
        /// Always 0 in this stub, whereas Unity returns the value of the named axis from its input
        /// settings and throws ArgumentException for an axis that is not set up.
        /// </summary>
        public static float GetAxis(string axisName) { return 0f; }

        /// <summary>Stand-in only: the key goes down in the next frame and stays held until ReleaseKey.</summary>
        public static void PressKey(KeyCode key) { queuedDown.Add(key); }
        /// <summary>Stand-in only: the key comes up in the next frame.</summary>
        public static void ReleaseKey(KeyCode key) { queuedUp.Add(key); }
        /// <summary>Stand-in only: the touches of the next frame; they stay until replaced.</summary>
        public static void SetTouches(params Touch[] touchesOfNextFrame) { queuedTouches = touchesOfNextFrame.ToList(); }

        internal static void BeginFrame()
        {
            foreach (KeyCode k in queuedDown) { held.Add(k); down.Add(k); }
            foreach (KeyCode k in queuedUp) { held.Remove(k); up.Add(k); }
            queuedDown.Clear(); queuedUp.Clear();
            if (queuedTouches != null) { touchList.Clear(); touchList.AddRange(queuedTouches); queuedTouches = null; }
        }
        internal static void EndFrame() { down.Clear(); up.Clear(); }
        internal static void Reset()
        {
            touchList.Clear(); held.Clear(); down.Clear(); up.Clear(); queuedDown.Clear(); queuedUp.Clear(); queuedTouches = null;
            mousePosition = Vector3.zero;
        }
    }
}

// Stand-in for FingerGestures (the touch-gesture plug-in): the FingerGestures class, its fingers and the global touch filter.
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Turns the engine's touches (Input.touches) into fingers once a frame; the recognizers read them.
/// A finger is a touch's fingerId. A touch that the global filter rejects when it goes down is
/// dropped until it lifts.
/// </summary>
public static class FingerGestures
{
    public delegate bool GlobalTouchFilterDelegate(int fingerIndex, Vector2 position);

    public enum SwipeDirection { None, Right, Left, Up, Down }

    public class Finger
    {
        internal Finger(int index) { Index = index; }
        public int Index { get; private set; }
        public bool IsDown { get; internal set; }
        public Vector2 StartPosition { get; internal set; }
        public Vector2 Position { get; internal set; }
        /// <summary>Movement since the previous frame.</summary>
        public Vector2 DeltaPosition { get; internal set; }
        internal float StartTime;
        internal bool Filtered;
        internal bool Seen;
    }

    static readonly List<Finger> fingers = new List<Finger>();
    static GlobalTouchFilterDelegate filter;
    static GameObject engineToken;
    static int lastFrame = -1;

    /// <summary>Returns false to drop a touch; asked once, when the touch goes down.</summary>
    public static GlobalTouchFilterDelegate GlobalTouchFilter
    {
        get { Sync(); return filter; }
        set { Sync(); filter = value; }
    }

    /// <summary>The fingers touching the screen now, by index.</summary>
    public static IList<Finger> Touches { get { return DownFingers().AsReadOnly(); } }

    public static Finger GetFinger(int index)
    {
        UpdateFrame();
        return Get(index);
    }

    static Finger Get(int index)
    {
        while (fingers.Count <= index) fingers.Add(new Finger(fingers.Count));
        return fingers[index];
    }

    // A fresh engine (Host.Reset destroys every object) starts with no fingers and no filter; the
    // token object tells when that happened.
    static void Sync()
    {
        if (engineToken != null) return;
        fingers.Clear();
        filter = null;
        lastFrame = -1;
        engineToken = new GameObject("FingerGestures");
        Object.DontDestroyOnLoad(engineToken);
    }

    /// <summary>Reads this frame's touches into the fingers; runs once a frame whoever asks first.</summary>
    internal static void UpdateFrame()
    {
        Sync();
        if (lastFrame == Time.frameCount) return;
        lastFrame = Time.frameCount;

        foreach (Finger f in fingers) { f.Seen = false; f.DeltaPosition = Vector2.zero; }
        foreach (Touch t in Input.touches)
        {
            if (t.fingerId < 0) continue;
            Finger f = Get(t.fingerId);
            f.Seen = true;
            bool lifting = t.phase == TouchPhase.Ended || t.phase == TouchPhase.Canceled;
            if (f.Filtered)
            {
                if (lifting) f.Filtered = false;
                continue;
            }
            if (!f.IsDown)
            {
                if (lifting) continue; // an ended touch left in place from an earlier frame
                if (filter != null && !filter(f.Index, t.position)) { f.Filtered = true; continue; }
                f.IsDown = true;
                f.StartPosition = f.Position = t.position;
                f.StartTime = Time.time;
                continue;
            }
            f.DeltaPosition = t.position - f.Position;
            f.Position = t.position;
            if (lifting) f.IsDown = false;
        }
        // A touch that is simply gone lifts its finger where it last was.
        foreach (Finger f in fingers)
        {
            if (f.Seen) continue;
            f.IsDown = false;
            f.Filtered = false;
        }
    }

    /// <summary>The fingers down now, by index.</summary>
    internal static List<Finger> DownFingers()
    {
        UpdateFrame();
        var down = new List<Finger>();
        foreach (Finger f in fingers) if (f.IsDown) down.Add(f);
        return down;
    }
}

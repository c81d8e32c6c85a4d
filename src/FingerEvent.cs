using UnityEngine;

/// <summary>
/// Struct containing gesture recognition information
/// </summary>
public class FingerEvent
{
    /// <summary>
    /// Name and raycast start non-null, so readers never see null before a detector fills them.
    /// </summary>
    string name = string.Empty;
    ScreenRaycastData raycast = new ScreenRaycastData();
    FingerEventDetector detector;
    FingerGestures.Finger finger;
    GameObject selection;

    public FingerEvent()
    {
    }

    public string Name { get { return name; } internal set { name = value; } }

    /// <summary>
    /// The detector that triggered the event
    /// </summary>
    public FingerEventDetector Detector { get { return detector; } internal set { detector = value; } }

    /// <summary>
    /// The current finger position
    /// </summary>
    public FingerGestures.Finger Finger { get { return finger; } internal set { finger = value; } }

    /// <summary>
    /// Default event position is the finger position
    /// </summary>
    public virtual Vector2 Position
    {
        // Throws NullReferenceException if read before Finger is set.
        get { return finger.Position; }
        internal set
        {
            // Subclasses that keep their own position must override both accessors, or setting it
            // throws.
            throw new System.NotSupportedException("Setting position is not supported on " + this.GetType());
        }
    }

    /// <summary>
    /// Selected object under the finger, if any
    /// </summary>
    public GameObject Selection { get { return selection; } internal set { selection = value; } }

    public ScreenRaycastData Raycast { get { return raycast; } internal set { raycast = value; } }
}

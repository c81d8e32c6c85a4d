// Stand-in for FingerGestures (the touch-gesture plug-in): Gesture, the base of every gesture, and its states.
using UnityEngine;

public enum GestureRecognitionState { Ready, Started, InProgress, Failed, Ended }

public enum ContinuousGesturePhase { None, Started, Updated, Ended }

public abstract class Gesture
{
    GestureRecognitionState state = GestureRecognitionState.Ready;
    GestureRecognitionState previousState = GestureRecognitionState.Ready;

    protected Gesture() { }

    /// <summary>The recognizer that owns this gesture; a change of State is reported to it.</summary>
    public GestureRecognizer Recognizer { get; internal set; }

    public GestureRecognitionState State
    {
        get { return state; }
        internal set
        {
            if (value == state) return;
            previousState = state;
            state = value;
            if (Recognizer != null) Recognizer.GestureStateChanged(this);
        }
    }

    public GestureRecognitionState PreviousState { get { return previousState; } }

    /// <summary>Where the gesture's finger(s) went down, in screen pixels.</summary>
    public Vector2 StartPosition { get; internal set; }

    /// <summary>Where the gesture's finger(s) are now, in screen pixels.</summary>
    public Vector2 Position { get; internal set; }

    /// <summary>Back to Ready without reporting a change.</summary>
    internal void ResetState()
    {
        state = previousState = GestureRecognitionState.Ready;
    }
}

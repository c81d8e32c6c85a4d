// Stand-in for FingerGestures (the touch-gesture plug-in): TapGesture and TapRecognizer.
using UnityEngine;

public class TapGesture : DiscreteGesture
{
    /// <summary>Time.time at which the tap was recognized.</summary>
    public float LastTapTime { get; internal set; }
}

/// <summary>
/// A tap: one finger goes down and lifts within MaxDuration seconds, having moved no more than
/// MoveTolerance pixels, with no other finger down meanwhile. Raised when the finger lifts.
/// </summary>
public class TapRecognizer : DiscreteGestureRecognizer<TapGesture>
{
    public float MaxDuration = 0.5f;
    public float MoveTolerance = 10f;

    FingerGestures.Finger finger;
    bool failed;

    public override string EventMessageName { get { return "OnTap"; } }

    protected override void Forget() { finger = null; }

    protected override void UpdateGesture(TapGesture gesture)
    {
        var down = FingerGestures.DownFingers();
        if (finger == null)
        {
            if (down.Count == 1) { finger = down[0]; failed = false; }
            return;
        }
        if (down.Count > 1 || (down.Count == 1 && down[0] != finger)) failed = true;
        if (Vector2.Distance(finger.Position, finger.StartPosition) > MoveTolerance) failed = true;
        if (Time.time - finger.StartTime > MaxDuration) failed = true;
        if (finger.IsDown) return;

        if (!failed)
        {
            gesture.StartPosition = finger.StartPosition;
            gesture.Position = finger.Position;
            gesture.LastTapTime = Time.time;
            gesture.State = GestureRecognitionState.Ended;
        }
        Reset(gesture);
        finger = null;
    }
}

// Stand-in for FingerGestures (the touch-gesture plug-in): SwipeGesture and SwipeRecognizer.
using UnityEngine;

public class SwipeGesture : DiscreteGesture
{
    /// <summary>From where the finger went down to where it lifted, in pixels.</summary>
    public Vector2 Move { get; internal set; }
    /// <summary>The main axis of Move.</summary>
    public FingerGestures.SwipeDirection Direction { get; internal set; }
}

/// <summary>
/// A swipe: one finger (no other down meanwhile) lifts having moved at least MinDistance pixels at
/// an average speed of at least MinVelocity pixels a second. Raised when the finger lifts.
/// </summary>
public class SwipeRecognizer : DiscreteGestureRecognizer<SwipeGesture>
{
    public float MinDistance = 50f;
    public float MinVelocity = 300f;

    FingerGestures.Finger finger;
    bool failed;

    public override string EventMessageName { get { return "OnSwipe"; } }

    protected override void Forget() { finger = null; }

    protected override void UpdateGesture(SwipeGesture gesture)
    {
        var down = FingerGestures.DownFingers();
        if (finger == null)
        {
            if (down.Count == 1) { finger = down[0]; failed = false; }
            return;
        }
        if (down.Count > 1 || (down.Count == 1 && down[0] != finger)) failed = true;
        if (finger.IsDown) return;

        Vector2 move = finger.Position - finger.StartPosition;
        float seconds = Mathf.Max(Time.time - finger.StartTime, 1e-4f);
        if (!failed && move.magnitude >= MinDistance && move.magnitude / seconds >= MinVelocity)
        {
            gesture.StartPosition = finger.StartPosition;
            gesture.Position = finger.Position;
            gesture.Move = move;
            gesture.Direction = Mathf.Abs(move.x) >= Mathf.Abs(move.y)
                ? (move.x > 0 ? FingerGestures.SwipeDirection.Right : FingerGestures.SwipeDirection.Left)
                : (move.y > 0 ? FingerGestures.SwipeDirection.Up : FingerGestures.SwipeDirection.Down);
            gesture.State = GestureRecognitionState.Ended;
        }
        Reset(gesture);
        finger = null;
    }
}

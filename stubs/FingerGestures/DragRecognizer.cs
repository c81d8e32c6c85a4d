// Stand-in for FingerGestures (the touch-gesture plug-in): DragGesture and DragRecognizer.
using UnityEngine;

public class DragGesture : ContinuousGesture
{
    /// <summary>Movement since the previous event of this drag (for Started: since the finger went down).</summary>
    public Vector2 DeltaMove { get; internal set; }
}

/// <summary>
/// A drag follows the first finger down. It starts (Phase Started) once that finger is MoveTolerance
/// pixels from where it went down, is raised again (Phase Updated) each frame the finger moves, and
/// ends (Phase Ended) when the finger lifts. Other fingers may be down meanwhile.
/// </summary>
public class DragRecognizer : ContinuousGestureRecognizer<DragGesture>
{
    public float MoveTolerance = 5f;

    FingerGestures.Finger finger;
    Vector2 lastPosition;

    public override string EventMessageName { get { return "OnDrag"; } }

    protected override void Forget() { finger = null; }

    protected override void UpdateGesture(DragGesture gesture)
    {
        if (finger == null)
        {
            var down = FingerGestures.DownFingers();
            if (down.Count == 0) return;
            finger = down[0];
            lastPosition = finger.StartPosition;
        }

        if (gesture.State == GestureRecognitionState.Ready)
        {
            if (Vector2.Distance(finger.Position, finger.StartPosition) >= MoveTolerance)
            {
                gesture.StartPosition = finger.StartPosition;
                Move(gesture);
                gesture.State = GestureRecognitionState.Started;
            }
            else if (!finger.IsDown)
            {
                finger = null;
                return;
            }
            if (finger.IsDown) return;
        }

        if (!finger.IsDown)
        {
            Move(gesture);
            gesture.State = GestureRecognitionState.Ended;
            Reset(gesture);
            finger = null;
        }
        else if (finger.Position != lastPosition)
        {
            Move(gesture);
            gesture.State = GestureRecognitionState.InProgress;
            RaiseEvent(gesture);
        }
    }

    void Move(DragGesture gesture)
    {
        gesture.Position = finger.Position;
        gesture.DeltaMove = finger.Position - lastPosition;
        lastPosition = finger.Position;
    }
}

// Stand-in for FingerGestures (the touch-gesture plug-in): PinchGesture and PinchRecognizer.
using UnityEngine;

public class PinchGesture : ContinuousGesture
{
    /// <summary>Change of the distance between the two fingers since the previous event, in pixels (apart is positive).</summary>
    public float Delta { get; internal set; }
}

/// <summary>
/// A pinch follows the first two fingers down. It starts (Phase Started) once their distance has
/// changed by MinDistance pixels from what it was when both were down, is raised again (Phase
/// Updated) each frame the distance changes, and ends (Phase Ended) when either finger lifts.
/// </summary>
public class PinchRecognizer : ContinuousGestureRecognizer<PinchGesture>
{
    public float MinDistance = 5f;

    FingerGestures.Finger first, second;
    float lastGap;

    public override string EventMessageName { get { return "OnPinch"; } }

    protected override void Forget() { first = second = null; }

    protected override void UpdateGesture(PinchGesture gesture)
    {
        if (gesture.State == GestureRecognitionState.Ready)
        {
            var down = FingerGestures.DownFingers();
            if (down.Count < 2) { Forget(); return; }
            if (first != down[0] || second != down[1])
            {
                first = down[0];
                second = down[1];
                lastGap = Gap();
                return;
            }
            if (Mathf.Abs(Gap() - lastGap) < MinDistance) return;
            gesture.StartPosition = (first.StartPosition + second.StartPosition) * 0.5f;
            Change(gesture);
            gesture.State = GestureRecognitionState.Started;
            return;
        }

        if (!first.IsDown || !second.IsDown)
        {
            Change(gesture);
            gesture.State = GestureRecognitionState.Ended;
            Reset(gesture);
            Forget();
        }
        else if (Gap() != lastGap)
        {
            Change(gesture);
            gesture.State = GestureRecognitionState.InProgress;
            RaiseEvent(gesture);
        }
    }

    float Gap() { return Vector2.Distance(first.Position, second.Position); }

    void Change(PinchGesture gesture)
    {
        float gap = Gap();
        gesture.Delta = gap - lastGap;
        gesture.Position = (first.Position + second.Position) * 0.5f;
        lastGap = gap;
    }
}

using UnityEngine;

/// <summary>
/// Base class for continuous gesture recognizers
/// </summary>
/// <typeparam name="T"></typeparam>
public abstract class ContinuousGestureRecognizer<T> : GestureRecognizerTS<T>
    where T : ContinuousGesture, new()
{
    protected ContinuousGestureRecognizer() : base()
    {
    }

    protected override void Reset(T gesture)
    {
        base.Reset(gesture);
    }

    protected override void OnStateChanged(Gesture sender)
    {
        base.OnStateChanged(sender);

        T gest = (T)(object)sender;

        // Nothing is raised here for InProgress.
        switch (gest.State)
        {
            case GestureRecognitionState.Started:
                RaiseEvent(gest);
                break;

            case GestureRecognitionState.Ended:
                RaiseEvent(gest);
                break;

            case GestureRecognitionState.Failed:
                {
                    // only raise the event if the gesture had left the Ready state before failing
                    if (gest.PreviousState != GestureRecognitionState.Ready)
                        RaiseEvent(gest);
                    break;
                }
        }
    }
}

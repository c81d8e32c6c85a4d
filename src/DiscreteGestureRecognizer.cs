using UnityEngine;

/// <summary>
/// Base class for discrete gesture recognizers
/// </summary>
/// <typeparam name="T">Gesture type</typeparam>
public abstract class DiscreteGestureRecognizer<T> : GestureRecognizerTS<T>
    where T : DiscreteGesture, new()
{
    protected DiscreteGestureRecognizer() : base()
    {
    }

    protected override void OnStateChanged(Gesture sender)
    {
        base.OnStateChanged(sender);

        T gest = (T)(object)sender;
        // Only Ended raises the event; a failed discrete gesture is dropped silently.
        if(gest.State == GestureRecognitionState.Ended)
            RaiseEvent(gest);
    }
}

// Stand-in for FingerGestures (the touch-gesture plug-in): GestureRecognizer and GestureRecognizerTS<T>, the recognizer bases.
using System;
using UnityEngine;

public abstract class GestureRecognizer : MonoBehaviour
{
    internal abstract void GestureStateChanged(Gesture gesture);
}

/// <summary>
/// A recognizer keeps one gesture of type T. Each frame (Update) it reads the fingers and moves the
/// gesture's state; src's Discrete/ContinuousGestureRecognizer decide in OnStateChanged which changes
/// raise the gesture. Raising calls OnGesture and sends the message (e.g. "OnTap") with the gesture
/// to the recognizer's own GameObject.
/// </summary>
public abstract class GestureRecognizerTS<T> : GestureRecognizer where T : Gesture, new()
{
    T gesture;

    public event Action<T> OnGesture;

    protected GestureRecognizerTS() { }

    /// <summary>The message sent with the gesture, e.g. "OnTap".</summary>
    public abstract string EventMessageName { get; }

    protected T CurrentGesture
    {
        get
        {
            if (gesture == null) gesture = new T { Recognizer = this };
            return gesture;
        }
    }

    protected virtual void Reset(T gesture)
    {
        gesture.ResetState();
    }

    protected virtual void OnStateChanged(Gesture sender) { }

    internal override void GestureStateChanged(Gesture gesture) { OnStateChanged(gesture); }

    protected void RaiseEvent(T gesture)
    {
        if (OnGesture != null) OnGesture(gesture);
        gameObject.SendMessage(EventMessageName, gesture);
    }

    /// <summary>One frame of recognition over the fingers down now.</summary>
    protected abstract void UpdateGesture(T gesture);

    /// <summary>Forgets the fingers the recognizer was following.</summary>
    protected abstract void Forget();

    void Update()
    {
        FingerGestures.UpdateFrame();
        UpdateGesture(CurrentGesture);
    }

    void OnDisable()
    {
        Forget();
        if (gesture != null) Reset(gesture);
    }
}

using UnityEngine;

/// <summary>
/// Base class for continuous gestures (gestures that are recognized over several frames), like dragging, holding, etc.
/// </summary>
public abstract class ContinuousGesture : Gesture
{
    protected ContinuousGesture() : base() { }

    /// <summary>
    /// Continuous gestures can be in one of three phases: Started, InProgress or Ended
    /// </summary>
    public ContinuousGesturePhase Phase
    {
        get
        {
            switch (State)
            {
                case GestureRecognitionState.Started:
                    return ContinuousGesturePhase.Started;

                case GestureRecognitionState.InProgress:
                    return ContinuousGesturePhase.Updated;

                // Failed maps to Ended, so handlers see a failed gesture as finished; states such
                // as Ready give None.
                case GestureRecognitionState.Failed:
                case GestureRecognitionState.Ended:
                    return ContinuousGesturePhase.Ended;
            }

            return ContinuousGesturePhase.None;
        }
    }
}

using System;
using UnityEngine;

/// <summary>
/// Base class for all gestures that are discretely recognized over 1 frame: Tap, Double-Tap, Swipe, etc..
/// </summary>
public class DiscreteGesture : Gesture
{
    /// <summary>
    /// Recognized within one frame, so it has no phases to report.
    /// </summary>
    public DiscreteGesture() : base() { }
}

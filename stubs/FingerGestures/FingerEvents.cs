// Stand-in for FingerGestures (the touch-gesture plug-in): the finger-event types src names (FingerEventDetector, FingerHoverEvent, FingerHoverPhase, ScreenRaycastData).
using UnityEngine;

/// <summary>Base of the plug-in's finger-event detectors; src only names the type (FingerEvent.Detector).</summary>
public abstract class FingerEventDetector : MonoBehaviour { }

public enum FingerHoverPhase { None, Enter, Exit }

/// <summary>The argument of the "OnFingerHover" message. No detector in src sends it.</summary>
public class FingerHoverEvent : FingerEvent
{
    public FingerHoverPhase Phase { get; internal set; }

    /// <summary>
    /// STAND-IN ONLY, not the plug-in's API: the plug-in's hover detector (a scene part that src never
    /// names) reports that a finger came over the object or left it; the object gets "OnFingerHover".
    /// </summary>
    public static void ReportHover(GameObject selection, FingerHoverPhase phase)
    {
        selection.SendMessage("OnFingerHover", new FingerHoverEvent { Phase = phase, Selection = selection });
    }
}

/// <summary>What a finger's screen raycast hit; src only names the type (FingerEvent.Raycast).</summary>
public struct ScreenRaycastData { }

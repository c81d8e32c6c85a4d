using UnityEngine;

/// <summary>
/// The component that O2AnimationButton requires beside it.
/// </summary>
public class AnimationSounds : MonoBehaviour
{
}

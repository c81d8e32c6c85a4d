// Stand-in for FXMaker's NcEffectBehaviour: the base of effect scripts that follow their effect's speed and activation.
using UnityEngine;

public class NcEffectBehaviour : MonoBehaviour
{
    /// <summary>Called by NsEffectManager.AdjustSpeedRuntime on each effect script of the effect.</summary>
    public virtual void OnUpdateEffectSpeed(float fSpeedRate, bool bRuntime) { }

    /// <summary>Called by NsEffectManager.SetActiveRecursively on each effect script of the effect.</summary>
    public virtual void OnSetActiveRecursively(bool bActive) { }
}

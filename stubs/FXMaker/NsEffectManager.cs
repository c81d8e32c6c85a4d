// Stand-in for FXMaker's NsEffectManager: changes an effect's speed or activation and tells its effect scripts.
using UnityEngine;

public static class NsEffectManager
{
    /// <summary>Tells every effect script in target and its children the new speed rate, at runtime.</summary>
    public static void AdjustSpeedRuntime(GameObject target, float fSpeedRate)
    {
        if (target == null) return;
        foreach (NcEffectBehaviour effect in target.GetComponentsInChildren<NcEffectBehaviour>(true))
            effect.OnUpdateEffectSpeed(fSpeedRate, true);
    }

    /// <summary>Tells every effect script in target and its children, then sets the whole hierarchy active or inactive.</summary>
    public static void SetActiveRecursively(GameObject target, bool bActive)
    {
        if (target == null) return;
        foreach (NcEffectBehaviour effect in target.GetComponentsInChildren<NcEffectBehaviour>(true))
            effect.OnSetActiveRecursively(bActive);
        target.SetActiveRecursively(bActive);
    }
}

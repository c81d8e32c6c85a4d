// Stand-in for FXMaker's NsEffectManager: changes an effect's speed or activation and tells its effect scripts.
using System;
using UnityEngine;

public static class NsEffectManager
{
    /// <summary>Tells every effect script in target and its children the new speed rate, at runtime.</summary>
    public static void AdjustSpeedRuntime(GameObject target, float fSpeedRate)
    {
        if (target == null) return;
        ForEachObject(target.transform, go =>
        {
            foreach (NcEffectBehaviour effect in go.GetComponents<NcEffectBehaviour>()) effect.OnUpdateEffectSpeed(fSpeedRate, true);
        });
    }

    /// <summary>Tells every effect script in target and its children, and sets each of those objects active or inactive.</summary>
    public static void SetActiveRecursively(GameObject target, bool bActive)
    {
        if (target == null) return;
        ForEachObject(target.transform, go =>
        {
            foreach (NcEffectBehaviour effect in go.GetComponents<NcEffectBehaviour>()) effect.OnSetActiveRecursively(bActive);
        });
        ForEachObject(target.transform, go => go.SetActive(bActive));
    }

    static void ForEachObject(Transform t, Action<GameObject> action)
    {
        action(t.gameObject);
        for (int i = 0; i < t.childCount; i++) ForEachObject(t.GetChild(i), action);
    }
}

using UnityEngine;

/// <summary>
/// Base of every panel script: the panels that UIMgr shows and the singletons built on
/// SingletonMonoBase. Subclasses extend OnDestroy.
/// </summary>
public class BaseUI : MonoBehaviour
{
    protected virtual void OnDestroy()
    {

    }
}

/*
 * Exposes this GameObject's T component as a static Instance, set in Awake and cleared on destroy,
 * so it is null before Awake.
 */
using UnityEngine;

public class SingletonMonoBase<T> : BaseUI where T : BaseUI
{
    private static T mInstance;
    public static T Instance { 
        get
        {
            return mInstance;
        }
    }

    private void Awake()
    {
        mInstance = GetComponent<T>();
        // Awake is private, so subclasses hook in by overriding OnAwake.
        OnAwake();
    }

    protected virtual void OnDestroy()
    {
        mInstance = null;
    }

    protected virtual void OnAwake()
    { 
    
    }
}

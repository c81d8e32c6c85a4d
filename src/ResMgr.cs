using System.Collections;
using UnityEngine;

/// <summary>
/// Loads an asset that ships with the app (Resources) by name and tells the listener through Finish
/// or Failure.
/// </summary>
public class ResMgr : MonoBehaviour
{
    private static ResMgr _instance;

    public static ResMgr Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = new GameObject("ResMgr").AddComponent<ResMgr>();
            }
            return _instance;
        }
    }

    /// <summary>
    /// The only caller (the free book's models) passes null for any type, false and true; the load
    /// is always asynchronous and nothing is kept.
    /// </summary>
    public void Load(string name, IResLoadListener listener, System.Type type, bool keepInMemory, bool isAsync)
    {
        StartCoroutine(LoadRes(name, listener, type ?? typeof(Object)));
    }

    IEnumerator LoadRes(string name, IResLoadListener listener, System.Type type)
    {
        ResourceRequest request = Resources.LoadAsync(name, type);
        yield return request;
        if (listener == null)
        {
            yield break;
        }
        if (request.asset == null)
        {
            Log.Error("ResMgr cannot load " + name);
            listener.Failure();
            yield break;
        }
        listener.Finish(request.asset);
    }
}

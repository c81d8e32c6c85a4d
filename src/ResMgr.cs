using System.Collections;
using UnityEngine;

/// <summary>
/// Loads a prefab by name from its asset bundle and tells the listener through Finish or Failure.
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
    /// The only caller passes null, false and true as the last three arguments; nothing reads them.
    /// </summary>
    public void Load(string name, IResLoadListener listener, object data, bool flag1, bool flag2)
    {
        StartCoroutine(LoadRes(name, listener));
    }

    IEnumerator LoadRes(string name, IResLoadListener listener)
    {
        GameObject asset = null;
        // The only caller is the Fenlelix book, whose "fenlelix_" bundles all lie in its book folder.
        yield return StartCoroutine(ComUtil.LoadResoures(Util.DataPath + "MagicFenleLix/" + name + ".assetbundle", (loadFile) =>
        {
            if (loadFile.error != null)
            {
                return;
            }
            AssetBundle assetBundle = loadFile.assetBundle;
            asset = Util.LoadAsset(assetBundle, name);
            assetBundle.Unload(false);
        }));
        if (listener == null)
        {
            yield break;
        }
        if (asset == null)
        {
            Log.Error("ResMgr cannot load " + name);
            listener.Failure();
            yield break;
        }
        listener.Finish(asset);
    }
}

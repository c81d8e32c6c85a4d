/*
 * On start, loads the cloud main panel asset bundle, instantiates its prefab under the UI Root
 * object and attaches UICloudMainPanel to it.
 */
using UnityEngine;

public class SceneMgr : SingletonMonoBase<SceneMgr>,UIMgr.ILoadUIListener
{
    void Start()
    {
        StartCoroutine (ComUtil.LoadResoures(Util.DataPath + "uiprefabs/cloudar/UICloudMainPanel.assetbundle", th));
    }

    public void FiniSh(BaseUI ui)
    {

    }

    public void Failure()
    {

    }

    private static ComUtil.LoadingFinishDownload th = (loadFile) =>
    {
        AssetBundle asset = loadFile.assetBundle;
        GameObject clip = Util.LoadAsset(asset, "UICloudMainPanel");
        GameObject temp = Object.Instantiate(clip) as GameObject;
        Util.SetTransform(temp, GameObject.Find("UI Root"));
        temp.AddComponent<UICloudMainPanel>();
        // Unload(false) frees the bundle data but keeps the instantiated panel alive.
        asset.Unload(false);
    };
}

using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Shows, hides and destroys the panels by name: a panel's bundle is loaded from the downloaded
/// resources, put under "UI Root", given its script, and kept under its name.
/// </summary>
public class UIMgr : MonoBehaviour
{
    public interface ILoadUIListener
    {
        void FiniSh(BaseUI ui);
        void Failure();
    }

    /// <summary>
    /// The folder of each panel's bundle under Util.DataPath, as the code loads them elsewhere.
    /// </summary>
    static readonly Dictionary<string, string> panelFolders = new Dictionary<string, string>
    {
        { "UIMainPanel", "uiprefabs/home/" },
        { "UIScannerCodePanel", "uiprefabs/home/" },
        { "UIPopUpWindow", "uiprefabs/home/" },
        { "UIAccountInfo", "uiprefabs/setting/" },
        { "UIFeedbackPanel", "uiprefabs/setting/" },
        { "UIInstructionsPanel", "uiprefabs/setting/" },
        { "UILeaderboardPanel", "uiprefabs/setting/" },
        { "UIModfiyPassWordPanel", "uiprefabs/setting/" },
        { "UISettingPanel", "uiprefabs/setting/" },
        { "lessionsPanel", "uiprefabs/test/" },
        { "testPanel", "uiprefabs/test/" },
    };

    private static UIMgr _instance;
    private Dictionary<string, BaseUI> _panels = new Dictionary<string, BaseUI>();

    public static UIMgr Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = new GameObject("UIMgr").AddComponent<UIMgr>();
            }
            return _instance;
        }
    }

    /// <summary>
    /// Shows the named panel with the given script, loading it the first time, then tells the
    /// listener. The callers pass null and false as the last two arguments; nothing reads them.
    /// </summary>
    public void ShowUI(string name, System.Type script, ILoadUIListener listener, object data = null, bool flag = false)
    {
        BaseUI ui;
        if (_panels.TryGetValue(name, out ui) && ui != null)
        {
            ui.gameObject.SetActive(true);
            if (listener != null)
            {
                listener.FiniSh(ui);
            }
            return;
        }
        StartCoroutine(LoadUI(name, script, listener));
    }

    IEnumerator LoadUI(string name, System.Type script, ILoadUIListener listener)
    {
        string folder;
        BaseUI ui = null;
        if (panelFolders.TryGetValue(name, out folder))
        {
            yield return StartCoroutine(ComUtil.LoadResoures(Util.DataPath + folder + name + ".assetbundle", (loadFile) =>
            {
                if (loadFile.error != null)
                {
                    return;
                }
                AssetBundle assetBundle = loadFile.assetBundle;
                GameObject panel = Instantiate(Util.LoadAsset(assetBundle, name)) as GameObject;
                panel.name = name;
                Util.SetTransform(panel, GameObject.Find("UI Root"));
                ui = panel.AddComponent(script) as BaseUI;
                assetBundle.Unload(false);
            }));
        }
        if (ui == null)
        {
            Log.Error("UIMgr cannot load " + name);
            if (listener != null)
            {
                listener.Failure();
            }
            yield break;
        }
        _panels[name] = ui;
        if (listener != null)
        {
            listener.FiniSh(ui);
        }
    }

    public void HideUI(string name)
    {
        BaseUI ui;
        if (_panels.TryGetValue(name, out ui) && ui != null)
        {
            ui.gameObject.SetActive(false);
        }
    }

    public void DestroyUI(string name)
    {
        BaseUI ui;
        if (_panels.TryGetValue(name, out ui))
        {
            _panels.Remove(name);
            if (ui != null)
            {
                Destroy(ui.gameObject);
            }
        }
    }
}

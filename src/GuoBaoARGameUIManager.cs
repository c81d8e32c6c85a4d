/*
 * Loads UI panels and model bundles through GuoBaoARABManager and places them in the scene. While
 * enabled, it subscribes to the baseLoad4assets event and sorts each returned bundle by name. The
 * main panel is instantiated and shown under "UI Root", and the share panel is instantiated but
 * kept hidden. The video bundle goes to LoadVideoSuccess subscribers, and any other name is stored
 * in GuoBaoARGameResourcesManager.ModelResourceDic. getInstance creates a "UIManager" object on
 * first use.
 */
using System;
using UnityEngine;
using DG.Tweening;

public class GuoBaoARGameUIManager : MonoBehaviour
{
    public delegate void LoadVideo(AssetBundle videoAB);
    public static event LoadVideo LoadVideoSuccess;
    [HideInInspector]
    public GameObject _gameMainPanel;
    [HideInInspector]
    public GameObject _shareGamePanel;

    private Transform _uiParent;

    private static GuoBaoARGameUIManager _instance = null;

    /// <summary>
    /// 获取UI管理器的实例对象
    /// </summary>
    /// <returns>UI的实例对象</returns>
    public static GuoBaoARGameUIManager getInstance()
    {
        // _instance is only assigned here, so the first call creates the object and later calls
        // reuse it.
        if (_instance == null)
        {
            GameObject go = new GameObject("UIManager");
            _instance = go.AddComponent<GuoBaoARGameUIManager>();
        }
        return _instance;
    }

    void OnEnable()
    {
        GuoBaoARABManager.baseLoad4assets +=loadUIPanelResourceCallBack;
        // "UI Root" must exist when this component is enabled, because ShowPanel parents every
        // panel under it.
        _uiParent = GameObject.Find("UI Root").transform;
    }

    void OnDisable()
    {
        // Unsubscribing on disable stops a disabled manager from receiving bundles, and it keeps a
        // later re-enable from adding the handler twice.
        GuoBaoARABManager.baseLoad4assets -=loadUIPanelResourceCallBack;
    }

    /// <summary>
    /// 显示指定的资源
    /// </summary>
    /// <param name="g">要显示的UI面板</param>
    public void ShowPanel(GameObject g)
    {
        if (g != null)
        {
            // StartsWith is used because Instantiate names copies with a "(Clone)" suffix. The
            // screenshot is assigned before activation, so the panel shows it as soon as it
            // appears.
            if (g.name.StartsWith("GuoBaoARsharePanel"))
            {
                g.GetComponent<GuoBaoARsharePanel>()._photo.mainTexture = GuoBaoARGameResourcesManager.screenShot;
            }
            g.SetActive(true);
            // Setting transform.parent keeps the world transform, so local position and scale are
            // reset to put the panel at the root's origin at unit scale.
            g.transform.parent = _uiParent;
            g.transform.localPosition = Vector3.zero;
            g.transform.localScale = Vector3.one;


        }         
    }

    /// <summary>
    /// 关闭正在显示的面板
    /// </summary>
    /// <param name="g">要关闭的面板</param>
    public void HidePanel(GameObject g)
    {
        if (g != null)
        {
            g.SetActive(false);
        }
    }

    /// <summary>
    /// 通过资源管理器调用资源管理器加载UI面板资源
    /// </summary>
    /// <param name="panelName">要加载的面板的名称</param>
    public void loadUIPanelResource(string panelName,GuoBaoARGameLogic.ResourcePathState state)
    {
        GuoBaoARABManager.getInstance().loadUIPanel(panelName,state);
    }

    private void loadUIPanelResourceCallBack(AssetBundle ab, string panelName,GuoBaoARGameLogic.ResourcePathState state)
    {
        UnityEngine.Debug.Log("加载UI 的回调函数" + ab + "------" + panelName);
        // A failed load is logged and dropped, and no panel or dictionary entry is created.
        if (ab == null)
        {
            UnityEngine.Debug.Log("加载资源包出错！");
            return;
        }
        switch (panelName)
        {
            case "GuoBaoARGameMainPanel":

                _gameMainPanel = Instantiate(ab.mainAsset) as GameObject;
                ShowPanel(_gameMainPanel);

                break;
            case "GuoBaoARsharePanel":
                _shareGamePanel = Instantiate(ab.mainAsset) as GameObject;
                HidePanel(_shareGamePanel);
                break;
            case "GuoBaoARVideo":
                // An event with no subscribers is null, so this check prevents an exception.
                if (LoadVideoSuccess != null)
                {
                    LoadVideoSuccess(ab);
                }

                break;
            default:
                // Dictionary.Add throws if a bundle with the same name is returned twice.
                GuoBaoARGameResourcesManager.ModelResourceDic.Add(panelName, ab);
                break;
        }
    }

}

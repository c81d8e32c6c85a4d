using UnityEngine;


/// <summary>
/// Tuutle main UI panel.
/// 萌童长大的识别Tutule分两部分:
/// 1.首页上的五大分类的入口
/// 2.进入后的识别场景
/// 这个脚本控制第一部分的UI.即隐藏最初的首页ui,显示识别场景的UI.
/// </summary>
public class tuutleUiManager : MonoBehaviour
{

    /// <summary>
    /// The _fenlelix main panel.UIFenlelixMainPanel
    /// 这个UI由不同的对象组成,有AR返回按钮,拍照按钮,视频录制,以及标签
    /// 但这些都在TutuleMainScenesLogic中控制.
    /// </summary>
    GameObject _fenlelixMainPanel;

    GameObject _renderCamera;
    /// <summary>
    /// The _ui root.
    /// </summary>
    private UIRoot _uiRoot;

    // Use this for initialization
    void Start()
    {
        // The child must be named UIFenlelixMainPanel.
        _fenlelixMainPanel = transform.FindChild("UIFenlelixMainPanel").gameObject;
        _renderCamera = GameObject.Find("RenderCamera");
        _uiRoot = transform.GetComponent<UIRoot>();
    }

    void Update()
    {

    }


    /// <summary>
    /// 显示识别场景.
    /// </summary>
    public void ShowFenlelixMain()
    {
        // Same landscape orientation and 960x540 size as FenlelixMainScenesLogic.Start. Keep the two
        // in step.
        _fenlelixMainPanel.SetActive(true);
        _renderCamera.SetActive(true);
        Screen.orientation = ScreenOrientation.LandscapeLeft;
        _uiRoot.manualWidth = 960;
        _uiRoot.manualHeight = 540;
    }
}

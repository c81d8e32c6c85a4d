/*
 * Feedback form. OnSubmit requires both the question and the contact text. It then shows the
 * loading overlay and sends them with the stored phone and the device model. afterFeekback reports
 * the outcome through TipsManager and reopens the settings panel on success. Cancel or Escape
 * reopens settings and hides this panel through UIMgr, and OnHide clears both fields.
 */
using UnityEngine;
using LitJson;

public class UIFeedbackPanel : SingletonMonoBase<UIFeedbackPanel>, UIMgr.ILoadUIListener
{

    private UISprite cancel;
    private UILabel questionl;
    private UILabel contact;
    private UILabel device;
    private UISprite submit;
    private UISprite top;
    // Use this for initialization

    public static void load()
    {
        // Opens this panel through UIMgr with its name, type and singleton instance.
        UIMgr.Instance.ShowUI(UIPanelName.UIFeedbackPanel, typeof(UIFeedbackPanel), SingletonMonoBase<UIFeedbackPanel>.Instance, null, false);
    }

    void Start()
    {
        GameObject uiroot = GameObject.Find("UI Root");
        cancel = transform.FindChild("top/cancel").GetComponent<UISprite>();
        questionl = transform.FindChild("questionlSprite/Label").GetComponent<UILabel>();
        contact = transform.FindChild("contactSprite/Label").GetComponent<UILabel>();
        submit = transform.FindChild("submit").GetComponent<UISprite>();
        top = transform.FindChild("top").GetComponent<UISprite>();
        // Pins the top bar's left and right edges to the root's. Both its bottom and top edges are
        // pinned to the root's top edge, with offsets of -85 and 7, so the bar stays at the top of
        // the screen at any size.
        ComUtil.changeAnchor(top.transform, uiroot.transform, "left", "left", 0);
        ComUtil.changeAnchor(top.transform, uiroot.transform, "right", "right", 0);
        ComUtil.changeAnchor(top.transform, uiroot.transform, "bottom", "top", -85);
        ComUtil.changeAnchor(top.transform, uiroot.transform, "top", "top", 7);
        UIEventListener.Get(cancel.gameObject).onClick += OnCancel;
        UIEventListener.Get(submit.gameObject).onClick += OnSubmit;
    }

    public void OnCancel(GameObject go)
    {
        UISettingPanel.load();
        UIMgr.Instance.HideUI(UIPanelName.UIFeedbackPanel);
    }

    /// <summary>
    /// on feedback to server
    /// </summary>
    /// <param name="go"></param>
    private void OnSubmit(GameObject go)
    {
        Debug.Log("feedback   OnSubmit model" + SystemInfo.deviceModel);
        // The question is checked before the contact, so with both empty only the question tip is
        // shown.
        if (questionl.text.Length == 0)
        {
            TipsManager._instance.OnsetTips("请输入反馈信息", "错误", 2);
            return;
        }
        if (contact.text.Length == 0)
        {
            TipsManager._instance.OnsetTips("请输入联系方式", "错误", 2);
            return;
        }
        UILoadingPanel.OnInstance().OnShow(0);

        // The device model is read from SystemInfo at send time, not from the unused device label.
        StartCoroutine(ConnectionToolPro.OnFeedback(afterFeekback,"feedback",
            PlayerPrefs.GetString(Constance.TELEPHONE), SystemInfo.deviceModel, contact.text, questionl.text));
    }

    private void afterFeekback(WWW data)
    {
        if (data.error != null)
        {
            TipsManager._instance.OnsetTips("连接服务器失败", "错误", 2);
        }
        else
        {
            Debug.Log(data.text.ToString());
            JsonData jd = JsonMapper.ToObject(data.text);
            // Only id "100" counts as success; any other id shows the server's msg with an error
            // title.
            if (jd["id"].ToString().Equals("100"))
            {
                TipsManager._instance.OnsetTips("反馈成功", "恭喜", 2);
                UISettingPanel.load();
            }
            else
            {
                TipsManager._instance.OnsetTips(jd["msg"].ToString(), "错误", 2);
            }

        }
    }

    public void OnShow()
    {
        this.gameObject.SetActive(true);
    }

    public void OnHide()
    {
        // Clears both fields before deactivating, so the form is empty when it is shown again.
        contact.text = string.Empty;
        questionl.text = string.Empty;
        this.gameObject.SetActive(false);
    }

    // Update is called once per frame
    void Update()
    {
        // Escape follows the same path as the cancel button.
        if (Input.GetKeyUp(KeyCode.Escape))
        {
            OnCancel(null);
        }
    }

    public void FiniSh(BaseUI ui)
    { }

    public void Failure() { }
}

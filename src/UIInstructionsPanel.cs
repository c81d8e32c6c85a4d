/*
 * Instructions screen that behaves by where it was opened from. If a UISettingPanel singleton
 * exists, the OK button is hidden and cancel returns to settings. Otherwise OK loads the CloudAR
 * scene and cancel calls RegisterManager.OnShowPlayerOfScene. Two website sprites open the URL
 * written in their child label.
 */
using UnityEngine;

public class UIInstructionsPanel : SingletonMonoBase<UIInstructionsPanel>, UIMgr.ILoadUIListener
{
    private UISprite cancel;
    private UITexture whiteBG;
    private UIPanel ScrollView;
    public UISprite kapianwebsite;
    public UISprite fenlelixWebSite;
    private UISprite topBG;
    private UISprite okBtn;

    public static void load()
    {
        // Opens this panel through UIMgr with its name, type and singleton instance.
        UIMgr.Instance.ShowUI(UIPanelName.UIInstructionsPanel, typeof(UIInstructionsPanel), SingletonMonoBase<UIInstructionsPanel>.Instance, null, false);
    }

    // Use this for initialization
    void Start()
    {
        kapianwebsite = transform.FindChild("Scroll View/Panel/1/website").GetComponent<UISprite>();
        fenlelixWebSite = transform.FindChild("Scroll View/Panel/1/tutulewebsite").GetComponent<UISprite>();
        okBtn = transform.FindChild("Scroll View/Panel/okBtn").GetComponent<UISprite>();
        GameObject uiroot = GameObject.Find("UI Root");
        // The Unity object's truth test decides whether settings is the caller; the same test in
        // OnCancel picks where to go back to.
        if (SingletonMonoBase<UISettingPanel>.Instance)
        {
            okBtn.gameObject.SetActive(false);
        }
        else
        {
            okBtn.gameObject.SetActive(true);
        }
        cancel = transform.FindChild("top/cancel").GetComponent<UISprite>();
        UIEventListener.Get(cancel.gameObject).onClick += OnCancel;
        UIEventListener.Get(kapianwebsite.gameObject).onClick += OnOpenKaPianWebsite;
        UIEventListener.Get(fenlelixWebSite.gameObject).onClick += OnOpenFenlelixWebSite;
        UIEventListener.Get(okBtn.gameObject).onClick += OnOKBtn;
    }

    private void OnOKBtn(GameObject go)
    {
        Application.LoadLevel(SceneName.CloudAR);
    }

    private void OnOpenKaPianWebsite(GameObject go)
    {
        // The URL is the text of the first UILabel under the clicked sprite, so changing that
        // label changes the link it opens.
        Application.OpenURL(go.GetComponentInChildren<UILabel>().text);
    }
    private void OnOpenFenlelixWebSite(GameObject go)
    {
        Application.OpenURL(go.GetComponentInChildren<UILabel>().text);
    }
    private void OnCancel(GameObject go)
    {
        //这里说明是从设置里面来的，
        if (SingletonMonoBase<UISettingPanel>.Instance)
        {
            SingletonMonoBase<UISettingPanel>.Instance.OnShow();
        }
        else
        {
            RegisterManager.OnShowPlayerOfScene();
        }
        // Both branches end by destroying this panel, not just hiding it, so the next open builds
        // it again.
        Destroy(this.gameObject);
    }

    public void OnShow()
    {
        this.gameObject.SetActive(true);
    }
    public void OnHide()
    {
        this.gameObject.SetActive(false);
    }
    // Update is called once per frame
    void Update()
    {
        // Escape takes the same branch-dependent path as the cancel button.
        if (Input.GetKeyUp(KeyCode.Escape))
        {
            OnCancel(null);
        }
    }

    public void FiniSh(BaseUI ui)
    { }

    public void Failure() { }
}

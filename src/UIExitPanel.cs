/*
 * Logout confirmation dialog. OnInstance creates it on demand from a Resources prefab. Cancel or
 * Escape just closes it. OnSure clears the login flags, tears down the settings, account and
 * leaderboard panels, calls RegisterManager.OnShowPlayerOfScene and then destroys itself.
 */
using UnityEngine;

public class UIExitPanel : SingletonMonoBase<UIExitPanel>, UIMgr.ILoadUIListener
{
    /// <summary>
    /// Cached by OnInstance and cleared in OnDestroy, apart from the base singleton's Instance.
    /// </summary>
    private static UIExitPanel _instance;

    private UISprite close;

    private UISprite cancel;

    private UISprite sure;

    public static UIExitPanel OnInstance()
    {
        if (_instance == null)
        {
            // OnInstance expects the Resources prefab to already carry a UIExitPanel.
            // UIAccountInfo builds the dialog from a bundle and adds the component instead, so
            // that path does not set _instance.
            GameObject obj = (GameObject)Instantiate(Resources.Load("uiprefabs/setting/UIExitPanel"));
            obj.name = "UIExitPanel";
            obj.transform.parent = GameObject.Find("UI Root").transform;
            obj.transform.localPosition = Vector3.zero;
            obj.transform.localScale = Vector3.one;
            _instance = obj.GetComponent<UIExitPanel>();
        }
        return _instance;
    }
    // Use this for initialization
    void Start()
    {
        cancel = transform.FindChild("cancel").GetComponent<UISprite>();
        sure = transform.FindChild("sure").GetComponent<UISprite>();
        UIEventListener.Get(cancel.gameObject).onClick += OnClose;
        UIEventListener.Get(sure.gameObject).onClick += OnSure;
    }

    private void OnClose(GameObject go)
    {
        Destroy(this.gameObject);
    }

    /// <summary>
    /// When LOGIN OUT
    /// </summary>
    /// <param name="go"></param>
    private void OnSure(GameObject go)
    {
        // The login flags are reset first, then the UIMgr-managed panels are destroyed, then the
        // singleton objects directly, and this dialog last. Constance.phone is reset to a fixed
        // literal.
        PlayerPrefs.SetString("isLogin", "0");
        Constance.phone = "18888888888";
        Constance.isSkip = true;

        Util.SetString("isRegister", "0");
        UIMgr.Instance.DestroyUI(UIPanelName.UISettingPanel);
        UIMgr.Instance.DestroyUI(UIPanelName.UIAccountInfo);
        UIMgr.Instance.DestroyUI(UIPanelName.UILeaderboardPanel);
        RegisterManager.OnShowPlayerOfScene();
        Destroy(SingletonMonoBase<UISettingPanel>.Instance.gameObject);
        Destroy(SingletonMonoBase<UIAccountInfo>.Instance.gameObject);
        Destroy(this.gameObject);
    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetKeyUp(KeyCode.Escape))
        {
            OnClose(null);
        }
    }

    void OnDestroy()
    {
        // Destroys the cached component and clears the reference, so the next OnInstance call
        // builds a new dialog.
        Destroy(_instance);
        _instance = null;
    }

    public void FiniSh(BaseUI ui)
    {
        // Hides the account panel through UIMgr and closes this dialog.
        UIMgr.Instance.HideUI(UIPanelName.UIAccountInfo);
        Destroy(this.gameObject);
    }

    public void Failure() { }
}

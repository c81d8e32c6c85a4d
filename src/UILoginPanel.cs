/*
 * Runs a phone-and-password login panel that is loaded from an asset bundle, attached under "UI
 * Root", and kept in the static _instance. Start registers the panel and calls OnShow, which runs
 * init once to find child widgets and wire button handlers. It then refills the inputs from stored
 * preferences. A login checks the input locally first. Offline, it compares the input with the
 * stored credentials; online, it sends a request whose reply goes to afterLogin. The other buttons
 * open the register or find-password screens, skip straight to the main interface, or go back to
 * the panel named in Constance.goBackPanel.
 */
using System.Text.RegularExpressions;
using LitJson;
using UnityEngine;

public class UILoginPanel : MonoBehaviour
{
    public static UILoginPanel _instance = null;
    UIInput telePhone;
    UIInput passWord;

    UILabel forgetPassWord;
    UISprite landingBtn;
    UISprite cancel;
    UISprite topBG;
    UISprite skipBtn;
    UISprite registerBtn;

    bool isInit = false;

    /// <summary>
    /// Declared but never assigned or read in the code below.
    /// </summary>
    private static ComUtil.LoadingFinishDownload lz;

    /// <summary>
    /// The bundle loads in a coroutine, so on the first call this returns the current null and
    /// _instance is set only later, in the callback (and again in Start). Callers must not use the
    /// return value right after the first call.
    /// </summary>
    public static UILoginPanel OnInstance(MonoBehaviour mono)
    {
        if (_instance == null)
        {
            mono.StartCoroutine(ComUtil.LoadResoures(Util.DataPath + "uiprefabs/Register/register/loginPanel.assetbundle", new ComUtil.LoadingFinishDownload(loadFile =>
            {
                AssetBundle bundle = loadFile.assetBundle;
                GameObject uiPrefab = Util.LoadAsset(bundle, "loginPanel");
                GameObject game = (GameObject)Object.Instantiate(uiPrefab);
                _instance = game.GetComponent<UILoginPanel>();
                Util.SetTransform(game, GameObject.Find("UI Root"));
                // Unload(false) frees the bundle's data but keeps the instantiated panel alive.
                bundle.Unload(false);
            })));
        }

        return _instance;
    }

    /// <summary>
    /// 初始化视图
    /// </summary>
    private void initView()
    {
        // PlayerPrefs.GetString returns an empty string when the key is missing, so an absent
        // phone leaves the input as it is.
        if(!string.IsNullOrEmpty(PlayerPrefs.GetString(Constance.TELEPHONE)))
        {
            telePhone.value = PlayerPrefs.GetString(Constance.TELEPHONE);
        }
        if(!string.IsNullOrEmpty(Util.GetString(Constance.PASSWORD,null)))
        {
            passWord.value = Util.GetString(Constance.PASSWORD,null);
        }
    }

    // Use this for initialization
    private void init()
    {
        // The guard makes widget lookup and handler wiring run once, so repeated OnShow calls do
        // not stack click handlers.
        if (isInit) return;
        isInit = true;
        GameObject gameObject = GameObject.Find("UI Root");
        topBG = transform.FindChild("top").GetComponent<UISprite>();

        telePhone = transform.FindChild("telePhoneBG/phoneNumber").GetComponent<UIInput>();
        passWord = transform.FindChild("passWordBG/passWord").GetComponent<UIInput>();

        forgetPassWord = transform.FindChild("forgetPassWord").GetComponent<UILabel>();
        landingBtn = transform.FindChild("loginBtn").GetComponent<UISprite>();
        registerBtn = transform.FindChild("registerBtn").GetComponent<UISprite>();
        skipBtn = transform.FindChild("Anchor_bottomright/skipBtn").GetComponent<UISprite>();
        cancel = transform.FindChild("top/cancel").GetComponent<UISprite>();

        // OnShow calls initView again right after init, so on the first show the inputs are filled
        // twice.
        initView();
        // The back button only appears when some panel asked to be returned to; OnCancel relies on
        // the same field.
        if(string.IsNullOrEmpty(Constance.goBackPanel))
        {
            cancel.gameObject.SetActive(false);
        }
        else
        {
            cancel.gameObject.SetActive(true);
        }

        UIEventListener.Get(forgetPassWord.gameObject).onClick += OnForgetPassWord;
        UIEventListener.Get(landingBtn.gameObject).onClick += OnClickLogin;

        UIEventListener.Get(cancel.gameObject).onClick += OnCancel;
        UIEventListener.Get(registerBtn.gameObject).onClick += OnregisterBtn;
        // Assignment, unlike += above, replaces any handlers already on the skip button with
        // OnSkip alone.
        UIEventListener.Get(skipBtn.gameObject).onClick = OnSkip;
    }

    private void OnSkip(GameObject go)
    {
        Constance.isSkip = true;
        OnHide();
        RegisterManager.startMainInterface();
    }

    public void OnregisterBtn(GameObject go)
    {
        // Tells the register flow that this is a registration, not a password recovery;
        // OnForgetPassWord sets it to true.
        RegisterManager.isFindWordPass = false;
        StartCoroutine(ComUtil.LoadResoures(Util.DataPath + "uiprefabs/Register/register/register.assetbundle", new ComUtil.LoadingFinishDownload(loadFile =>
        {
            AssetBundle bundle = loadFile.assetBundle;
            GameObject uiPrefab = Util.LoadAsset(bundle, "register");
            GameObject game = (GameObject)Object.Instantiate(uiPrefab);
            Util.SetTransform(game, GameObject.Find("UI Root"));

            register._instance = game.AddComponent<register>();
          
            //注册界面只加载一次，因为如果界面多次加载会重建door和弹出协议
            if (RegisterManager.registerGame == null)
            {
                // The first register screen is kept in RegisterManager.registerGame and reused
                // from then on.
                RegisterManager.registerGame = game;
            }
            else
            {
                if (RegisterManager.findPassWordGame != null)
                {
                    RegisterManager.findPassWordGame.SetActive(false);
                }

                // A later call still loads and instantiates the prefab, but throws the new copy
                // away. It then points register._instance back at the stored component and
                // reactivates the stored screen, hiding find-password first.
                DestroyImmediate(game);
                register._instance = RegisterManager.registerGame.GetComponent<register>();
                RegisterManager.registerGame.SetActive(true);
            }
            OnHide();
            bundle.Unload(false);
        })));
    }

    /// <summary>
    /// The go argument is not read, which lets Update call this with null when Escape is pressed.
    /// </summary>
    private void OnCancel(GameObject go)
    {
        UILoadingPanel.OnInstance().OnHide();
        if (!string.IsNullOrEmpty(Constance.goBackPanel) && Constance.goBackPanel.Equals(UIPanelName.UISettingPanel))
        {

            if (SingletonMonoBase<UISettingPanel>.Instance)
            {
                SingletonMonoBase<UISettingPanel>.Instance.gameObject.SetActive(true);
            }

            // Each branch clears goBackPanel, so the back target is used only once and the cancel
            // button is hidden on the next init.
            Constance.goBackPanel = string.Empty;
        }
        else if (!string.IsNullOrEmpty(Constance.goBackPanel) && Constance.goBackPanel.Equals(UIPanelName.UILeaderboardPanel))
        {
            Constance.goBackPanel = string.Empty;
            if (UILeaderboard._instance)
            {
                UILeaderboard._instance.gameObject.SetActive(true);
            }
        }
        else if (!string.IsNullOrEmpty(Constance.goBackPanel) && Constance.goBackPanel.Equals(UIPanelName.UIARLeYuanPanel))
        {
            Constance.goBackPanel = string.Empty;
            Application.LoadLevel(SceneName.ARleYuan);//载入主场景
        }
        else
        {
            // With no back target, control falls back to the register panel.
            UIRegisterPanel.OnInstance(SingletonMonoBase<RegisterManager>.Instance);
        }
        OnHide();
        // Destroying the object triggers OnDestroy, which clears _instance so the next OnInstance
        // loads a fresh panel.
        Destroy(this.gameObject);

    }

    public void OnForgetPassWord(GameObject go)
    {
        RegisterManager.isFindWordPass = true;

        StartCoroutine(ComUtil.LoadResoures(Util.DataPath + "uiprefabs/Register/register/findPassWord.assetbundle", new ComUtil.LoadingFinishDownload(loadFile =>
        {
            AssetBundle bundle = loadFile.assetBundle;
            GameObject uiPrefab = Util.LoadAsset(bundle, "findPassWord");
            GameObject game = (GameObject)Object.Instantiate(uiPrefab);
            Util.SetTransform(game, GameObject.Find("UI Root"));
            // Unlike the register screen, a new find-password object is created and stored on
            // every call, replacing the earlier reference.
            register._instance = game.AddComponent<register>();
            RegisterManager.findPassWordGame = game;

            if (RegisterManager.registerGame != null)
            {
                RegisterManager.registerGame.SetActive(false);
            }
            // Only deactivates this panel; it is not destroyed, so _instance stays valid.
            this.gameObject.SetActive(false);
            RegisterManager.findPassWordGame.SetActive(true);
            bundle.Unload(false);

        })));
    }

    /// <summary>
    /// 判断字符串是否为手机格式
    /// </summary>
    /// <param name="input">要判断的字符串</param>
    /// <returns></returns>
    public static bool IsMobilePhone(string input)
    {
        Debug.Log("验证电话:" + input);
        // Requires exactly 11 digits: a leading 1, then one of 3, 4, 5, 7 or 8, then nine more.
        // For example "15000000000" matches, while "12000000000" and "1500000000" (10 digits) do
        // not.
        return IsMatch("^1[34578][0-9]{9}$", input);
    }

    /// <summary>
    /// 判断字符串是否与指定的模式相匹配
    /// </summary>
    /// <param name="pattern">指定模式，写法同正则</param>
    /// <param name="input">指定字符串</param>
    /// <returns></returns>
    public static bool IsMatch(string pattern, string input)
    {
        // Null or empty input is rejected before a Regex is built; a new Regex is created on every
        // call.
        if (input == null || input == string.Empty)
            return false;
        Regex regex = new Regex(pattern);
        return regex.IsMatch(input);
    }

    public void OnClickLogin(GameObject go)
    {
        //以下功能是正式功能，判断输入值是否合法
        string strTelePhone = telePhone.value.Trim();
        string strPassWord = passWord.value.Trim();

        // The checks run in order, and the first failure shows a tip for 2 seconds and stops:
        // empty phone, bad phone format, empty password, then password length.
        if (strTelePhone.Length == 0 || string.Empty.Equals(strTelePhone))
        {
            UIManager.getInstance().showTextTips("请输入手机号", 2);
            return;
        }
        if (!IsMobilePhone(telePhone.value.Trim()))
        {
            UIManager.getInstance().showTextTips("手机号不正确", 2);
            return;
        }

        if (string.Empty.Equals(strPassWord))
        {
            UIManager.getInstance().showTextTips("请输入密码", 2);
            return;
        }

        // The length is taken from the untrimmed value and must be 6 to 17 inclusive. For example
        // "12345" (5 characters) fails with the same tip as a wrong password.
        if (passWord.value.Length < 6 || passWord.value.Length > 17)
        {
            UIManager.getInstance().showTextTips("用户名或密码错误", 2);

            return;
        }

        Debug.Log("Loading----网络:" + Application.internetReachability);
        //判断是否链接网络 ，如果没链接网络，再次判断该帐号是否本地注册过，否则网络请求用户信息表

        if (Application.internetReachability == NetworkReachability.NotReachable)
        {
            // Offline login succeeds only if the input equals the phone and password that
            // afterLogin saved after an earlier online login.
            if (PlayerPrefs.GetString(Constance.TELEPHONE).Equals(strTelePhone) && Util.GetString(Constance.PASSWORD, null).Equals(strPassWord))
            {
                UILoadingPanel.OnInstance().OnHide();
                UIManager.getInstance().showTextTips("恭喜登录成功", 2);
                Constance.phone = strTelePhone;

                Util.SetString("isRegister", "1");
                Constance.isSkip = false;
                // Invoke finds the method by name, so renaming startScene breaks this delay; the
                // main interface starts 2 seconds later, after the tip is shown.
                Invoke("startScene", 2f);
            }
            else
            {
                UIManager.getInstance().showTextTips("请先连接网络验证该帐号", 2);
                UILoadingPanel.OnInstance().OnHide();
                Debug.Log("cleanCandyAndCorrectAndAnswer");
            }
        }
        else
        {
            //网络请求
            UILoadingPanel.OnInstance().OnShow(0);
            // UserInfoManager receives afterLogin as the callback, so the loading panel shown here
            // is hidden in afterLogin on every path.
            StartCoroutine(ConnectionToolPro.UserInfoManager(afterLogin, "login", strTelePhone, strPassWord));
        }
    }

    private void afterLogin(WWW longData)
    {
        // A transport error returns before any JSON parsing, and nothing is stored.
        if(longData.error != null)
        {
            UILoadingPanel.OnInstance().OnHide();
            UIManager.getInstance().showTextTips("登录失败,请检查网络", 2);
            return;
        }
        else
        {
            JsonData data = LitJson.JsonMapper.ToObject(longData.text);
            // The reply must contain an "id" field; "100" is treated as success, and any other
            // value shows the server's "msg", except "1004".
            if(data["id"].ToString().Equals("100"))
            {
                Debug.Log("登录成功");
                UIManager.getInstance().showTextTips("恭喜登录成功", 2);

                //注册界面隐藏
                _instance.OnHide();
                UILoadingPanel.OnInstance().OnHide();
                RegisterManager.startMainInterface();

                //存储帐号密码
                Constance.phone = telePhone.value.Trim();
                PlayerPrefs.SetString("isLogin", "1");
                Util.SetString("isRegister", "1");
                PlayerPrefs.SetString(Constance.TELEPHONE, telePhone.value.Trim());
                PlayerPrefs.SetInt(Constance.isFristInstall, 1);
                Constance.isSkip = false;
                Util.SetString(Constance.PASSWORD, passWord.value.Trim());
            }
            else
            {
                UILoadingPanel.OnInstance().OnHide();
                switch (data["id"].ToString())
                {
                    case "1004"://弹出校验框

                        // For "1004" the tip is shown through the register screen instead of the
                        // text tip.
                        register.OnInstance().OnShowTips(string.Empty);
                        break;
                    default:
                        UIManager.getInstance().showTextTips(data["msg"].ToString(), 2);
                        break;
                }
            }
        }
    }

    private void startScene()
    {
        RegisterManager.startMainInterface();
        OnHide();
    }

    void Start()
    {
        // Set here as well as in OnInstance's callback, so a panel placed in a scene without the
        // loader still registers itself.
        _instance = this;
        OnShow();
    }

    public void OnShow()
    {
        init();
        initView();
        gameObject.SetActive(true);
    }

    public void OnHide()
    {
        //关闭面板
        gameObject.SetActive(false);
    }

    public void Update()
    {
        // Escape acts like the cancel button even while that button is hidden.
        if (Input.GetKeyUp(KeyCode.Escape))
        {
            OnCancel(null);
        }
    }

    void OnDestroy()
    {
        Debug.Log("landing Destroy");
        // _instance is this component, so this destroys the component while its object is already
        // being torn down; the null assignment lets OnInstance load again.
        Destroy(_instance);
        _instance = null;
    }

    private class loadFinish : SingletonMonoBase<loadFinish>, UIMgr.ILoadUIListener
    {
        /// <summary>
        /// Both listener callbacks are empty, so registering this listener has no effect on load
        /// success or failure.
        /// </summary>
        public void FiniSh(BaseUI ui)
        {
        }
        public void Failure()
        {
        }
    }
}

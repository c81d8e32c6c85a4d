/*
 * Shows and edits the signed-in user's profile: the portrait, the masked account phone, nickname,
 * email, birthday, sex and candy count. Start finds the child widgets and wires their click
 * handlers. It then fills the view from the cached server JSON and, when the device has a network,
 * pushes local candy stats and requests the server total, which arrives in afterGetCandy.
 * Portraits reach setPortrait through UIManager loaders; an image chosen from the album comes back
 * through OnNewPortrait, which uploads it, saves it locally and passes it to the settings panel.
 * OnSave validates the form and sends it, afterModifyAccount reports the result, and strSex
 * carries the sex choice between initView, OnPrince and OnSave.
 */
using UnityEngine;
using System;
using LitJson;
using System.Text;
using DG.Tweening;

/// <summary>
/// Implements UIMgr.ILoadUIListener, but FiniSh and Failure are empty, so load callbacks from the
/// UI manager do nothing on this panel.
/// </summary>
public class UIAccountInfo : SingletonMonoBase<UIAccountInfo>, UIMgr.ILoadUIListener
{
    private UISprite cancel;
    
    private UITexture headIcon;

    private UILabel accountLabel;

    private UIInput babyNameLabel;

    private UIInput emailLabel;

    private UIInput yearLabel;

    private UIInput monthLabel;

    private UIInput dayLabel;

    private UISprite princess;

    private UISprite prince;

    private UISprite save;

    private UISprite exit;

    private UISprite modfiyHeadIcon;

    private UISprite modfiyPassWord;

    private UILabel candyLabel;

    /// <summary>
    /// Defaults to "1", so the prince choice is what OnSave sends unless the cached info or a click
    /// sets "2".
    /// </summary>
    private string strSex = "1";

    public Texture2D testtex;

    private string headphotoURL;

    public static UIAccountInfo _instance;

    bool isupdateheadIcon;

    // Use this for initialization

    public static void load()
    {
        // Opens this panel through UIMgr, passing the panel name, this component type and the
        // singleton instance.
        UIMgr.Instance.ShowUI(UIPanelName.UIAccountInfo, typeof(UIAccountInfo), SingletonMonoBase<UIAccountInfo>.Instance, null, false);
    }

    void Start()
    {
        // These child paths must match the prefab hierarchy; if a path is not found, FindChild
        // returns null and the GetComponent call throws, so Start stops before any handler is
        // wired.
        cancel = transform.FindChild("topTitle/cancelSprite").GetComponent<UISprite>();
        headIcon = transform.FindChild("headIcon").GetComponent<UITexture>();
        accountLabel = transform.FindChild("accountName").GetComponent<UILabel>();
        babyNameLabel = transform.FindChild("babyName/Label").GetComponent<UIInput>();
        emailLabel = transform.FindChild("email/Label").GetComponent<UIInput>();
        yearLabel = transform.FindChild("birthday/Label/yearLabel").GetComponent<UIInput>();
        monthLabel = transform.FindChild("birthday/Label/monthLabel").GetComponent<UIInput>();
        dayLabel = transform.FindChild("birthday/Label/dayLabel").GetComponent<UIInput>();
        princess = transform.FindChild("sex/princess").GetComponent<UISprite>();
        prince = transform.FindChild("sex/prince").GetComponent<UISprite>();
        save = transform.FindChild("save").GetComponent<UISprite>();
        exit = transform.FindChild("exit").GetComponent<UISprite>();
        modfiyHeadIcon = transform.FindChild("modfiyHeadIcon").GetComponent<UISprite>();
        modfiyPassWord = transform.FindChild("modfiyPassWord").GetComponent<UISprite>();
        candyLabel = transform.FindChild("candy/Label").GetComponent<UILabel>();
        UIEventListener.Get(modfiyHeadIcon.gameObject).onClick += OnModfiyHeadIcon;
        UIEventListener.Get(cancel.gameObject).onClick += OnCancel;
        UIEventListener.Get(exit.gameObject).onClick += OnExit;
        UIEventListener.Get(save.gameObject).onClick += OnSave;
        // Both sex sprites share one handler, and OnPrince tells them apart by GameObject name.
        UIEventListener.Get(princess.gameObject).onClick += OnPrince;
        UIEventListener.Get(prince.gameObject).onClick += OnPrince;
        UIEventListener.Get(modfiyPassWord.gameObject).onClick += OnModfiyPassWord;
        UISprite[] arrSprite = transform.GetComponentsInChildren<UISprite>();
        GameObject uiroot = GameObject.Find("UI Root");
        // Runs before the network requests so cached values appear at once; the candy label is
        // refreshed again later if afterGetCandy succeeds.
        initLocalData();
        if (Application.internetReachability != NetworkReachability.NotReachable)
        {
            // Pushes the locally recorded candy and answer counters, then asks for the server
            // total. Both coroutines start in the same frame, so nothing here makes the fetch wait
            // for the update to finish.
            StartCoroutine(ConnectionToolPro.OnUpdateCandy("updateusercandy", PlayerPrefs.GetString(Constance.TELEPHONE), Util.GetInt(Constance.RECORDCANDY) + string.Empty, Util.GetInt(Constance.CORRECTCOUNT).ToString(), Util.GetInt(Constance.ANSWERTOTAL).ToString(), "0", "5"));
            StartCoroutine(ConnectionToolPro.UserInfoManager(afterGetCandy, "getusercandy", PlayerPrefs.GetString(Constance.TELEPHONE), string.Empty));
        }
        // The default is null when no portrait key is stored; setPortrait then falls back to the
        // bundled head photo.
        UIManager.getInstance().loadPortrait(Util.GetString(Constance.headPhoto, null), afterGetPortrait);
        testtex = Resources.Load("Register/headphoto", typeof(Texture)) as Texture2D;
    }

    private void initLocalData()
    {
        string userInfo = Util.GetString(Constance.serverUserInfo, string.Empty);
        if (!string.Empty.Equals(userInfo))
        {
            JsonData jd = JsonMapper.ToObject(userInfo);
            initView(jd);
            OnUpdateCandy();
        }
    }

    public void OnNewPortrait(string path)
    {
        // Entry point for a newly chosen local image path; the texture is loaded asynchronously
        // and handed to afterGetNewPortrait.
        StartCoroutine(UIManager.getInstance().loadLocalPortrait(path, afterGetNewPortrait));
    }

    private void afterGetNewPortrait(Texture2D texure)
    {
        setPortrait(texure);
        // The local file name is the stored headPhoto value if there is one, otherwise the phone
        // plus ".png", or "tem.png" when no phone is stored either. The upload always uses the
        // phone plus ".png", whatever this name is.
        string filename = PlayerPrefs.GetString(Constance.headPhoto, PlayerPrefs.GetString(Constance.TELEPHONE, "tem") + ".png");
        StartCoroutine(ConnectionToolPro.updatePhoto(PlayerPrefs.GetString(Constance.TELEPHONE), PlayerPrefs.GetString(Constance.TELEPHONE) + ".png", texure.EncodeToPNG()));
        UIManager.getInstance().savePortrait(texure, filename);
        // Passes the same texture to the settings panel so its avatar matches this one.
        SingletonMonoBase<UISettingPanel>.Instance.afterGetPortrait(texure);
    }

    /// <summary>
    /// Copies the userinfo fields into the static AccountInfo and the BABYNAME pref, then fills the
    /// inputs from them.
    /// </summary>
    private void initView(JsonData jd)
    {
        Util.SetString(Constance.BABYNAME, jd["userinfo"]["nickname"].ToString());
        AccountInfo.badyName = jd["userinfo"]["nickname"].ToString();
        AccountInfo.email = jd["userinfo"]["email"].ToString();
        AccountInfo.sex = jd["userinfo"]["sex"].ToString();
        AccountInfo.birthday = jd["userinfo"]["birthday"].ToString();
        AccountInfo.headphoto = jd["userinfo"]["headphoto"].ToString();
        accountLabel.text = ComUtil.OnModfiyTelePhone(PlayerPrefs.GetString(Constance.TELEPHONE));
        babyNameLabel.value = AccountInfo.badyName;
        emailLabel.value = AccountInfo.email;
        // "1" selects the prince marker and "2" the princess marker; any other value leaves both
        // markers and strSex as they were.
        if (AccountInfo.sex == "1")
        {
            strSex = "1";
            prince.transform.FindChild("Sprite").gameObject.SetActive(true);
            princess.transform.FindChild("Sprite").gameObject.SetActive(false);
        }
        else if (AccountInfo.sex == "2")
        {
            strSex = "2";
            prince.transform.FindChild("Sprite").gameObject.SetActive(false);
            princess.transform.FindChild("Sprite").gameObject.SetActive(true);
        }
        if (AccountInfo.birthday != string.Empty)
        {
            // The stored birthday is split on '-' into year, month and day, so "Y-6-1" fills the
            // three inputs with "Y", "6" and "1".
            string[] arraybirthday = AccountInfo.birthday.Split('-');
            yearLabel.value = arraybirthday[0];
            monthLabel.value = arraybirthday[1];
            dayLabel.value = arraybirthday[2];
        }
        string imageurl = jd["userinfo"]["headphoto"].ToString();
        Debug.Log(imageurl);
        // Storing the URL under headPhoto means the next Start loads this portrait straight away.
        Util.SetString(Constance.headPhoto, imageurl);
        UIManager.getInstance().loadPortrait(imageurl, afterGetPortrait);
    }

    private void afterGetUserInfo(WWW userData)
    {
        // Handles a user-info reply: id "100" caches the raw text under serverUserInfo and redraws
        // the view, "-1" shows a weak-network tip, and any other id shows the server's msg.
        if (userData.error != null)
        {
            UIManager.getInstance().showTextTips("连接服务器失败", 2);
        }
        else
        {
            JsonData jd = JsonMapper.ToObject(userData.text);
            if (jd["id"].ToString().Equals("100"))
            {
                Util.SetString(Constance.serverUserInfo, userData.text);
                initView(jd);
            }
            else if (jd["id"].ToString().Equals("-1"))
            {
                UIManager.getInstance().showTextTips("网络信号不好,请稍后", 2);
            }
            else
            {
                UIManager.getInstance().showTextTips(jd["msg"].ToString(), 2);
            }

        }
    }

    private void afterGetPortrait(Texture2D texure)
    {
        setPortrait(texure);
    }

    private void setPortrait(Texture2D texure)
    {
        // A null texture, such as a failed load, falls back to the bundled head photo. The size is
        // then forced to 188 by 188 whatever the source dimensions are.
        if (texure == null)
        {
            texure = Resources.Load("register/headphoto") as Texture2D;
        }
        headIcon.mainTexture = texure;
        headIcon.height = 188;
        headIcon.width = 188;
    }


    /// <summary>
    /// on Back Main Scene
    /// </summary>
    /// <param name="go"></param>
    private void OnCancel(GameObject go)
    {
        // Also reached from Update with a null GameObject; hides the loading overlay, shows the
        // settings panel again and destroys this panel.
        UILoadingPanel.OnInstance().OnHide();
        SingletonMonoBase<UISettingPanel>.Instance.OnShow();
        Destroy(this.gameObject);
    }

    /// <summary>
    /// exit the account 
    /// </summary>
    /// <param name="go"></param>
    private void OnExit(GameObject go)
    {
        Debug.Log("OnExit");
        // Builds the logout confirmation from an asset bundle and adds UIExitPanel by hand.
        // Unload(false) frees the bundle but keeps the instantiated objects. This panel stays open
        // beneath the dialog, and UIExitPanel.OnSure destroys it.
        StartCoroutine(ComUtil.LoadResoures(Util.DataPath + "uiprefabs/setting/UIExitPanel.assetbundle", loadFile =>
        {
            AssetBundle assetBundle = loadFile.assetBundle;
            GameObject uiPromptPrefab = Util.LoadAsset(assetBundle, "UIExitPanel");
            GameObject uiPromptGame = Instantiate(uiPromptPrefab) as GameObject;
            uiPromptGame.AddComponent<UIExitPanel>();
            Util.SetTransform(uiPromptGame, GameObject.Find("UI Root"));
            assetBundle.Unload(false);
        }));
    }

    /// <summary>
    /// on modify password
    /// </summary>
    /// <param name="go"></param>
    private void OnModfiyPassWord(GameObject go)
    {
        StartCoroutine(ComUtil.LoadResoures(Util.DataPath + "uiprefabs/setting/UIModfiyPassWordPanel.assetbundle", loadFile =>
        {
            AssetBundle assetBundle = loadFile.assetBundle;
            GameObject uiPromptPrefab = Util.LoadAsset(assetBundle, "UIModfiyPassWordPanel");
            GameObject uiPromptGame = Instantiate(uiPromptPrefab) as GameObject;
            uiPromptGame.AddComponent<UIModfiyPassWord>();
            Util.SetTransform(uiPromptGame, GameObject.Find("UI Root"));
            assetBundle.Unload(false);
            // Unlike OnExit, this panel destroys itself once the password panel has been created.
            Destroy(this.gameObject);
        }));
    }

    /// <summary>
    /// on choose the sex
    /// </summary>
    /// <param name="go"></param>
    private void OnPrince(GameObject go)
    {
        // Only a GameObject named "princess" picks "2"; any other sender, meaning the prince
        // sprite, picks "1".
        if (go.name.Equals("princess"))
        {
            strSex = "2";
            princess.gameObject.transform.FindChild("Sprite").gameObject.SetActive(true);
            prince.gameObject.transform.FindChild("Sprite").gameObject.SetActive(false);
        }
        else
        {
            strSex = "1";
            princess.gameObject.transform.FindChild("Sprite").gameObject.SetActive(false);
            prince.gameObject.transform.FindChild("Sprite").gameObject.SetActive(true);
        }
    }

    /// <summary>
    /// on modify userInfo
    /// </summary>
    /// <param name="go"></param>
    private void OnSave(GameObject go)
    {
        Debug.Log("OnSave..." + dayLabel.value.Length);
        // Checks run in this order: network, email, year, month, day. The first failure shows a
        // tip and returns before anything is sent.
        if (Application.internetReachability == NetworkReachability.NotReachable)
        {
            UIManager.getInstance().showTextTips("请打开网络后重试", 2);
            return;
        }

        string birthday = string.Empty;
        // An empty email is allowed; an invalid one is cleared so it can be typed again.
        if (emailLabel.value.Length != 0)
        {
            if (!IsEmail(emailLabel.value))
            {
                emailLabel.value = string.Empty;
                UIManager.getInstance().showTextTips("邮箱格式错误", 2);
                return;
            }
        }
        if (yearLabel.value.Length != 0)
        {
            // The year is only checked against the current year; there is no lower bound.
            if (int.Parse(yearLabel.value) > int.Parse(DateTime.Now.Year.ToString()))
            {
                UIManager.getInstance().showTextTips("请输入正确的宝宝信息", 2);
                return;
            }
        }
        if (monthLabel.value.Length != 0)
        {
            // The month only has an upper bound of 12. A filled year with an empty month is
            // rejected as an incomplete birthday.
            if (int.Parse(monthLabel.value) > 12)
            {
                UIManager.getInstance().showTextTips("请输入正确的宝宝信息", 2);
                return;
            }
        }
        else if (yearLabel.value.Length != 0)
        {
            UIManager.getInstance().showTextTips("请完善生日信息", 2);
            return;
        }

        if (dayLabel.value.Length != 0)
        {
            // The day is capped at 31 whatever the month. An empty day is rejected if either the
            // year or the month is filled.
            if (int.Parse(dayLabel.value) > 31)
            {
                UIManager.getInstance().showTextTips("请输入正确的宝宝信息", 2);
                return;
            }
        }
        else if (yearLabel.value.Length != 0 || monthLabel.value.Length != 0)
        {
            UIManager.getInstance().showTextTips("请完善生日信息", 2);
            return;
        }

        // With a blank year, any month and day that passed the checks are dropped and the birthday
        // is sent empty. Otherwise the parts are joined with '.', so "Y", "6" and "1" give
        // "Y.6.1".
        if (string.Empty.Equals(yearLabel.value.Trim()))
        {
            birthday = string.Empty;
        }
        else
        {
            birthday = yearLabel.value + "." + monthLabel.value + "." + dayLabel.value;
        }

        string nickName = babyNameLabel.value;
        // The nickname pref is written before the server answers, so it stays changed even if the
        // request fails.
        Util.SetString(Constance.BABYNAME, nickName);

        StartCoroutine(ConnectionToolPro.OnModfiyAccountInfo(afterModifyAccount, "modifyuser", PlayerPrefs.GetString(Constance.TELEPHONE), 
            nickName, emailLabel.value, birthday, strSex, headphotoURL));
    }

    /// <summary>
    /// on modify userInfo result from server
    /// </summary>
    /// <param name="data"></param>
    private void afterModifyAccount(WWW data)
    {
        // Id "100" confirms success and tells the settings panel the new nickname. Every other id,
        // "1001" included, shows the server's msg.
        if (data.error != null)
        {
            UIManager.getInstance().showTextTips("连接服务器失败", 2);
        }
        else
        {
            JsonData jd = JsonMapper.ToObject(data.text);
            if (jd["id"].ToString().Equals("100"))
            {
                UIManager.getInstance().showTextTips("修改成功", 2);
                SingletonMonoBase<UISettingPanel>.Instance.OnModifyUserName(babyNameLabel.value);
            }
            else if (jd["id"].ToString().Equals("1001"))
            {
                UIManager.getInstance().showTextTips(jd["msg"].ToString(), 2);
            }
            else
            {
                UIManager.getInstance().showTextTips(jd["msg"].ToString(), 2);
            }
        }
    }

    /// <summary>
    /// on modify headicon
    /// </summary>
    /// <param name="go"></param>
    private void OnModfiyHeadIcon(GameObject go)
    {
        Debug.Log("OnModfiyHeadIcon");

        // Needs a network. It expects a PortraitSDK component on this same GameObject to open the
        // album.
        if (Application.internetReachability == NetworkReachability.NotReachable)
        {
            UIManager.getInstance().showTextTips("请打开网络后重试", 2);
            return;
        }
        isupdateheadIcon = true;
        PortraitSDK a = GetComponent<PortraitSDK>();
        a.getPortraitFromAlbum();
    }

    // Update is called once per frame
    void Update()
    {
        // Escape, which is also the Android back key, behaves like the cancel button.
        if (Input.GetKeyUp(KeyCode.Escape))
        {
            OnCancel(null);
        }
    }

    /// <summary>
    /// on get candy from server
    /// </summary>
    /// <param name="candyData"></param>
    private void afterGetCandy(WWW candyData)
    {
        // A connection error shows a tip, and a reply id of "1010" is ignored without any message.
        if (candyData.error != null)
        {
            UIManager.getInstance().showTextTips("连接服务器失败", 2);
        }
        else
        {
            JsonData jd = JsonMapper.ToObject(candyData.text);
            if (jd["id"].ToString().Equals("100"))
            {
                // The total is read from jd[1], the second JSON member by position rather than by
                // key, then stored under CANDYCOUNT and shown.
                Util.SetInt(Constance.CANDYCOUNT, int.Parse(jd[1]["candytotalcount"].ToString()));
                OnUpdateCandy();
            }
            else if (jd["id"].ToString().Equals("1010"))
            {
                
            }
            else
            {
                UIManager.getInstance().showTextTips(jd["msg"].ToString(), 2);
            }
        }
    }

    /// <summary>
    /// 更新糖果数
    /// </summary>
    public void OnUpdateCandy()
    {
        // Also hides the loading overlay, so every path that refreshes the candy count removes it.
        candyLabel.text = Util.GetInt(Constance.CANDYCOUNT).ToString();
        UILoadingPanel.OnInstance().OnHide();
    }

    /// <summary>
    /// 验证是否是邮箱
    /// </summary>
    public static bool IsEmail(string input)
    {
        // The local part allows word characters, '-' and '.'. After '@' comes either a bracketed
        // run of three numeric groups or one or more labels that each end in '.', then 2 to 4
        // letters or 1 to 3 digits, with an optional closing bracket.
        string emailExpress = @"^([\w-\.]+)@((\[[0-9]{1,3}\.[0-9]{1,3}\.[0-9]{1,3}\.)|(([\w-]+\.)+))([a-zA-Z]{2,4}|[0-9]{1,3})(\]?)$";
        return IsMatch(emailExpress, input);
    }

    public static bool IsMatch(string pattern, string input)
    {
        // Null or empty input returns false before any Regex is built; otherwise a new Regex is
        // compiled on every call.
        if (input == null || input == string.Empty)
            return false;
        System.Text.RegularExpressions.Regex regex =
            new System.Text.RegularExpressions.Regex(pattern);
        return regex.IsMatch(input);
    }

    public void VerifyMail()
    {
        // The same email check as OnSave, but public and without stopping a save; an invalid
        // address is cleared and a tip is shown.
        if (emailLabel.value.Length != 0)
        {
            if (!IsEmail(emailLabel.value))
            {
                emailLabel.value = string.Empty;
                UIManager.getInstance().showTextTips("邮箱格式错误", 2);
            }
        }
    }

    public void FiniSh(BaseUI ui)
    { }

    public void Failure(){}
}

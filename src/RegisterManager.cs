/*
 * Drives the app's startup flow. Start registers message handlers, then picks one of four outcomes
 * from PlayerPrefs flags and static settings: the guide panel, the login panel, the lessons panel,
 * or an EnterMainInterface broadcast. It also requests an SMS code over HTTP and checks the user's
 * input against the code the server returned. It tracks consecutive login days before showing the
 * reward panel, pushes stored candy totals to the server, and shows or hides the player and scene.
 * Network reachability is copied into Constance.isLanding on every Update.
 */
using System;
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Security.Cryptography;
using System.Text;
using LitJson;


/// <summary>
/// 注册管理器，功能：动态的加载，卸载注册界面的prefab
/// 登录返回游戏界面与登录控制器之间传递的桥梁
/// </summary>
public class RegisterManager : SingletonMonoBase<RegisterManager>, IResLoadListener, UIMgr.ILoadUIListener
{

    /// <summary>
    /// Assigned in Finish when the "CC" asset arrives; the static show and hide methods toggle it
    /// through the singleton.
    /// </summary>
    public GameObject _player;
    /// <summary>
    /// Toggled and cleared together with _player; it must be assigned before OnHidePlayerOfScene or
    /// OnShowPlayerOfScene runs.
    /// </summary>
    public GameObject _scene;
    public string testSmsResult;
    /// <summary>
    /// Set to true by OnLogin and to false by OnRegister.
    /// </summary>
    public static bool isFindWordPass;
    public static GameObject registerGame;
    public static GameObject findPassWordGame;

    /// <summary>
    /// 判断网络是否已经可以连接
    /// </summary>
    public bool islanding;


    public GameObject setting;
    public GameObject activity;
    /// <summary>
    /// smsCode and telephone are filled by getServerCode, and OnSubmitSMSCode compares against
    /// them, so a code must be requested before a submit can succeed.
    /// </summary>
    string smsCode;
    string telephone;

    private bool island;

    public bool Island
    {
        get { return island; }
        set { island = value; }
    }
    protected override void OnAwake()
    {
        // Seeds Constance.isLanding from the inspector value so it has a value before the first
        // Update overwrites it.
        base.OnAwake();
        //检查网络
        Constance.isLanding = islanding;
        Log.Debug("registermanager OnAwake");

    }

    void OnLogin()
    {
        RegisterManager.isFindWordPass = true;
        // Reuses a live login panel if one exists; otherwise it loads the bundle, instantiates the
        // panel, attaches UILoginPanel and parents it under "UI Root".
        if (UILoginPanel._instance)
        {
            UILoginPanel._instance.OnShow();
        }
        else
        {
            StartCoroutine(ComUtil.LoadResoures(Util.DataPath + "uiprefabs/Register/register/loginPanel.assetbundle", (loadFile) =>
                {
                    AssetBundle assetBundle = loadFile.assetBundle;
                    GameObject panel = Util.LoadAsset(assetBundle, "loginPanel");
                    GameObject loginView = Instantiate(panel) as GameObject;
                    loginView.AddComponent<UILoginPanel>();
                    Util.SetTransform(loginView, GameObject.Find("UI Root"));
                    // Unload(false) frees the bundle but keeps assets already used by the
                    // instantiated panel.
                    assetBundle.Unload(false);
                }));
        }
    }

    /// <summary>
    /// 游戏启动的时候调用,用于加载界面
    /// </summary>
    void Start()
    {
        // Without these registrations, OnLogin and startMainInterface broadcasts would reach no
        // handler.
        Messenger.AddListener(DefineMessageID.Login.ToString(), OnLogin);
        Messenger.AddListener(DefineMessageID.EnterMainInterface.ToString(), enterScene);

        // The static show and hide methods use lihe, so it must be found here before they run.
        lihe = GameObject.Find("lihePosition");
        Debug.Log("Constance.HideGuide:" + PlayerPrefs.GetString(Constance.HideGuide));

        // The guide panel is shown until the HideGuide pref equals "1"; while it is shown, none of
        // the login or scene branches run.
        if (!PlayerPrefs.GetString(Constance.HideGuide).Equals("1"))
        {
            StartCoroutine(ComUtil.LoadResoures(Util.DataPath + "uiprefabs/home/UIGuidePanel.assetbundle", (loadFile) =>
                {
                    AssetBundle assetBundle = loadFile.assetBundle;
                    GameObject panel = Util.LoadAsset(assetBundle, "UIGuidePanel");
                    GameObject guideView = Instantiate(panel) as GameObject;
                    guideView.AddComponent<UIGuidePanel>();
                    Util.SetTransform(guideView, GameObject.Find("UI Root"));
                    assetBundle.Unload(false);
                    Resources.UnloadUnusedAssets();
                }));
        }
        else if (!Constance.isSkip)
        {
            if (PlayerPrefs.GetString("isLogin").Equals("1"))
            {
                // If no phone number is saved, a placeholder of eleven zeros is used.
                Constance.phone = String.IsNullOrEmpty(PlayerPrefs.GetString(Constance.TELEPHONE)) ? "00000000000" : PlayerPrefs.GetString(Constance.TELEPHONE);
                Log.Debug("phone..............." + Constance.phone);
                OnShowScene();
            }
            else
            {
                // A registered user goes to login. An unregistered user skips login only when
                // either GameManager flag is set.
                if (Util.GetString("isRegister", null).Equals("1"))
                {
                    OnLogin();
                }
                else if(GameManager.isWanYiWan || GameManager.isARLeYuan)
                {
                    OnShowScene();
                }else
                {
                    OnLogin();
                }
            }
        }
        else
        {
            // In skip mode, returning from the ARLeYuan panel reopens the login panel, so
            // UILoginPanel._instance must already exist.
            if (!String.IsNullOrEmpty(Constance.goBackPanel) && Constance.goBackPanel.Equals(UIPanelName.UIARLeYuanPanel))
            {
                UILoginPanel._instance.OnShow();
            }
            else
            {
                OnShowScene();
            }
          
        }
    }


    public void OnShowScene(){
        // Jumping in from the external entry opens the lessons panel with this manager as the load
        // listener; any other case broadcasts the main-interface message.
        if(GameManager.isJumpFromFenlelix){
            UIMgr.Instance.ShowUI(UIPanelName.LessionsPanel,typeof(UILessionsPanel),this, null, false);
        }else{
            startMainInterface();
        }
    }

    public void OnRegister()
    {
        isFindWordPass = false;
        register.OnInstance();
    }

    public void OnCancel()
    {

    }

    public void Update()
    {
        // Carrier data and LAN both count as connected; NotReachable and any other state count as
        // offline.
        if (Application.internetReachability == NetworkReachability.NotReachable)
        {
            Constance.isLanding = false;
        }
        else if (Application.internetReachability == NetworkReachability.ReachableViaCarrierDataNetwork)
        {
            Constance.isLanding = true;
        }
        else if (Application.internetReachability == NetworkReachability.ReachableViaLocalAreaNetwork)
        {
            Constance.isLanding = true;
        }
        else
        {
            Constance.isLanding = false;
        }
    }

    public void OnGetSMSCode(string telephone)
    {
        StartCoroutine(getServerCode(telephone));
    }


    public IEnumerator getServerCode(string telephone)
    {
        this.telephone = telephone;
        // Action and phone are each passed through Hash.EncryptDES. The sign is the MD5 of the
        // plain string "action=sendcode&phone=<number>", then encrypted the same way.
        string action = Hash.EncryptDES("sendcode");
        string phone = Hash.EncryptDES(telephone);
        string sign = Hash.EncryptDES(Hash.GetMd5Hash(string.Format("action={0}&phone={1}", "sendcode", telephone)));
        string[] paramAes = {
								"action=" + action,
								"phone=" + phone,
								"sign=" + sign
							};
        string url = "http://203.0.113.10:8081/Index.aspx";
        WWWForm form = new WWWForm();
        form.AddField("action", action);
        form.AddField("phone", phone);
        form.AddField("sign", sign);
        WWW www = new WWW(url, form);
        yield return www;
        // A transport error is only logged, so the user gets no tip.
        if (www.error == null)
        {
            Debug.Log("返回数据:" + www.text);
            JsonData json = JsonMapper.ToObject(www.text);
            string id = json["id"].ToString();
            string msg = json["msg"].ToString();
            // If a code is present, it is stored for OnSubmitSMSCode. Otherwise msg is shown and
            // the register countdown is reset.
            if (json["code"] != null)
            {
                smsCode = json["code"].ToString();
            }
            else
            {
                UIManager.getInstance().showTextTips(msg, 2);
                register.OnInstance().OnResetTimes();
            }

            // An id of "100" means success unless msg is the throttle text, which shows a
            // too-frequent warning and resets the countdown. Any other id shows msg and resets the
            // countdown. This can show a tip on top of one from the branch above.
            switch (id)
            {
                case "100":
                    if (msg.Equals("触发业务流控"))
                    {
                        UIManager.getInstance().showTextTips("你获取验证码太频繁，请稍后再试", 2);
                        register.OnInstance().OnResetTimes();
                    }
                    else
                    {
                        UIManager.getInstance().showTextTips("发送成功", 2);
                    }
                    break;

                default:
                    UIManager.getInstance().showTextTips(msg, 2);
                    register.OnInstance().OnResetTimes();
                    break;
            }
        }
        else
        {
            Debug.Log(www.error);
        }
    }



    public void OnSubmitSMSCode(string telephone, string code)
    {
        // The number is saved before validation, so a failed attempt still overwrites the stored
        // phone.
        PlayerPrefs.SetString(Constance.TELEPHONE, telephone);
        // The phone must match the number last requested, and the code must match the stored
        // smsCode. On success the countdown resets and the password panel opens.
        if (!telephone.Equals(this.telephone))
        {
            UIManager.getInstance().showTextTips("手机号码错误!", 2);
        }
        else if (!code.Equals(smsCode))
        {
            UIManager.getInstance().showTextTips("验证码错误", 2);
        }
        else
        {
            UIManager.getInstance().showTextTips("恭喜验证成功", 2);
            register.OnInstance().OnResetTimes();
            register.OnInstance().OnShowPassWordPandl();
        }
    }


    public IEnumerator OnShowReward()
    {
        // An empty stored date means the first visit: save today, set the streak to 1 and show the
        // reward.
        if (Util.GetString(Constance.RECORDDAYTIME, null).ToString().Equals(String.Empty))
        {
            //第一次进来 
            Util.SetString(Constance.RECORDDAYTIME, System.DateTime.Now.ToShortDateString());
            Util.SetString(Constance.CONSECUTIVEDAYSLOGIN, "1");

            loadRewardPanel();
        }
        else
        {
            System.DateTime dt1 = System.DateTime.Parse(System.DateTime.Now.ToShortDateString());
            System.DateTime dt2 = System.DateTime.Parse(Util.GetString("RecordDayTime", null));
            System.TimeSpan ts = dt2.Subtract(dt1);
            // The streak grows only when today is exactly one day after the stored date; for
            // example, stored 3/1, today 3/2 and a streak of 3 gives 4.
            if (System.DateTime.Compare(dt1, dt2) > 0 && dt1 == dt2.AddDays(1))
            {
                Util.SetString(Constance.RECORDDAYTIME, System.DateTime.Now.ToShortDateString());
                Util.SetString(Constance.CONSECUTIVEDAYSLOGIN, (int.Parse(Util.GetString(Constance.CONSECUTIVEDAYSLOGIN, null)) + 1).ToString());

                loadRewardPanel();
            }
            else if (System.DateTime.Compare(dt1, dt2) < 0 || System.DateTime.Compare(dt1, dt2) > 0)
            {
                Util.SetString(Constance.RECORDDAYTIME, System.DateTime.Now.ToShortDateString());
                Util.SetString(Constance.CONSECUTIVEDAYSLOGIN, "1");
                loadRewardPanel();
            }
        }
        // All the work happens before this single yield, so the caller's StartCoroutine finishes
        // it immediately.
        yield return 0;
    }




    private void loadRewardPanel()
    {
        StartCoroutine(ComUtil.LoadResoures(Util.DataPath + "uiprefabs/Register/reward/UIRewardPanel.assetbundle", (loadFile) =>
        {
            AssetBundle assetBundle = loadFile.assetBundle;
            GameObject panel = Util.LoadAsset(assetBundle, "UIRewardPanel");
            GameObject rewardPanel = Instantiate(panel) as GameObject;
            // _instance is set before parenting so that OnUpdateDate can run on the new panel.
            UIRewardPanel._instance = rewardPanel.AddComponent<UIRewardPanel>();
            Util.SetTransform(rewardPanel, GameObject.Find("UI Root"));
            UIRewardPanel._instance.OnUpdateDate();
            assetBundle.Unload(false);
        }));
    }


    public static void startMainInterface()
    {
        Log.Debug("startMainInterface");
        // Handled by enterScene through the listener registered in Start.
        Messenger.Broadcast(DefineMessageID.EnterMainInterface.ToString());//发送消息，进入主界面
    }

    /// <summary>
    /// 进入主界面
    /// </summary>
    public void enterScene()
    {
        Debug.Log(Application.persistentDataPath);
        // Loads the main panel, parents it under "UI Root" and resets its local position and
        // scale.
        StartCoroutine(ComUtil.LoadResoures(Util.DataPath + "uiprefabs/home/UIMainPanel.assetbundle", (loadFile) =>
        {
            AssetBundle assetBundle = loadFile.assetBundle;
            UnityEngine.Object panel = assetBundle.Load("UIMainPanel", typeof(GameObject));
            GameObject mainView = Instantiate(panel) as GameObject;
            mainView.transform.parent = GameObject.Find("UI Root").transform;
            mainView.transform.localPosition = Vector3.zero;
            mainView.transform.localScale = Vector3.one;
            UIMainPanel._instance = mainView.AddComponent<UIMainPanel>();
            assetBundle.Unload(false);
        }));
        //发给每人xx数量的糖
        if (Constance.isSkip)
        {

            // In skip mode, the first entry grants 100 candy once; setting isFristInstall to 1
            // stops any later grant.
            if (PlayerPrefs.GetInt(Constance.isFristInstall) == 0)
            {
                Util.SetInt(Constance.CANDYCOUNT, 100);
                PlayerPrefs.SetInt(Constance.isFristInstall, 1);
            }
        }
        else
        {
            // Outside skip mode, the daily-streak reward check runs instead.
            StartCoroutine(SingletonMonoBase<RegisterManager>.Instance.OnShowReward());
        }
    }


    /// <summary>
    /// 同步糖果数量，目前是60s同步一次,或者玩家退出游戏的时候
    /// </summary>
    /// <returns></returns>
    public IEnumerator updateCandyToServer()
    {
        // Sends nothing while the recorded candy is 0. Otherwise it sends the phone, candy,
        // correct count, answer total and the fixed strings "0" and "5".
        if (Util.GetInt(Constance.RECORDCANDY) != 0)
        {
            StartCoroutine(ConnectionToolPro.OnUpdateCandy("updateusercandy",
                PlayerPrefs.GetString(Constance.TELEPHONE), Util.GetInt(Constance.RECORDCANDY).ToString(),
                Util.GetInt(Constance.CORRECTCOUNT).ToString(), Util.GetInt(Constance.ANSWERTOTAL).ToString(), "0",
                "5"));
        }
        yield return 0;
    }

    /// <summary>
    /// 清空糖果数量
    /// </summary>
    public static void cleanCandyAndCorrectAndAnswer()
    {
        // Zeroes the three counters that updateCandyToServer reads, so later syncs send nothing
        // until new candy is recorded.
        Util.SetInt(Constance.RECORDCANDY, 0);
        Util.SetInt(Constance.CORRECTCOUNT, 0);
        Util.SetInt(Constance.ANSWERTOTAL, 0);
    }



    public static void saveHeadIconLocal(Texture tex)
    {

    }

    /// <summary>
    /// Set in Start from the "lihePosition" object and toggled by the static scene methods.
    /// </summary>
    public static GameObject lihe;

    public void FiniSh(BaseUI ui)
    {

    }
    public void Failure()
    {
        Log.Debug("failure...................");
    }

    public void Finish(object asset)
    {
        // Only an asset named "CC" is handled; any other asset is only logged.
        GameObject playerGO = asset as GameObject;
        Log.Debug(playerGO.name);
        if (playerGO.name.Equals("CC"))
        {
            _player = Instantiate(playerGO) as GameObject;
            _player.transform.localScale = Vector3.one;

            GameObject _207Change = Instantiate(Resources.Load("daoju/CC_Enter_Particle")) as GameObject;

            // The player starts 2 units up and TweenPosition brings it to the origin over 1.5
            // seconds.
            _player.transform.localPosition = new Vector3(0, 2, 0);
            _player.AddComponent<PlayerController>();
            // The components are added to the first child, so the prefab must have at least one
            // child.
            _player.transform.GetChild(0).gameObject.AddComponent<daoju>();
            _player.transform.GetChild(0).gameObject.AddComponent<PlayAnimal>();

            TweenPosition.Begin(_player, 1.5f, Vector3.zero);
            SoundManage.Instance.OnPlaySound("chuansong_black", null);
            // Shows the main panel, then hides the loading panel.
            UIMgr.Instance.ShowUI(UIPanelName.UIMainPanel, typeof(UIMainPanel), SingletonMonoBase<RegisterManager>.Instance, null, false);
            UILoadingPanel.OnInstance().OnHide();

        }
    }

    /// <summary>
    /// 隐藏地图和人物
    /// </summary>
    public static void OnHidePlayerOfScene()
    {
        // Needs "3DCamera" and "GameManager" objects with AudioSource components, plus lihe,
        // _player and _scene already set.
        GameObject.Find("3DCamera").GetComponent<AudioSource>().Stop();
        GameObject.Find("GameManager").GetComponent<AudioSource>().Stop();

        lihe.SetActive(false);
        SingletonMonoBase<RegisterManager>.Instance._player.SetActive(false);
        SingletonMonoBase<RegisterManager>.Instance._scene.SetActive(false);
    }

    /// <summary>
    /// 显示地图和主角
    /// </summary>
    public static void OnShowPlayerOfScene()
    {
        UIMainPanel._instance.gameObject.SetActive(true);
        GameObject.Find("3DCamera").GetComponent<AudioSource>().Play();
        // Only the 3DCamera audio resumes; the GameManager audio stays stopped. The player plays
        // the "daiji" animation.
        GameObject.Find("GameManager").GetComponent<AudioSource>().Stop();
        lihe.SetActive(true);
        SingletonMonoBase<PlayAnimal>.Instance.playClickAnimal("daiji");
        SingletonMonoBase<RegisterManager>.Instance._player.SetActive(true);
        SingletonMonoBase<RegisterManager>.Instance._scene.SetActive(true);
    }
    protected override void OnDestroy()
    {
        base.OnDestroy();
        _player = null;
        _scene = null;
        // References are cleared before the unload so the player and scene no longer keep their
        // assets loaded.
        Resources.UnloadUnusedAssets();
    }
}

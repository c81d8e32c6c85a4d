/*
 * Drives the phone-number registration screen and the find-password screen, which share this
 * component and differ by RegisterManager.isFindWordPass. The first step validates the phone and,
 * for registration only, asks the server whether the number is already registered. It then
 * requests an SMS code through RegisterManager and runs a 90-second countdown, and submitting the
 * code goes to RegisterManager. The second step validates a password pair and posts either a
 * register or a forgetpwd request. Server replies are JSON whose id "100" means success, and the
 * static OnInstance returns the component of whichever screen the flag selects.
 */
using UnityEngine;
using System.Text.RegularExpressions;
using LitJson;
public class register : MonoBehaviour
{
    public  static register _instance=null;
    /// <summary>
    /// Creates the chosen screen from Resources on first use and records it in RegisterManager;
    /// otherwise reactivates the recorded one and hides the other, so only one of the two is
    /// visible. The shared static go holds the result.
    /// </summary>
    public  static register OnInstance()
    {
        Debug.Log("RegisterManager.isFindWordPas:"+RegisterManager.isFindWordPass);
        if (RegisterManager.isFindWordPass) {
            if (RegisterManager.findPassWordGame == null) {
                go = Instantiate (Resources.Load ("Register/register/findPassWord")) as GameObject;
                go.name="findPassWord";
                go.transform.parent = GameObject.Find ("UI Root").transform;
                go.transform.localScale = Vector3.one;
                go.transform.localPosition=Vector3.zero;
                RegisterManager.findPassWordGame=go;
            } else {
                 if(RegisterManager.registerGame!=null){
				     RegisterManager.registerGame.SetActive(false);
				}
                RegisterManager.findPassWordGame.SetActive(true);
                go=RegisterManager.findPassWordGame;
            }
		} else {
			if (RegisterManager.registerGame == null) {
				go = Instantiate (Resources.Load ("Register/register/register")) as GameObject;
				go.name="register";
				go.transform.parent = GameObject.Find ("UI Root").transform;
				go.transform.localScale = Vector3.one;
				go.transform.localPosition=Vector3.zero;
				RegisterManager.registerGame=go;
			} else {
				if(RegisterManager.findPassWordGame!=null){
					RegisterManager.findPassWordGame.SetActive(false);
				}
				go=RegisterManager.registerGame;
				RegisterManager.registerGame.SetActive(true);
			}
		}
      
        _instance = go.GetComponent<register>();
        return _instance;
    }
    private UIInput telePhoneLabel;//手机号输入框
    private UIInput verificationCodeLabel;//验证码输入框

    private UILabel getCodeLabel;//获取验证码label
    private UISprite  getCodeBtn;//获取验证码btn
    private UISprite nextBtn;//确认验证码btn
    private UILabel passWord;//密码label
    private UILabel repeatPassWord;//重复密码label

    private UISprite topBG;//标题背景
    private UISprite cancelBtn;//关闭按钮

    private UIInput passWordLabel;
    private UIInput repeatPassWordLabel;

    private UISprite agreeRegister;
    private UISprite registerBtn;

    private UISprite login;
    private UISprite close;
    private UILabel desLabel;
     

    private GameObject VerificationCodePanel;//获取验证码面板
    private GameObject passwordPanel;//设置密码面板

	bool isAgreeRegister=true;//是否同意注册
    /// <summary>
    /// Countdown length in seconds; currentTimes counts down from it while startTime is true.
    /// </summary>
    private float times = 90;
    private bool startTime=false;//是否倒计时
    private float currentTimes;
    private static GameObject go;
    void Awake()
    {
        GameObject uiRoot = GameObject.Find("UI Root");
           topBG=transform.FindChild("top").GetComponent<UISprite>();
           VerificationCodePanel = transform.FindChild("VerificationCodePanel").gameObject;
           passwordPanel = transform.FindChild("passWordPanel").gameObject;
           currentTimes = times;
           telePhoneLabel = transform.FindChild("VerificationCodePanel/telephone/Label").GetComponent<UIInput>();
           cancelBtn = transform.FindChild("top/cancelBtn").GetComponent<UISprite>();
           // Ties the top bar's left and right edges to UI Root's, and its bottom and top to the
           // root's top edge at offsets -84 and 4.
           ComUtil.changeAnchor(topBG.transform, uiRoot.transform, "left", "left", 0);
           ComUtil.changeAnchor(topBG.transform, uiRoot.transform, "right", "right", 0);
           ComUtil.changeAnchor(topBG.transform, uiRoot.transform, "bottom", "top",-84);
           ComUtil.changeAnchor(topBG.transform, uiRoot.transform, "top", "top", 4);
        verificationCodeLabel = transform.FindChild("VerificationCodePanel/verificationCode/Label").GetComponent<UIInput>();
           getCodeLabel = transform.FindChild("VerificationCodePanel/getCodeBtn/Label").GetComponent<UILabel>();
           getCodeBtn = transform.FindChild("VerificationCodePanel/getCodeBtn").GetComponent<UISprite>();
           nextBtn =transform.FindChild("VerificationCodePanel/nextBtn").GetComponent<UISprite>();
        UIEventListener.Get(getCodeBtn.gameObject).onClick = OnGetCode;
        UIEventListener.Get(nextBtn.gameObject).onClick = OnNext;
        UIEventListener.Get(cancelBtn.gameObject).onClick =OnCancel;
        }

    /// <summary>
    ///  验证手机
    /// </summary>
    public static bool IsMobilePhone(string input)
    {
         Debug.Log("验证电话:"+input);
        // Accepts exactly 11 digits starting with 1 and then 3, 4, 5, 7 or 8: 13800000000 matches,
        // 12800000000 does not.
        return IsMatch(@"^1[34578][0-9]{9}$", input);
    }
    public static bool IsMatch(string pattern, string input)
    {
        // Null or empty input returns false before any regex is built.
        if (input == null || input == string.Empty)
        {
            return false;
        }
        Regex regex = new Regex(pattern);

        return regex.IsMatch(input);
    }


    /// <summary>
    /// 获取验证码
    /// </summary>
    public void OnGetCode(GameObject go)
    {
        // Raw input length, used both for the empty check and for the 11-character check below.
        int isShoupPhone = telePhoneLabel.value.Length;
        if (isShoupPhone == 0) {
            UIManager.getInstance().showTextTips("请输入手机号",2);
            return;
        }
		if (!IsMobilePhone(telePhoneLabel.value.Trim())) {
			UIManager.getInstance().showTextTips("请输入正确的手机号码",2);
			return;
		}
        // Constance.isLanding gates any network request; when it is false only a tip is shown.
        if (Constance.isLanding)
        {
            // Only an untrimmed length of exactly 11 proceeds. The find-password flow requests a
            // code directly, while registration first asks the server whether the number exists
            // and continues in afterPhoneIsExist.
            if (isShoupPhone == 11)
            {
				if (RegisterManager.isFindWordPass) {
					toGetCode();
				} else {
					StartCoroutine (ConnectionToolPro.UserInfoManager (afterPhoneIsExist, "isexistphone", telePhoneLabel.value.ToString (), string.Empty));
				}
            }
        }
        else
        {
            UIManager.getInstance().showTextTips("请打开网络",2);
        }
       
    }
    public void OnSetStartTimes()
    {
        startTime = true;

    }
    /// <summary>
    /// 重新开启collider
    /// </summary>
    public void OnSetCollider()
    {
        getCodeBtn.collider.enabled = true;
    }
    /// <summary>
    /// 下一步
    /// </summary>
    public void OnNext(GameObject go)
    {
        int isShoupPhone = verificationCodeLabel.value.Length;
        if (telePhoneLabel.value.Length == 0) {
            UIManager.getInstance().showTextTips("请输入手机号码",2);
            return;
        }
		if (!IsMobilePhone(telePhoneLabel.value)) {
			UIManager.getInstance().showTextTips("请输入正确的手机号码",2);
			return;
		}
        // startTime is true only while a requested code's countdown runs, so once the 90 seconds
        // end the user must request a new code before submitting.
        if (!startTime) {
            UIManager.getInstance().showTextTips("请先获取验证码",2);
            return;
        }
        if (isShoupPhone == 0)
        {
            UIManager.getInstance().showTextTips("验证码不能为空！",2);
        }
        else
        {
            // The trimmed phone and code are passed to RegisterManager for verification.
            SingletonMonoBase<RegisterManager>.Instance.OnSubmitSMSCode(telePhoneLabel.value.Trim(),verificationCodeLabel.value.Trim());
        }
    }
    private void toGetCode(){
        // Disabling the collider blocks repeated requests until OnResetTimes re-enables it.
        getCodeBtn.collider.enabled = false;
        SingletonMonoBase<RegisterManager>.Instance.OnGetSMSCode(telePhoneLabel.value);
        OnSetStartTimes();
    }
    public void afterPhoneIsExist(WWW phoneData){
        if (phoneData.error != null)
        {
            UIManager.getInstance().showTextTips("连接服务器失败",2);
        }
        else
        {
            Debug.Log(phoneData.text.ToString());
            JsonData data = JsonMapper.ToObject(phoneData.text);
            // An id of "100" means the check succeeded; isexistphone "1" means the number is
            // taken, so the tips box offers login and the countdown resets instead of a code being
            // sent.
            if (data["id"].ToString().Equals("100"))
            {
                if (data["isexistphone"].ToString().Equals("1"))
                {
                    OnShowTips("您好!您已经注册过萌橙CC,请直接登录.");
                    Util.SetString("isRegister", "1");
                    OnResetTimes();
                    return;
                } 
                else
                {
                    toGetCode();
                }

            }
            else
            {
                UIManager.getInstance().showTextTips(data["msg"].ToString(),2);
            }
        }
    }
    
    /// <summary>
    /// 跳转页面
    /// </summary>
    public void OnShowPassWordPandl()
    {
        Debug.Log("OnShowPassWordPandl");
        // passWordLabel and repeatPassWordLabel are assigned in Start, so this needs Start to have
        // run.
        passWordLabel.value = string.Empty;
        repeatPassWordLabel.value = string.Empty;
        OnShowHideGameObject(passwordPanel.gameObject, VerificationCodePanel.gameObject);
    }
    public void OnCancel(GameObject go)
    {
        OnResetTimes();
        // On the code step, cancelling returns to the previous screen: the login panel in the
        // find-password flow, otherwise the login panel or, when it is absent, the chooser. On the
        // password step the panels only swap back to the code step.
        if (VerificationCodePanel.activeSelf)
        {
            if (RegisterManager.isFindWordPass)
            {
				UILoginPanel._instance.OnShow();
            }
            else
            {
             if (UILoginPanel._instance) UILoginPanel._instance.OnShow();
             else UIRegisterPanel._instance.OnShow(); // opened from the chooser: the login panel is gone
            }
            OnShowHideGameObject(VerificationCodePanel.gameObject, passwordPanel.gameObject);
            OnHide();

        }
        else
        {
            OnShowHideGameObject(VerificationCodePanel.gameObject, passwordPanel.gameObject);
        }
        // The screen is destroyed in both cases; Unity's == reports a destroyed object as null, so
        // RegisterManager's null checks and UIRegisterPanel's check of _instance then build a
        // fresh screen.
        OnCleanData();
        Destroy(this.gameObject);
	
    }
    /// <summary>
    /// 清空输入的数据
    /// </summary>
	private void OnCleanData(){
        // Resets both inputs and writes the prompt texts back into their labels.
        telePhoneLabel.value = string.Empty;
        telePhoneLabel.GetComponent<UILabel>().text = "请输入手机号";
        verificationCodeLabel.value = string.Empty;
        verificationCodeLabel.GetComponent<UILabel>().text = "验证码";
    }
	public void OnShow(){
		gameObject.SetActive (true);
	}
	public void OnHide(){
		gameObject.SetActive (false);
	}
    void Start()
    {
		// Which handlers get bound depends on the flag when the screen first starts: the
		// find-password flow binds only a confirm button, while registration binds the agreement
		// toggle, its label for the protocol, and the register button.
		if (RegisterManager.isFindWordPass) {
			passWordLabel = passwordPanel.transform.FindChild ("passWord").FindChild ("Label").GetComponent<UIInput> ();
			repeatPassWordLabel = passwordPanel.transform.FindChild ("repeatPassWord").FindChild ("Label").GetComponent<UIInput> ();
			registerBtn = passwordPanel.transform.FindChild ("sureBtn").GetComponent<UISprite> ();
			UIEventListener.Get (registerBtn.gameObject).onClick = OnFindPassWordSureBtn;
		} else {
			passWordLabel = passwordPanel.transform.FindChild ("passWord").FindChild ("Label").GetComponent<UIInput> ();
			repeatPassWordLabel = passwordPanel.transform.FindChild ("repeatPassWord").FindChild ("Label").GetComponent<UIInput> ();
			agreeRegister = passwordPanel.transform.FindChild ("agreeRegister").GetComponent<UISprite> ();
			registerBtn = passwordPanel.transform.FindChild ("registerBtn").GetComponent<UISprite> ();
			UIEventListener.Get (agreeRegister.gameObject).onClick = OnAgreeRegister;
			UIEventListener.Get (agreeRegister.transform.FindChild ("Label").gameObject).onClick = OnShowProtocal;
			UIEventListener.Get (registerBtn.gameObject).onClick = OnRegister;
		}
    }

	/// <summary>
	/// 显示协议
	/// </summary>
	/// <param name="go">Go.</param>
	private void OnShowProtocal(GameObject go){
		UIProtocalPanel.load();
		OnHide ();
	}
    private void OnFindPassWordSureBtn(GameObject go)
    {
		if (passWordLabel.value.Length == 0) {
			UIManager.getInstance().showTextTips("请输入新密码",2);
			return;
	   } else if(passWordLabel.value.Length <= 5) {
			UIManager.getInstance().showTextTips("密码长度不能少于6位",2);
			return;
		}
		if (repeatPassWordLabel.value.Length == 0) {
			UIManager.getInstance().showTextTips("请再次输入新密码",2);
			return;
		}
		if (passWordLabel.value.Equals (repeatPassWordLabel.value)) {
			// The reset targets the phone stored under Constance.TELEPHONE, not the number typed
			// on this screen.
			StartCoroutine (ConnectionToolPro.UserInfoManager (afterSubmitPsw, "forgetpwd", PlayerPrefs.GetString (Constance.TELEPHONE), repeatPassWordLabel.value));
		} else {
			UIManager.getInstance().showTextTips("密码不一致",2);
		}
    }
    public void afterSubmitPsw(WWW pswData)
    {
        if (pswData.error != null)
        {
        	UIManager.getInstance().showTextTips("连接服务器失败",2);
        }
        else
        {
            Debug.Log(pswData.text.ToString());
			JsonData data = JsonMapper.ToObject(pswData.text);
            if (data["id"].ToString().Equals("100"))
            {
				UIManager.getInstance().showTextTips("修改成功",2);
				Util.SetString(Constance.PASSWORD,repeatPassWordLabel.value);
				// Destroy takes effect at the end of the frame, so both calls reach this same
				// screen. The first, with the password panel showing, swaps back to the code
				// panel. The second, now on the code panel, reopens the login panel and hides this
				// one.
				OnInstance().OnCancel(null);
				OnInstance().OnCancel(null);
            }
            else
            {
            UIManager.getInstance().showTextTips(data["msg"].ToString(),2);
            }
        }
    }
    /// <summary>
    /// 倒计时
    /// </summary>
    public void OnResetTimes(){
        getCodeLabel.text= "获取验证码";
        getCodeBtn.collider.enabled = true;
        startTime = false;
        currentTimes = times;
    }
    void Update()
    {
        if (startTime)
        {
               // The label shows whole seconds: 89.6 seconds left displays as 89.
               currentTimes -= Time.deltaTime;
               if (currentTimes >= 0)
               {
                   getCodeLabel.text = ((int)currentTimes).ToString()+"(秒)";
               }
               else
               {
                   // Below zero the countdown ends and the button becomes usable again.
                   OnResetTimes();
               }
        }
        else {
            // While no countdown runs, the reset is applied every frame, keeping the button
            // enabled and the label restored.
            OnResetTimes();         
        }

        // Escape acts like the cancel button.
        if (Input.GetKeyUp(KeyCode.Escape)) {
            OnCancel(null);
        
        }
    }
	/// <summary>
	/// 是否同意注册选项
	/// </summary>
	/// <param name="go">Go.</param>
	public void OnAgreeRegister(GameObject go){
		GameObject isAgree=go.transform.FindChild ("Sprite").gameObject;
		// The child Sprite is the visible tick; its state and isAgreeRegister are flipped
		// together, starting from agreed.
		if (isAgree.activeSelf) {
			isAgree.SetActive(false);
			isAgreeRegister=false;
		} else {
			isAgree.SetActive(true);
			isAgreeRegister=true;
		}
	}
	/// <summary>
	/// 点击注册按钮
	/// </summary>
	/// <param name="go">Go.</param>
	public void OnRegister(GameObject go){
		if (passWordLabel.value.Length == 0) {
			UIManager.getInstance().showTextTips("请输入新密码",2);
			return;
		} else if(passWordLabel.value.Length <= 5) {
			UIManager.getInstance().showTextTips("密码长度不能少于6位",2);
			return;
		}
        if (repeatPassWordLabel.value.Length == 0) {
            UIManager.getInstance().showTextTips("请再次输入新密码",2);
			return;
	   }
        if (passWordLabel.value.ToString().Equals(repeatPassWordLabel.value))
        {
			if(isAgreeRegister){
				UILoadingPanel.OnInstance().OnShow(0f);
				// The register request uses the typed phone and the first password field.
				StartCoroutine(ConnectionToolPro.UserInfoManager(afterRegist, "register", telePhoneLabel.value, passWordLabel.value));
			}else{
                UIManager.getInstance().showTextTips("没有同意注册协议",2);
			}
            
        }
        else
        {
            UIManager.getInstance().showTextTips("密码不一致",2);
        }
		
	}
    private void afterRegist(WWW registData) { 
        if (registData.error != null)
        {
            UIManager.getInstance().showTextTips("连接服务器失败",2);
        }
        else
        {
            Debug.Log(registData.text.ToString());
            JsonData data = JsonMapper.ToObject(registData.text);
            if (data["id"].ToString().Equals("100"))
            {
                // On success the phone and password are stored in PlayerPrefs, the tips box
                // prompts to log in, and the reward bundle is loaded to show the 150-candy
                // first-registration reward.
                PlayerPrefs.SetString(Constance.TELEPHONE, telePhoneLabel.value);
                 PlayerPrefs.SetString(Constance.PASSWORD, passWordLabel.value);
                 OnInstance().OnShowTips("恭喜注册成功,请登陆");
					 //加载奖励界面
					 StartCoroutine(ComUtil.LoadResoures(Util.DataPath + "uiprefabs/Register/reward/UIRewardPanel.assetbundle",
						delegate(WWW loadFile) {
						AssetBundle assetBundle = loadFile.assetBundle;
						GameObject go = Util.LoadAsset(assetBundle, "UIRewardPanel");
						GameObject uiAlarmSettting = Instantiate(go) as GameObject;
						// The component is added to the instantiated prefab and registReward runs
						// at once, caching its widgets and switching it to first-registration mode
						// before it is parented under UI Root.
						UIRewardPanel._instance = uiAlarmSettting.AddComponent<UIRewardPanel>();
						UIRewardPanel._instance.registReward();
						Util.SetTransform(uiAlarmSettting, GameObject.Find("UI Root"));
						assetBundle.Unload(false);
                    }));

            }
            else if(data["id"].ToString().Equals("1004")){
                UIManager.getInstance().showTextTips("手机号已经注册过了,请直接登录",2);
            }else
            {
				UIManager.getInstance().showTextTips(data["msg"].ToString(),2);
            }
        }
        
    }
    /// <summary>
    /// 关闭打开界面
    /// </summary>
    /// <param name="ShowObject"></param>
    /// <param name="HideObject"></param>
    public void OnShowHideGameObject(GameObject ShowObject, GameObject HideObject)
    {
         Debug.Log((ShowObject==null)+"---------"+(HideObject==null));
        // Does nothing unless both objects exist.
        if (ShowObject != null && HideObject != null) {
            ShowObject.SetActive(true);
            HideObject.SetActive(false);
        }
    }
    
    /// <summary>
    /// 显示错误信息
    /// </summary>
    public void OnShowTips(string description = "")
    {
        Transform tips = transform.FindChild("tips");
        tips.gameObject.SetActive(true);
        login = tips.FindChild("BG/login").GetComponent<UISprite>();
        close = tips.FindChild("BG/close").GetComponent<UISprite>();
        desLabel = tips.FindChild("BG/des").GetComponent<UILabel>();
        desLabel.text = description;
        UIEventListener.Get(login.gameObject).onClick += OnLogin;
        UIEventListener.Get(close.gameObject).onClick += OnClose;  
    }
    /// <summary>
    /// 登录操作
    /// </summary>
    /// <param name="go"></param>
    public void OnLogin(GameObject go)
    {
        Debug.Log("OnLogin");
        // Puts the screen back on the code step and writes prompt texts into the password inputs.
        // It then hides the screen, closes the tips box, broadcasts Login and destroys the screen.
        VerificationCodePanel.SetActive(true);
        passwordPanel.SetActive(false);
        passWordLabel.value = "密码为不少于6位的字母或数字";
        repeatPassWordLabel.value = "请输入密码";
        OnCleanData();
        OnHide();
        OnClose(close.gameObject);
		Messenger.Broadcast(DefineMessageID.Login.ToString());
		Destroy(this.gameObject);
        
    }
    private void OnClose(GameObject go)
    {
        // The button sits at tips/BG/close, so its grandparent is the tips box: close to BG to
        // tips.
        go.transform.parent.parent.gameObject.SetActive(false);
    }
}

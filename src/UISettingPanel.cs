/*
 * A settings screen that finds its child widgets by hierarchy path, attaches click handlers, and
 * fills the account header with a name and portrait. When logged in and offline, that data comes
 * from cached server JSON; when logged in and online, it comes from a fresh server request. Most
 * menu buttons load a panel prefab from an asset bundle under Util.DataPath, parent it under "UI
 * Root" and hide this screen, while cancel destroys those panels and re-activates the main panel.
 * The version button asks the server for its version and shows a UIversionPanel, which offers a
 * download link only when the server number is higher. Login state is the "isLogin" player
 * preference, where "1" means logged in.
 */
using UnityEngine;
using System.Collections;
using EasyAR;
using LitJson;
using System;

/// <summary>
/// 设置界面
/// </summary>
public class UISettingPanel : SingletonMonoBase<UISettingPanel>, UIMgr.ILoadUIListener {
	// 取消图标
	private UISprite cancelSprite;
	private UISprite topBGSprite;
	// 用户头像
	private UITexture headIcon;
	// 用户姓名
	private UILabel nameLabel;
	// 正确率
	private UILabel correctLabel;
	// 排行榜按钮
	private UISprite leaderboardSprite;
	// 账户信息按钮
	private UISprite accountInfoSprite;
	// 用户说明
	private UISprite instructionsSprite;
	// 指导说明
	private UISprite guideSprite;
	// 关于按钮
	private UISprite aboutSprite;
	// 版本按钮
	private UISprite versionSprite;
	private UISprite editAccount;
	private UISprite accountSprite;
	private UISprite activateProduct;
	private UISprite loginSprite;
	private UILabel versionLbl;

	public static UISettingPanel _instance;
	/// <summary>
	/// Holds the most recently created version popup; each version check instantiates a new one.
	/// </summary>
	private GameObject versionPanelObj;

	// 加载设置界面
	public static void load(){
		// The singleton instance is handed to UIMgr, and this class implements
		// UIMgr.ILoadUIListener through FiniSh and Failure.
		UIMgr.Instance.ShowUI(UIPanelName.UISettingPanel, typeof(UISettingPanel), SingletonMonoBase<UISettingPanel>.Instance, null, false);
	}

	// Use this for initialization
	void Start () {
		GameObject uiroot = GameObject.Find ("UI Root");
		// Every path here must exist in the prefab hierarchy, or GetComponent is called on a null
		// transform and Start stops before any handler is attached.
		topBGSprite = transform.FindChild ("top").GetComponent<UISprite> ();
		cancelSprite = transform.FindChild ("top/cancelSprite").GetComponent<UISprite> ();
		editAccount = transform.FindChild("top/editAccountInfo").GetComponent<UISprite>();
		headIcon = transform.FindChild ("accountInfo/headIcon").GetComponent<UITexture> ();
		nameLabel = transform.FindChild ("accountInfo/nameLabel").GetComponent<UILabel> ();
		loginSprite = transform.FindChild("accountInfo/loginBtn").GetComponent<UISprite>();
		accountSprite = transform.FindChild("account").GetComponent<UISprite>();
		leaderboardSprite = transform.FindChild ("leaderboard").GetComponent<UISprite> ();
		accountInfoSprite = transform.FindChild ("accountInfo").GetComponent<UISprite> ();
		instructionsSprite = transform.FindChild ("instructions").GetComponent<UISprite> ();
		guideSprite = transform.FindChild ("Guide").GetComponent<UISprite> ();
		activateProduct = transform.FindChild("ActivateProduct").GetComponent<UISprite>();
		aboutSprite = transform.FindChild ("about").GetComponent<UISprite> ();
		// The version row is optional: if "version" is absent, versionSprite stays null and the
		// label and click handler below are skipped.
		versionSprite = transform.FindChild ("version") != null ? transform.FindChild ("version").GetComponent<UISprite> () : null;

		if (versionSprite != null) {
			versionLbl = versionSprite.transform.FindChild ("versionNum").GetComponent<UILabel> ();
			versionLbl.text = "V 2.4";
			UIEventListener.Get (versionSprite.gameObject).onClick += OnVersion;
		}

		UIEventListener.Get (cancelSprite.gameObject).onClick += OnCancel;
		UIEventListener.Get (leaderboardSprite.gameObject).onClick += OnLeaderboard;
		UIEventListener.Get (accountInfoSprite.gameObject).onClick += OnAccountInfo;
		UIEventListener.Get (instructionsSprite.gameObject).onClick += OnInstructions;
		UIEventListener.Get (activateProduct.gameObject).onClick += OnActivateProduct;
		UIEventListener.Get (guideSprite.gameObject).onClick += OnGuide;
		UIEventListener.Get (aboutSprite.gameObject).onClick += OnAbout;
		// Both the "account" row and the "accountInfo" header open the same account panel.
		UIEventListener.Get(accountSprite.gameObject).onClick += OnAccountInfo;
		UIEventListener.Get(loginSprite.gameObject).onClick += OnLoginBtn;
		// When logged in, the login button is hidden. Offline, the header is rebuilt from the JSON
		// that afterGetUserInfo cached and from the cached portrait value. Online, the user record
		// is requested by the stored telephone.
		if (PlayerPrefs.GetString ("isLogin").Equals ("1")) {

			loginSprite.gameObject.SetActive(false);
			if(Application.internetReachability == NetworkReachability.NotReachable){
				Log.Debug("NetworkReachability.NotReachable");
				string user_info = Util.GetString(Constance.serverUserInfo,string.Empty);
				// An empty cache leaves the name label unchanged, but the portrait load below
				// still runs.
				if(!string.Empty.Equals(user_info)){
					initView(JsonMapper.ToObject(user_info));
				}
				UIManager.getInstance().loadPortrait(Util.GetString(Constance.headPhoto,string.Empty),afterGetPortrait);
			}else{
				StartCoroutine(ConnectionToolPro.UserInfoManager (afterGetUserInfo, "getuser", PlayerPrefs.GetString (Constance.TELEPHONE), string.Empty));
			}
		} else {
			// Not logged in: passing null makes afterGetPortrait show the bundled default head
			// image.
			afterGetPortrait(null);
		}

	}

	/// <summary>
	/// Expects JSON with userinfo.nickname and userinfo.headphoto. Both are cached (BABYNAME,
	/// headPhoto), so OnShow and later offline starts can reuse them without a request.
	/// </summary>
	private void initView(JsonData jd){
		// 获取昵称
		string nickname = jd["userinfo"]["nickname"].ToString();
		nameLabel.text = nickname;
		Util.SetString(Constance.BABYNAME,nickname);
		// 获取头像
		string headphoto = jd["userinfo"]["headphoto"].ToString();
		Util.SetString(Constance.headPhoto, headphoto);
		Debug.Log("initview............" + Util.GetString(Constance.headPhoto,null));
		UIManager.getInstance().loadPortrait(headphoto,afterGetPortrait);
	}

	// 获取用户信息回调
	private void afterGetUserInfo(WWW userData){
		// A transport error only shows a tip; cached user info is left as it was.
		if (userData.error != null) {
			UIManager.getInstance().showTextTips("连接服务器失败",2.0f);
		} else {
			JsonData jd = JsonMapper.ToObject(userData.text);
			// Id "100" is success: the raw text is cached as serverUserInfo before initView, so
			// the next offline Start can rebuild the header. "-1" shows a network tip, and any
			// other id shows the server's msg field.
			if(jd["id"].ToString().Equals("100")){
				Util.SetString(Constance.serverUserInfo,userData.text);
				Debug.Log("设置用户返回:" + userData.text);
				initView(jd);
			}else if(jd["id"].ToString().Equals("-1")){
				UIManager.getInstance().showTextTips("网络信号不好,请稍后",2.0f);
			}else{
				UIManager.getInstance().showTextTips(jd["msg"].ToString(),2.0f);
			}
		}
	}

	/// <summary>
	/// A null texture falls back to the Resources image "register/headphoto"; any texture is then
	/// forced to 188×188 whatever its source size.
	/// </summary>
	public void afterGetPortrait(Texture2D texure){
		if (texure == null) {
			texure = Resources.Load("register/headphoto") as Texture2D;
		}
		Debug.Log("加载图片....................." + texure.name);
		headIcon.mainTexture = texure;
		headIcon.height = 188;
		headIcon.width = 188;
	}

	/// <summary>
	/// Only the label changes; the cached BABYNAME is not touched, so a later OnShow resets the
	/// label to the cached name.
	/// </summary>
	public void OnModifyUserName(string name)
	{
		nameLabel.text = name;
	}

	// 点击激活卡片
	private void OnActivateProduct(GameObject go){
		// Activation requires login; otherwise a tip is shown and nothing loads.
		if (!PlayerPrefs.GetString ("isLogin").Equals ("1")) {
			UIManager.getInstance().showTextTips("请登录后再试",2.0f);
			return;
		}

		// Any existing activation panel is destroyed before the new one is loaded.
		if (SingletonMonoBase<UIActivateProductPanel>.Instance)
			Destroy (SingletonMonoBase<UIActivateProductPanel>.Instance.gameObject);
		// Same pattern as the other menu handlers: load the bundle, take the named prefab,
		// instantiate it, attach its script, parent it under UI Root, then Unload(false) frees the
		// bundle while keeping the instantiated objects, and OnHide hides this screen and the
		// loading panel.
		StartCoroutine (ComUtil.LoadResoures (Util.DataPath + "uiprefabs/setting/UIActivateProductPanel.assetbundle", (WWW loadFile) => {
			AssetBundle assupdate = loadFile.assetBundle;
			GameObject uipanel = Util.LoadAsset (assupdate, "UIActivateProductPanel");
			GameObject obj = Instantiate (uipanel) as GameObject;
			obj.AddComponent<UIActivateProductPanel> ();
			Util.SetTransform (obj, GameObject.Find ("UI Root"));
			assupdate.Unload (false);
			this.OnHide ();
		}));
	}
	
	// 取消，返回主界面
	private void OnCancel(GameObject go){
		// Cancel tears down every sub-panel that may have been opened from here, then shows the
		// main panel and destroys this screen; UIMainPanel._instance must be non-null at that
		// point.
		RegisterManager.OnShowPlayerOfScene ();
		if (SingletonMonoBase <UIAccountInfo>.Instance)
			Destroy (SingletonMonoBase <UIAccountInfo>.Instance.gameObject);
		if (SingletonMonoBase <UILeaderboard>.Instance)
			Destroy (SingletonMonoBase <UILeaderboard>.Instance.gameObject);
		if (SingletonMonoBase<UIInstructionsPanel>.Instance) {
			Destroy(SingletonMonoBase<UIInstructionsPanel>.Instance.gameObject);
		}
		if (SingletonMonoBase<UIGuidePanel>.Instance) {
			Destroy(SingletonMonoBase<UIGuidePanel>.Instance.gameObject);
		}
		if (SingletonMonoBase<UIAboutPanel>.Instance) {
			Destroy(SingletonMonoBase<UIAboutPanel>.Instance.gameObject);
		}
			

		UIMainPanel._instance.gameObject.SetActive (true);
		Destroy(gameObject);
		
	}

	/// <summary>
	/// The screen is recorded as goBackPanel before the Login broadcast, and it is only
	/// deactivated, not destroyed, so the login flow can bring it back with OnShow.
	/// </summary>
	private void OnLoginBtn(GameObject go){
		Constance.goBackPanel = UIPanelName.UISettingPanel;
		Messenger.Broadcast(DefineMessageID.Login.ToString());
		gameObject.SetActive(false);
	}

	// 点击排行榜
	private void OnLeaderboard(GameObject go){
		StartCoroutine (ComUtil.LoadResoures (Util.DataPath + "uiprefabs/setting/UILeaderboardPanel.assetbundle", (WWW loadFile) => {
			AssetBundle assupdate = loadFile.assetBundle;
			GameObject uipanel = Util.LoadAsset (assupdate, "UILeaderboardPanel");
			GameObject obj = Instantiate (uipanel) as GameObject;
			obj.AddComponent<UILeaderboard> ();
			Util.SetTransform (obj, GameObject.Find ("UI Root"));
			assupdate.Unload (false);
			this.OnHide ();
		}));
	}
	
	// 点击账户信息
	private void OnAccountInfo(GameObject go){
		if (!PlayerPrefs.GetString ("isLogin").Equals ("1")) {
			UIManager.getInstance().showTextTips("请登录后再试",2.0f);
			return;
		}
		if (SingletonMonoBase<UIAccountInfo>.Instance)
			Destroy (SingletonMonoBase<UIAccountInfo>.Instance.gameObject);
		StartCoroutine (ComUtil.LoadResoures (Util.DataPath + "uiprefabs/setting/UIAccountInfo.assetbundle", (WWW loadFile) => {
			AssetBundle assupdate = loadFile.assetBundle;
			GameObject uipanel = Util.LoadAsset (assupdate, "UIAccountInfo");
			GameObject obj = Instantiate (uipanel) as GameObject;
			obj.AddComponent<UIAccountInfo> ();
			// The account panel also gets a PortraitSDK component alongside its own script.
			obj.AddComponent<PortraitSDK>();
			Util.SetTransform (obj, GameObject.Find ("UI Root"));
			assupdate.Unload (false);
			this.OnHide ();
		}));
	}
	
	// 点击使用说明
	private void OnInstructions(GameObject go){
		StartCoroutine (ComUtil.LoadResoures (Util.DataPath + "uiprefabs/setting/UIInstructionsPanel.assetbundle", (WWW loadFile) => {
			AssetBundle assupdate = loadFile.assetBundle;
			GameObject uipanel = Util.LoadAsset (assupdate, "UIInstructionsPanel");
			GameObject obj = Instantiate (uipanel) as GameObject;
			obj.AddComponent<UIInstructionsPanel> ();
			Util.SetTransform (obj, GameObject.Find ("UI Root"));
			assupdate.Unload (false);
			this.OnHide ();
		}));
	}

	//点击游戏说明
	private void OnGuide(GameObject go){
		StartCoroutine (ComUtil.LoadResoures (Util.DataPath + "uiprefabs/home/UIGuidePanel.assetbundle", (WWW loadFile) => {
			AssetBundle assupdate = loadFile.assetBundle;
			GameObject uipanel = Util.LoadAsset (assupdate, "UIGuidePanel");
			GameObject obj = Instantiate (uipanel) as GameObject;
			obj.AddComponent<UIGuidePanel> ();
			Util.SetTransform (obj, GameObject.Find ("UI Root"));
			assupdate.Unload (false);
			// The guide opened from settings has its title and button hidden, the same two calls
			// FiniSh makes when the guide is loaded through UIMgr.
			SingletonMonoBase<UIGuidePanel>.Instance.OnHideTitle(true);
			SingletonMonoBase<UIGuidePanel>.Instance.OnHideBtn();
			this.OnHide ();
		}));
	}
	
	// 点击关于
	private void OnAbout(GameObject go){
		StartCoroutine (ComUtil.LoadResoures (Util.DataPath + "uiprefabs/setting/UIAboutPanel.assetbundle", (WWW loadFile) => {
			AssetBundle assupdate = loadFile.assetBundle;
			GameObject uipanel = Util.LoadAsset (assupdate, "UIAboutPanel");
			GameObject obj = Instantiate (uipanel) as GameObject;
			obj.AddComponent<UIAboutPanel> ();
			Util.SetTransform (obj, GameObject.Find ("UI Root"));
			assupdate.Unload (false);
			this.OnHide ();
		}));
	}

	//点击版本更新
	private void OnVersion(GameObject go){
		// The request result arrives in OnGetVersionCallback, which hands it to a coroutine that
		// builds the popup.
		StartCoroutine(ConnectionToolPro.OnGetRecentVersion(OnGetVersionCallback,"getrecentversion","CC幼儿园"));
	}

	private void OnGetVersionCallback(WWW data){
		StartCoroutine(loadVersionPanel(data));
	}

	private IEnumerator loadVersionPanel(WWW data){
		// Waits one frame before creating the popup.
		yield return 0;
		GameObject goTemp = Util.LoadPrefab("uiprefabs/UIversionPanel");
		versionPanelObj = Instantiate (goTemp) as GameObject;
		versionPanelObj.AddComponent<UIversionPanel> ();
		Util.SetTransform (versionPanelObj, GameObject.Find ("UI Root"));
		
		JsonData jd = JsonMapper.ToObject(data.text);
		// Dots are stripped from the server's versionno and the result is compared as an integer
		// with Constance.SERVERVERSION, which must also parse as an integer. For example, "2.5"
		// becomes 25, and if SERVERVERSION were "24", then 25 > 24 and the update button gets
		// appurl.
		if (jd["id"].ToString().Equals("100")) {
			Debug.Log(jd["versionno"]);
			string newVersion = jd["versionno"].ToString();
			//取出小数点
			string oldVersion = Constance.SERVERVERSION;
			newVersion = newVersion.Replace(".",string.Empty);
			if(int.Parse(newVersion) > int.Parse(oldVersion)){
				SingletonMonoBase<UIversionPanel>.Instance.OnUpdate ("软件有更新\n您是否更新", 
					jd["appurl"].ToString());
			}else{
				Debug.Log("版本号相同");
				SingletonMonoBase<UIversionPanel>.Instance.OnUpdate("您的软件\n已经是最新版本");
			}
		} else {
			Debug.Log("getversion error");
		}
		// The loading panel is hidden whichever branch ran.
		UILoadingPanel.OnInstance().OnHide();
	}

	void Update(){
		// Escape behaves like the cancel button; the null argument is fine because OnCancel
		// ignores it.
		if(Input.GetKeyUp(KeyCode.Escape)){
			OnCancel(null);
		}
	}

	public void OnShow(){
		// The name is restored from the cached BABYNAME, and UnloadUnusedAssets frees assets left
		// behind by panels opened and closed in between.
		nameLabel.text = Util.GetString (Constance.BABYNAME, string.Empty);
		this.gameObject.SetActive(true);
		Resources.UnloadUnusedAssets ();
	}
	public void OnHide(){
		this.gameObject.SetActive (false);
		UILoadingPanel.OnInstance ().OnHide ();
	}

	public void FiniSh (BaseUI ui)
	{
		// UIMgr load callback: when the guide panel finishes loading, its button and title are
		// hidden.
		if(ui.name.Equals(UIPanelName.UIGuidePanel)){
			SingletonMonoBase<UIGuidePanel>.Instance.OnHideBtn();
			SingletonMonoBase<UIGuidePanel>.Instance.OnHideTitle(true);
		}
	
	}

	public void Failure ()
	{
	}
}

/// <summary>
/// Update-prompt popup: OnUpdate sets the message and shows the update button only when a URL is
/// given, and both buttons destroy the popup.
/// </summary>
public class UIversionPanel : SingletonMonoBase<UIversionPanel>{

	private static UIversionPanel _instance;
	private UISprite updateBtn;
	private UISprite closeBtn;
	private string versionURL;
	
	/// <summary>
	/// Loads the popup from Resources and caches it in _instance. loadVersionPanel instead creates
	/// it through Util.LoadPrefab and reaches it through SingletonMonoBase.Instance, so that path
	/// does not set this field.
	/// </summary>
	public static UIversionPanel OnInstance(){
		if (_instance == null) {
			GameObject go = Instantiate(Resources.Load("uiprefabs/setting/UIVersionPanel")) 
				as GameObject;
			go.name = "UIVersionPanel";
			go.transform.parent = GameObject.Find("UI Root").transform;
			go.transform.localScale = Vector3.one;
			go.transform.localPosition = Vector3.zero;
			// The prefab must already carry a UIversionPanel component, or _instance stays null
			// and a new copy is made on every call.
			_instance = go.GetComponent<UIversionPanel> ();
		}
		
		return  _instance;
	}
	
	// Use this for initialization
	void Start () {
		updateBtn = transform.FindChild("updateBtn").GetComponent<UISprite>();
		closeBtn = transform.FindChild("closeBtn").GetComponent<UISprite>();
		UIEventListener.Get(updateBtn.gameObject).onClick += OnUpdateBtn;
		UIEventListener.Get (closeBtn.gameObject).onClick += OnCloseBtn;
	}
	
	/// <summary>
	/// Destroy takes effect at the end of the frame, so versionURL can still be read for OpenURL
	/// after OnHide.
	/// </summary>
	private void OnUpdateBtn(GameObject go){
		OnHide ();
		//开始下载新版本
		Application.OpenURL (versionURL);
	}
	
	private void OnCloseBtn(GameObject go){
		OnHide ();
	}
	
	public void OnShow(){
		this.gameObject.SetActive(true);
	}
	/// <summary>
	/// Hiding destroys the popup rather than deactivating it, so OnShow cannot bring it back
	/// afterwards.
	/// </summary>
	public void OnHide(){
		Destroy (gameObject);
	}
	
	/// <summary>
	/// With the default empty url, the update button is hidden and versionURL keeps its previous
	/// value.
	/// </summary>
	public void OnUpdate(string description,string url = ""){
		if (url.Equals (string.Empty) || url.Equals (null)) {
			transform.FindChild ("updateBtn").GetComponent<UISprite> ().gameObject.gameObject.SetActive(false);
		}else{
			transform.FindChild ("updateBtn").GetComponent<UISprite> ().gameObject.SetActive(true);
			versionURL = url;
		}
		transform.FindChild ("Des").GetComponent<UILabel> ().text = description;
	}
}

/// <summary>
/// Plain data for leaderboard rows: the static fields are shared by all rows, and each instance
/// holds one row's strings.
/// </summary>
public class leaderboard{

    public static string currentLeaderboard;
    public static string correctrate;

    public string _leaderboard;
		public string _account;
		public string _candy;
		public string _correct;
		public string _telephone;
}

/*
 * Changes the account password. Start pins the title bar to UI Root and binds the three inputs and
 * two buttons. OnSure checks the inputs against each other and against the locally stored
 * PASSWORD, then sends "modifypwd" with the telephone and the old and new passwords. On success,
 * afterModifyPassWord stores the new password and marks the player logged out. Like cancelling, it
 * then replaces this panel with a freshly loaded account info panel.
 */
using LitJson;
using UnityEngine;

public class UIModfiyPassWord : SingletonMonoBase<UIModfiyPassWord>,UIMgr.ILoadUIListener {
	public UIModfiyPassWord ()
	{
	}
	
	private UISprite cancel;
	private UIInput oldPassWord;
	private UIInput newPassWord;
	private UIInput repeatPassWord;
	private UISprite sure;
	private UISprite title;
	public static void load ()
	{
		UIMgr.Instance.ShowUI (UIPanelName.UIModfiyPassWordPanel, typeof(UIModfiyPassWord), UIModfiyPassWord.Instance, null, false);
	}
	private void Start(){
		GameObject UIRoot = GameObject.Find("UI Root");
		cancel = transform.FindChild("title/cancel").GetComponent<UISprite>();
		title = transform.FindChild("title").GetComponent<UISprite>();
		// These four calls tie the title bar's edges to UI Root's edges with the given offsets.
		ComUtil.changeAnchor(this.title.transform,UIRoot.transform,"left","left",-2);
		ComUtil.changeAnchor(this.title.transform,UIRoot.transform,"right","right",2);
		ComUtil.changeAnchor(this.title.transform,UIRoot.transform,"bottom","top",-84);
		ComUtil.changeAnchor(this.title.transform,UIRoot.transform,"top","top",8);
		oldPassWord = transform.FindChild("oldPassWord/Label").GetComponent<UIInput>();
		newPassWord = transform.FindChild("newPassWord/Label").GetComponent<UIInput>();
		repeatPassWord = transform.FindChild("repeatPassWord/Label").GetComponent<UIInput>();
		sure = transform.FindChild("sure").GetComponent<UISprite>();
		UIEventListener.Get (sure.gameObject).onClick = OnSure;
		UIEventListener.Get (cancel.gameObject).onClick = OnCancel;
	}
	public void modifySuccess(){
		OnCancel(null);
	}
	private void OnCancel (GameObject go)
	{
				// Loads the account info prefab, adds UIAccountInfo to the copy and parents it
				// under UI Root. Only then, still inside the load callback, is this panel
				// destroyed.
				StartCoroutine(ComUtil.LoadResoures (Util.DataPath + "uiprefabs/setting/UIAccountInfo.assetbundle", (WWW loadFile) => {
						AssetBundle bundle = loadFile.assetBundle;
			GameObject obj = Util.LoadAsset(bundle,"UIAccountInfo");
						GameObject options = Instantiate (obj) as GameObject;
						options.AddComponent<UIAccountInfo> ();
						Util.SetTransform (options, GameObject.Find ("UI Root"));
						bundle.Unload (false);				
						UnityEngine.Object.Destroy (this.gameObject);
				}));
	}
	/// <summary>
	/// Checks run in order, and the first failure shows its tip and returns. They test for an old
	/// password that is empty or differs from the stored one, an empty new or repeat field, either
	/// one shorter than 6 characters, and then a mismatch. For example, "abc12" fails on length,
	/// and "abc123" with "abc124" fails on mismatch.
	/// </summary>
	private void OnSure(GameObject go){
		if (oldPassWord.value.Length == 0) {
			UIManager.getInstance().showTextTips("请输入正确的旧密码",2.0f);
			return;
		} else if (!oldPassWord.value.Equals(Util.GetString(Constance.PASSWORD,null))) {
			UIManager.getInstance().showTextTips("请输入正确的旧密码",2.0f);
			return;
		}else if(oldPassWord.value.Length==0&&newPassWord.value.Length==0&&repeatPassWord.value.Length==0){
			UIManager.getInstance().showTextTips("请输入密码",2.0f);
			return;
		}else if(newPassWord.value.Length==0){
			UIManager.getInstance().showTextTips("请输入新密码",2.0f);
			return;
		}else if(repeatPassWord.value.Length==0){
			UIManager.getInstance().showTextTips("请再次输入新密码",2.0f);
			return;
		}else if(newPassWord.value.Length < 6|| repeatPassWord.value.Length < 6){
			UIManager.getInstance().showTextTips("新密码小于6位",2.0f);
			return;
		}
		if(newPassWord.value.Equals(repeatPassWord.value)){
			StartCoroutine(ConnectionToolPro.OnModifyPassWord(afterModifyPassWord, "modifypwd", PlayerPrefs.GetString(Constance.TELEPHONE), oldPassWord.value.ToString(), newPassWord.value.ToString()));
		}else{
			UIManager.getInstance().showTextTips("新密码输入不一致",2.0f);
		}
	}
	
	public void afterModifyPassWord(WWW data){
		if (data.error != null) {
			UIManager.getInstance().showTextTips("连接服务器失败",2.0f);
		} else {
			Debug.Log (data.text.ToString ());
			JsonData jd = JsonMapper.ToObject (data.text);
			if(jd["id"].ToString().Equals("100")){
				UIManager.getInstance().showTextTips("修改成功",2.0f);
				// The new password is saved and "isLogin" is set to "0", so the leaderboard
				// afterwards treats the player as logged out.
				Util.SetString(Constance.PASSWORD,newPassWord.value);
				PlayerPrefs.SetString("isLogin","0");
				Constance.phone = "18888888888";
				StartCoroutine(ComUtil.LoadResoures (Util.DataPath + "uiprefabs/setting/UIAccountInfo.assetbundle", (WWW loadFile) => {
					AssetBundle bundle = loadFile.assetBundle;
				GameObject obj = Util.LoadAsset(bundle,"UIAccountInfo");
							GameObject options = Instantiate (obj) as GameObject;
							options.AddComponent<UIAccountInfo> ();
							Util.SetTransform (options, GameObject.Find ("UI Root"));
							bundle.Unload (false);				
							UnityEngine.Object.Destroy (this.gameObject);
				}));
			}else if(jd["id"].ToString().Equals("1006")){
				UIManager.getInstance().showTextTips("旧密码错误",2.0f);
			}
		}
	}
	private void Update(){
		if(Input.GetKeyUp(KeyCode.Escape))
			OnCancel(null);
	}
	public void OnShow(){
		gameObject.SetActive (true);
	}
	/// <summary>
	/// Hides through UIMgr and refills the inputs with prompt text.
	/// </summary>
	public void OnHide(){
		UIMgr.Instance.HideUI (UIPanelName.UIModfiyPassWordPanel);
		oldPassWord.value = "输入旧密码";
		newPassWord.value = "输入新密码";
		repeatPassWord.value = "再次输入新密码";
	}

    public void FiniSh(BaseUI ui)
    {
    }

    public void Failure()
    {
    }
}

/*
 * Parent-centre panel that leaves for the settings panel on a close-button tap or a multi-finger
 * swipe. OnLoadSetting hides the player and main panel, then loads the settings asset bundle only
 * once, builds the panel under "UI Root" and destroys itself. FiniSh and Failure are its UI load
 * listener callbacks.
 */
using UnityEngine;

public class UIParentCenterPanel : SingletonMonoBase<UIParentCenterPanel>,UIMgr.ILoadUIListener {

	private UISprite closeBtn;

	bool isload = false;
	// Use this for initialization
	void Start () {
		closeBtn = transform.FindChild("close").GetComponent<UISprite>();
		UIEventListener.Get(closeBtn.gameObject).onClick = OnClickClose;
	}

	void OnClickClose(GameObject go){
		OnLoadSetting ();
	}


	void Update(){
		// Fires only with two or more touches when any finger moves more than 10 pixels right in a
		// frame; it may fire on several frames.
		if (Input.touchCount > 1) {
			for(int i =0; i < Input.touchCount; i ++){
				if(Input.touches[i].phase == TouchPhase.Moved){
					if(Input.touches[i].deltaPosition.x > 10){
						OnLoadSetting();
					}
				}
			}
		}
	}

	private void OnLoadSetting(){
		if (SingletonMonoBase<RegisterManager>.Instance != null) {
			RegisterManager.OnHidePlayerOfScene ();
		}
		UIMainPanel._instance.gameObject.SetActive(false);
		// The flag keeps repeated triggers from loading the settings bundle more than once, though
		// the hiding above still runs each time.
		if (!isload) {
			isload = true;
			Debug.Log ("OnLoadSettin.........");
			StartCoroutine (ComUtil.LoadResoures (Util.DataPath + "uiprefabs/setting/UISettingPanel.assetbundle", (WWW loadFile) => {
				AssetBundle ab = loadFile.assetBundle;
				GameObject go = Util.LoadAsset (ab, "UISettingPanel");
				GameObject obj = Instantiate (go) as GameObject;
				obj.AddComponent<UISettingPanel>();
				Util.SetTransform (obj, GameObject.Find ("UI Root"));
				// Unload(false) frees the bundle but keeps the instantiated panel.
				ab.Unload (false);
				Destroy(this.gameObject);
			}));
		}
	}

	public void FiniSh (BaseUI ui)
	{
		UIMgr.Instance.HideUI (UIPanelName.UIMainPanel);
		UIMgr.Instance.DestroyUI (UIPanelName.ParentCenterPanel);
	}
	public void Failure(){
		Log.Debug ("failure..........");
	}
}

/*
 * Shows a ranking panel and fills it from leaderboard JSON cached under
 * Constance.SERVERLEADERBOARD. Start binds the child widgets and buttons, and shows either a login
 * prompt or the player's rank, depending on the "isLogin" preference. It then either rebuilds
 * straight from the cache or, when Constance.isLanding is set, uploads the recorded candy count if
 * there is one and asks the server for ranks. afterGetRank writes a successful response into that
 * cache before it calls OnUpdateLeaderboard, because the rebuild reads only the cached string.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using LitJson;
using UnityEngine;
using UnityEngine.UI;

public class UILeaderboard : SingletonMonoBase<UILeaderboard>, UIMgr.ILoadUIListener {
	private UISprite cancel;
	private UILabel candyCount;
	private UISprite update;
	private UILabel leaderboardLabel;
	private UISprite top;
	private UISprite leaderboardName;
	private UITexture BG;
	private UISprite candyBG;
	private UIPanel scrollView;
	public UISprite loginBtn;
	public UILabel tipLabel;
	public static UILeaderboard _instance;
	private GameObject leaderboardItem;
	
	public UILeaderboard ()
	{
	}
	
	public static void load ()
	{
		UIMgr.Instance.ShowUI (UIPanelName.UILeaderboardPanel, typeof(UILeaderboard), UILeaderboard.Instance, null, false);
	}
	
	private void Start ()
	{
		_instance = this; 
		loginBtn = transform.FindChild("loginBtn").GetComponent<UISprite>();
		tipLabel = transform.FindChild("tipLabel").GetComponent<UILabel>();
		UILoadingPanel.OnInstance().OnShow(0.0f);
		GameObject UIRoot = GameObject.Find("UI Root");
		
		top = transform.FindChild ("top").GetComponent<UISprite> ();
		cancel = transform.FindChild ("top/cancel").GetComponent<UISprite> ();
		candyCount = transform.FindChild ("candySprite/candyCount").GetComponent<UILabel> ();
		update = transform.FindChild ("top/update").GetComponent<UISprite> ();
		leaderboardLabel = transform.FindChild ("leaderboard").GetComponent<UILabel> ();
		BG = transform.FindChild ("BG").GetComponent<UITexture> ();
		scrollView = transform.FindChild ("Scroll View").GetComponent<UIPanel> ();
		candyBG = transform.FindChild("candySprite").GetComponent<UISprite>();
		UIEventListener.Get (cancel.gameObject).onClick = OnCancel;
		UIEventListener.Get (update.gameObject).onClick = OnUpdate;
		UIEventListener.Get(loginBtn.gameObject).onClick = OnClickLogin;
		// Login is stored as the string "1". Any other value, including an unset key, shows the
		// tip and login button and hides the rank label.
		if(!PlayerPrefs.GetString("isLogin").Equals("1")){
			tipLabel.gameObject.SetActive(true);
			leaderboardLabel.gameObject.SetActive(false);
			loginBtn.gameObject.SetActive(true);
		}else{
			tipLabel.gameObject.SetActive(false);
			leaderboardLabel.gameObject.SetActive(true);
			loginBtn.gameObject.SetActive(false);
		}
		// Outside landing, the cached JSON is reused with no request. Otherwise a nonzero recorded
		// candy count is uploaded with the correct and total answer counts, and then ranks are
		// fetched.
		if (!Constance.isLanding)
			OnUpdateLeaderboard();
		else {			
			if(Util.GetInt(Constance.RECORDCANDY)!=0)
				StartCoroutine(ConnectionToolPro.OnUpdateCandy("updateusercandy",PlayerPrefs.GetString(Constance.TELEPHONE), Util.GetInt(Constance.RECORDCANDY) + string.Empty,Util.GetInt(Constance.CORRECTCOUNT).ToString(),Util.GetInt(Constance.ANSWERTOTAL).ToString(),"0","5"));
			OnUpdate(this.gameObject);
		}
	}
	private void OnClickLogin(GameObject go)
	{		
		// Records this panel as the return target before the Login message is broadcast, then
		// hides this panel rather than destroying it.
		Constance.goBackPanel = UIPanelName.UILeaderboardPanel;
		Messenger.Broadcast(DefineMessageID.Login.ToString());
		this.gameObject.SetActive(false);
	}
	private void OnCancel (GameObject go)
	{
		// When opened from the main scene, the main panel and the scene's players are shown again
		// and the flag is cleared; otherwise the settings panel is shown. The panel is destroyed
		// in both cases.
		if (Constants.isMainSceneEnter) {
			UIMainPanel._instance.gameObject.SetActive(true);
			RegisterManager.OnShowPlayerOfScene ();
			Constants.isMainSceneEnter=false;
			GameObject.Destroy(base.gameObject);
		} else {
			SingletonMonoBase<UISettingPanel>.Instance.OnShow ();
		}	
		GameObject.Destroy(base.gameObject);
	}
	
	private void OnUpdate (GameObject go)
	{
		UILoadingPanel.OnInstance().OnShow(0.0f);
		// Sends the stored telephone, or an empty string when none is saved, to "getrank".
		// afterGetRank receives the WWW result.
		StartCoroutine(ConnectionToolPro.UserInfoManager(afterGetRank, "getrank", PlayerPrefs.GetString(Constance.TELEPHONE, string.Empty), string.Empty));
	}
	
	private void afterGetRank (WWW rankData)
	{
		if (rankData.error != null) {
			UIManager.getInstance ().showTextTips ("连接服务器失败", 2.0f);
		} else {
			Log.Debug(rankData.text);
			JsonData jd = JsonMapper.ToObject (rankData.text);
			// Only id "100" replaces the cache. "-1" shows a tip and rebuilds from the previous
			// cache, "1011" is ignored silently, and any other id shows the server's "msg" text.
			if (jd ["id"].ToString ().Equals ("100")) {
				Util.SetString (Constance.SERVERLEADERBOARD, rankData.text);
				OnUpdateLeaderboard ();
			} else if(jd["id"].ToString().Equals("-1"))
            {
				UIManager.getInstance ().showTextTips ("网络信号不好,请稍后", 2.0f);
				OnUpdateLeaderboard (); 
			}else if(!jd["id"].ToString().Equals("1011")){
				UIManager.getInstance ().showTextTips (jd["msg"].ToString(), 2.0f);
			}
		}
	}
	
	public void OnUpdateLeaderboard ()
	{
		UILoadingPanel.OnInstance().OnShow(0.0f);
		StartCoroutine(OnUpdateLeaderboardIenumerator());
	}

	public IEnumerator OnUpdateLeaderboardIenumerator(){
		string account = string.Empty;
		GameObject parent = GameObject.Find("Grid");
		for (int j = 0; j< parent.transform.childCount; j++) {
			GameObject.Destroy(parent.transform.GetChild(j).gameObject);
			Debug.Log("destory.....  "+parent.transform.GetChild(j).gameObject);
			parent.GetComponent<UIGrid>().Reposition();
		}
		// Destroy takes effect only at the end of the frame, so the old rows stay children of Grid
		// until after this wait.
		yield return new WaitForSeconds(1f);
		JsonData jd = JsonMapper.ToObject (Util.GetString (Constance.SERVERLEADERBOARD, null));
		Log.Debug("islogin...............->"+PlayerPrefs.GetString("isLogin"));
		// Logged-in players see the server's rank and candy count. Otherwise the local candy count
		// is shown, clamped so that -3 displays as "0".
		if(PlayerPrefs.GetString("isLogin").Equals("1")){
			leaderboardLabel.text = jd["userranknum"].ToString();
			candyCount.text = jd["usercandycount"].ToString();
			}else{
			candyCount.text = (Util.GetInt(Constance.CANDYCOUNT)<0?0:Util.GetInt(Constance.CANDYCOUNT)).ToString();
			}
		
		StartCoroutine(ComUtil.LoadResoures(Util.DataPath + "uiprefabs/setting/leaderboard.assetbundle", (WWW loadFile) => {
			AssetBundle bundle = loadFile.assetBundle;
			leaderboardItem = Util.LoadAsset(bundle,"leaderboard");
			// i holds the ranklist count, fixed before the loop runs, and j is the row index, 0
			// for the top entry.
			for(int i=jd["ranklist"].Count,j=0; j<i; j++){
				GameObject item = Instantiate(leaderboardItem) as GameObject;
				item.transform.parent = parent.transform;
				item.transform.localScale = Vector3.one;
				account = jd["ranklist"][j]["nickname"].ToString();
				// A nonempty nickname is shown as is. Otherwise an 11-character phone is shown
				// through ComUtil.OnModfiyTelePhone, and any other phone leaves the prefab's label
				// text in place.
				if(account.Equals(string.Empty)||account.Equals(null)){
					if(jd["ranklist"][j]["phone"].ToString().Length==11){
						item.transform.FindChild("account").GetComponent<UILabel>().text = ComUtil.OnModfiyTelePhone(jd["ranklist"][j]["phone"].ToString());
					}
				}else{
					item.transform.FindChild("account").GetComponent<UILabel>().text = jd["ranklist"][j]["nickname"].ToString();
				}

				// With fewer than 9 entries, every row has dragging disabled, so the list does not
				// scroll.
				if(i<9){
					item.GetComponent<UIDragScrollView>().enabled = false;
				}
				// The first three rows show sprites "1" to "3". From the fourth row on, the
				// server's ranknum is written as text and the sprite is hidden.
				if(j==0)
				{
					item.transform.FindChild("Sprite").GetComponent<UISprite>().spriteName = "1";
				}else if(j==1)
				{
					item.transform.FindChild("Sprite").GetComponent<UISprite>().spriteName = "2";
				}else if(j==2)
				{
					item.transform.FindChild("Sprite").GetComponent<UISprite>().spriteName = "3";
				}else{
					item.transform.FindChild("leaderboard").GetComponent<UILabel>().text = jd["ranklist"][j]["ranknum"].ToString();
					item.transform.FindChild("Sprite").GetComponent<UISprite>().gameObject.SetActive(false);
				}
				item.transform.FindChild("candy").GetComponent<UILabel>().text = jd["ranklist"][j]["candycount"].ToString();
				item.transform.FindChild("correct").GetComponent<UILabel>().text = jd["ranklist"][j]["correctrate"].ToString() +"%";
				parent.GetComponent<UIGrid>().Reposition();
			}
			// Unload(false) frees the bundle but keeps the loaded prefab, so the instantiated rows
			// survive.
			bundle.Unload(false);
		}));
		UILoadingPanel.OnInstance().OnHide();
	}
	
	private void Update(){
		if(Input.GetKeyUp(KeyCode.Escape))
			OnCancel(null);
	}
	
	public void OnShow(){
		gameObject.SetActive(true);
	}
	
	public void OnHide(){
		gameObject.SetActive(false);
		UILoadingPanel.OnInstance().OnHide();
	}

    public void FiniSh(BaseUI ui)
    {
    }

    public void Failure()
    {
    }
}

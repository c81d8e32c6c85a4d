/*
 * Lesson-selection screen. Start fills the activation-name list, finds its child widgets, wires
 * the return button, builds the lesson grid and shows the cached candy count. initLessionsTable
 * loads the item prefab bundle asynchronously, creates one UILessionsItem per lesson in a range
 * chosen by GameManager.isFenlelixKaoKaoNi, and sums their stars into the header. Item clicks
 * store the selected position and ask UIMgr to show the test panel with this panel as listener.
 * FiniSh then destroys the panel, and Escape or return goes back through OnReturn.
 */
using UnityEngine;
using LitJson;
using System.Collections.Generic;

public class UILessionsPanel : SingletonMonoBase<UILessionsPanel> ,UIMgr.ILoadUIListener
{

	private UISprite sp_return;

	private UILabel lb_candycount;

	private UILabel lb_starcount;

	private UIGrid tb_lessions;

	private UIPanel _uiPanel;
	/// <summary>
	/// Set in Start; UILessionsItem.loadTest uses it to hide this panel.
	/// </summary>
	public static UILessionsPanel _instance;
	/// <summary>
	/// Order matters: item index i reads entry i, and items append "_off" to it for lessons with no
	/// stars.
	/// </summary>
	public List<string> activateLessionsItem = new List<string>();
	void Start(){
		_instance = this;
		activateLessionsItem.Add ("laohu");
		activateLessionsItem.Add ("shanyang");
		activateLessionsItem.Add ("xiaochouyu");
		activateLessionsItem.Add ("ankang");
		activateLessionsItem.Add ("huangli");
		activateLessionsItem.Add ("tiane");
		activateLessionsItem.Add ("hudie");
		activateLessionsItem.Add ("jinguizi");
		activateLessionsItem.Add ("admdl");
		activateLessionsItem.Add ("jianlong");
		activateLessionsItem.Add ("abc");
		activateLessionsItem.Add ("strawberry");
		activateLessionsItem.Add ("quince");
		activateLessionsItem.Add ("chili");
		activateLessionsItem.Add ("cabbage");
		activateLessionsItem.Add ("123");
		activateLessionsItem.Add ("dongwuyuan");
		activateLessionsItem.Add ("haiyang");
		activateLessionsItem.Add ("nongchang");
		activateLessionsItem.Add ("fannao");

		sp_return = transform.FindChild ("Anchor_topleft/return").GetComponent<UISprite> ();
		lb_candycount = transform.FindChild ("Anchor_topright/candycount/Label").GetComponent<UILabel> ();
		lb_starcount = transform.FindChild ("logo/starcount").GetComponent<UILabel> ();
		tb_lessions=transform.FindChild ("lessions_table/Grid").GetComponent<UIGrid> ();
		_uiPanel = this.transform.GetComponent<UIPanel>();
		UIEventListener.Get (sp_return.gameObject).onClick = OnClickReturn;
		// Must follow the list fill and widget lookup, because the item callbacks read
		// activateLessionsItem and tb_lessions.
		initLessionsTable ();

        int candy = Util.GetInt(Constance.CANDYCOUNT);
       setCandy (candy);
		
	}
	private void OnClickReturn(GameObject go){
		go.GetComponent<Animator> ().Play ("buttonAnimation");
	}
	public void OnEnable(){

	}
	
	/// <summary>
	/// The display caps at four digits: 12000 shows "9999+", 9999 shows "9999".
	/// </summary>
	private void setCandy(int candyCount){
		if(candyCount>9999){
			lb_candycount.text = "9999+";
		}else{
			lb_candycount.text = candyCount+"";
		}
		
	}
	private void afterGetCandy(WWW candyData){
		if (candyData.error != null) {
			UIManager.getInstance().showTextTips("连接服务器失败",2f);
		} else {
			
			// An "id" of "100" takes candytotalcount from element 1 and stores and shows it. Any
			// other id shows "msg", except "1010", which stays silent.
			JsonData resultGetdata = JsonMapper.ToObject(candyData.text);
			if(resultGetdata["id"].ToString().Equals("100")){
				int candy = int.Parse(resultGetdata[1]["candytotalcount"].ToString());
				Util.SetInt(Constance.CANDYCOUNT,candy);
				setCandy(candy);
			}else{
				if(!resultGetdata["id"].ToString().Equals("1010")){
					UIManager.getInstance().showTextTips(resultGetdata["msg"].ToString(),2f);
				}
			}
		}
	}
	private void initLessionsTable(){
		
		int  [] starList = LessionManager.getInstance().getStarList();
		
		
		ComUtil.LoadingFinishDownload rl = delegate(WWW loadFile) {
			AssetBundle uiab = loadFile.assetBundle;
			GameObject testItem = Util.LoadAsset (uiab, "lessionsItemPanel");
			
			int total=0;
			
			int length = starList.Length;
			int begin = 0;
			// When the flag is set, items run from 16 to the end of starList and scrolling is off.
			// Otherwise items 0 to 15 are built with scrolling on. Either way starList needs at
			// least 16 entries.
			if(GameManager.isFenlelixKaoKaoNi){
               begin = 16;
               tb_lessions.transform.parent.GetComponent<UIScrollView>().enabled = false;
			}else{
				length = 16;
				tb_lessions.transform.parent.GetComponent<UIScrollView>().enabled = true;
			}
			for(int i=begin;i<length;i++){
				
				
				GameObject go = Instantiate(testItem) as GameObject;
				
				Util.SetTransform(go,tb_lessions.gameObject);
				//加载每个条目的item
				UILessionsItem itemAsset = go.GetComponent<UILessionsItem>() ;
				Debug.Log(i+"   "+starList[i]);
				itemAsset.initItem(OnLessionsItemClick,i,starList[i]);
				// The total counts only the created items, but the denominator uses the whole
				// list; 20 lessons give "/60". The bracketed hex codes are NGUI color markup.
				total+=starList[i];
				go.transform.localScale = Vector3.one;
			}
			// Runs after all items are added, since items at index 16 or above change the grid's
			// cell size and columns.
			tb_lessions.Reposition();
			
			lb_starcount.text = "[ffdd00]"+total+"[5588ff]/"+(starList.Length*3);
			uiab.Unload(false);
		};
		
		StartCoroutine(ComUtil.LoadResoures(Util.DataPath+"uiprefabs/test/lessionsItemPanel.assetbundle",rl));
		
		
	}
	private void OnClickBook(){
		Debug.Log ("OnclickBook");
	}
	/// <summary>
	/// When entered from fenlelix, clears the flag and hands back to tuutleUiManager; the panel is
	/// destroyed only if that manager is found. Otherwise the main panel is reshown and the shared
	/// counter reset.
	/// </summary>
	public void OnReturn(GameObject obj){
		if(GameManager.isJumpFromFenlelix){
			GameManager.isJumpFromFenlelix = false;
			tuutleUiManager manager = FindObjectOfType<tuutleUiManager>();
			if(manager != null){
				manager.ShowFenlelixMain();
				Destroy (this.gameObject);
			}
			return;
		}
		
		UIMainPanel._instance.gameObject.SetActive(true);
		RegisterManager.OnShowPlayerOfScene ();
		GameManager.tempIndex = 0;
		Destroy (this.gameObject);
	}
	//点击打开课程按钮
	public void OnLessionsItemClick(int position){
		
		
		Debug.Log("点击到了："+position);
		// Set before ShowUI so the selection is in place when the test panel opens.
		LessionManager.getInstance().selectedPosition = position;
		
		UIMgr.Instance.ShowUI(UIPanelName.TestPanel,typeof(test),this);
	}
	
	void Update()
	{
		if (Input.GetKeyUp(KeyCode.Escape))
		{
			// Passes null; OnReturn never reads its argument.
			OnReturn(null);
		} 
	}
	
	
	/// <summary>
	/// Listener callback from UIMgr. The player is reshown only when the finished UI is the main
	/// panel, but this panel is destroyed and the counter reset in every case.
	/// </summary>
	public void FiniSh(BaseUI ui){
		Log.Debug(ui.name);
		if(ui.name.Equals(UIPanelName.UIMainPanel)){
			RegisterManager.OnShowPlayerOfScene ();
		}
		GameManager.tempIndex=0;
		UIMgr.Instance.DestroyUI(UIPanelName.LessionsPanel);
	}
	public void Failure(){
		
	}
}

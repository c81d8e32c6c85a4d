/*
 * Sets up one entry of the lesson grid from its index and star count, and routes that entry's
 * clicks. initItem must run first: it finds the child widgets by path, then picks one of two
 * layouts. Indexes below 16 show a number, small stars and an activation sprite, and clicks go
 * through OnClick to the callback with the stored position. Indexes 16 and up switch the parent
 * grid to a larger two-column layout, show a second star set, and wire the background to handlers
 * that set LessionManager's selected position and load the test panel from an asset bundle.
 * GameManager.tempIndex is shared: each such item increments it, and OnClick resets it to 0.
 */
using UnityEngine;

public class UILessionsItem : MonoBehaviour {
	
	/// <summary>
	/// Index passed to initItem, handed back unchanged through onItemClick.
	/// </summary>
	private int position;

	private UISprite sp_bg;
	private UILabel lb_index;
	private UILabel lb_ke;
	private UISprite sp_star1;
	private UISprite sp_star2;
	private UISprite sp_star3;
	private UISprite activate;
	private UILabel lb_di;

	private UISprite sp_fenlelixStar1;
	private UISprite sp_fenlelixStar2;
	private UISprite sp_fenlelixStar3;

	/// <summary>
	/// Assigned at the end of initItem; until then it is null and OnClick does nothing.
	/// </summary>
	private System.Action<int> onItemClick;


	public void OnClick(){
		if (onItemClick != null) {
			onItemClick (position);
			// The shared counter is reset only when a callback was registered.
			GameManager.tempIndex =0;
		}
	}
   public void initItem(System.Action<int> onItemClick,int index,int starcount){
		
		sp_bg = this.transform.Find ("bg").GetComponent<UISprite> ();
		lb_index = this.transform.Find ("bg/title_index").GetComponent<UILabel>();
		lb_ke = this.transform.Find ("bg/title_ke").GetComponent<UILabel>();
		lb_di = this.transform.Find ("bg/title_di").GetComponent<UILabel>();
		sp_star1 = this.transform.Find ("bg/littlestar1").GetComponent<UISprite> ();
		sp_star2 = this.transform.Find ("bg/littlestar2").GetComponent<UISprite> ();
		sp_star3 = this.transform.Find ("bg/littlestar3").GetComponent<UISprite> ();
		activate = this.transform.Find ("bg/activate").GetComponent<UISprite>();
		sp_fenlelixStar1 = this.transform.Find ("bg/fenlelix_star1").GetComponent<UISprite>();
		sp_fenlelixStar2 = this.transform.Find ("bg/fenlelix_star2").GetComponent<UISprite>();
		sp_fenlelixStar3 = this.transform.Find ("bg/fenlelix_star3").GetComponent<UISprite>();
        // Each item at index 16 or above increments the shared counter, so items 16 to 19 created
        // in order get 1 to 4 in the label, which is then hidden.
        if(index>=16){
			GameManager.tempIndex++;
			lb_index.text = GameManager.tempIndex+"";
			lb_index.gameObject.SetActive(false);
			lb_ke.gameObject.SetActive(false);
			lb_di.gameObject.SetActive(false);
			sp_star1.gameObject.SetActive(false);
			sp_star2.gameObject.SetActive(false);
			sp_star3.gameObject.SetActive(false);
			sp_fenlelixStar1.gameObject.SetActive(true);
			sp_fenlelixStar2.gameObject.SetActive(true);
			sp_fenlelixStar3.gameObject.SetActive(true);
   			// Every item in this branch rewrites its parent UIGrid's position and cell size, so
   			// the parent must carry a UIGrid. Repeated calls write the same values.
   			UIGrid grid = this.transform.parent.GetComponent<UIGrid>();
   			grid.transform.localPosition =new Vector3(-116f,336f,0);
			grid.maxPerLine = 2;
			grid.cellHeight = grid.cellWidth = 250f;
			activate.gameObject.SetActive(false);
			Log.Debug(index);
			Log.Debug("starcount....."+starcount);
			// Stars fill cumulatively. With starcount 2, star1 and star2 get the selected sprite
			// and star3 keeps the prefab's sprite.
			if(starcount>=3){
				sp_fenlelixStar3.spriteName = "fenlelix_lessions_star_selected";
			}
			if(starcount>=2){
				sp_fenlelixStar2.spriteName = "fenlelix_lessions_star_selected";
			}
			
			if(starcount>=1){
				sp_fenlelixStar1.spriteName = "fenlelix_lessions_star_selected";
			}
			if(starcount==0){
				// The index picks a name from the panel's activateLessionsItem list, which Start
				// fills with 20 entries, so valid indexes run 0 to 19.
				activate.spriteName = UILessionsPanel.Instance.activateLessionsItem[index]+"_off";
			}
			// Only indexes 16 to 19 get their own background sprite and click handler; a higher
			// index gets neither.
			if(index == 16){
				sp_bg.spriteName = "dongwuyuan";
				UIEventListener.Get(sp_bg.gameObject).onClick = OnClickDongwuyuan;
			}else if(index ==17){
				sp_bg.spriteName = "haiyang";
				UIEventListener.Get(sp_bg.gameObject).onClick = OnClickhaiyang;
			}else if(index ==18){
				sp_bg.spriteName = "nongchang";
				UIEventListener.Get(sp_bg.gameObject).onClick = OnClicknongchang;
			}else if(index ==19){
				sp_bg.spriteName = "fannao";
				UIEventListener.Get(sp_bg.gameObject).onClick = OnClickfannao;
			}
		}else{
			activate.gameObject.SetActive(true);
			// The shown number is one-based: index 0 displays "1".
			lb_index.text = (index+1)+"";
			
			lb_index.gameObject.SetActive(true);
			lb_ke.gameObject.SetActive(true);
			lb_di.gameObject.SetActive(true);
			sp_fenlelixStar1.gameObject.SetActive(false);
			sp_fenlelixStar2.gameObject.SetActive(false);
			sp_fenlelixStar3.gameObject.SetActive(false);
			// With starcount 2, star1 and star2 are shown as selected and star3 stays as the
			// prefab left it. Any count of 1 or more also marks the background selected and uses
			// the plain activation name.
			if(starcount>=3){
				sp_star3.gameObject.SetActive(true);
				sp_star3.spriteName = "lessions_littlestar_selected";
			}
			
			if(starcount>=2){
				sp_star2.gameObject.SetActive(true);
				sp_star2.spriteName = "lessions_littlestar_selected";
			}
			
			if(starcount>=1){
				sp_star1.gameObject.SetActive(true);
				sp_star1.spriteName = "lessions_littlestar_selected";
				sp_bg.spriteName = "lessions_item_selected";
				activate.spriteName = UILessionsPanel.Instance.activateLessionsItem[index];
			}
			// With zero stars, all three small stars are shown with their prefab sprite and the
			// activation name gets the "_off" suffix.
			if(starcount==0){
				
				sp_star1.gameObject.SetActive(true);
				sp_star2.gameObject.SetActive(true);
				sp_star3.gameObject.SetActive(true);
				activate.spriteName = UILessionsPanel.Instance.activateLessionsItem[index]+"_off";
			}
			
		} 
		// Runs after the background sprite is chosen, so the widget is sized to the final sprite.
		sp_bg.MakePixelPerfect ();
		position = index;
		this.onItemClick = onItemClick;
	}
	/// <summary>
	/// The fixed positions 16 to 19 set in these handlers go straight to LessionManager and skip
	/// onItemClick. go is the background object the listener was attached to.
	/// </summary>
	private void OnClickfannao(GameObject go) {
		Log.Debug (go.GetComponent<UISprite>().spriteName);
		LessionManager.getInstance ().selectedPosition = 19;
		loadTest ();
	}
	private void OnClicknongchang(GameObject go) {
		Log.Debug (go.GetComponent<UISprite>().spriteName);
		LessionManager.getInstance ().selectedPosition = 18;
		loadTest ();
	}
	private void OnClickhaiyang(GameObject go) {
		Log.Debug (go.GetComponent<UISprite>().spriteName);
		LessionManager.getInstance ().selectedPosition = 17;
		loadTest ();
	}
	private void OnClickDongwuyuan(GameObject go) {
		Log.Debug (go.GetComponent<UISprite>().spriteName);
		LessionManager.getInstance ().selectedPosition = 16;
		loadTest ();
	}
	/// <summary>
	/// Loads the test panel bundle in a coroutine. The callback instantiates "testPanel" under "UI
	/// Root", adds the test component, and hides the lessons panel through its static _instance.
	/// </summary>
	public void loadTest(){
		
		ComUtil.LoadingFinishDownload rl = delegate(WWW loadFile) {
			
			AssetBundle uiab = loadFile.assetBundle;
			GameObject uitest = Util.LoadAsset (uiab, "testPanel");
			GameObject go = Instantiate(uitest) as GameObject;
			
			Util.SetTransform(go,GameObject.Find("UI Root"));
			
			
			go.AddComponent<test>();
			UILessionsPanel._instance.gameObject.SetActive(false);
			// Unload(false) frees the bundle but keeps the assets the new instance uses.
			uiab.Unload(false);
		};
		StartCoroutine(ComUtil.LoadResoures(Util.DataPath + "uiprefabs/test/testPanel.assetbundle", rl));
	}
}

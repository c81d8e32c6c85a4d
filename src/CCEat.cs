/*
 * Runs the feeding screen. After loading its prefabs, it restores hunger, candy and the saved
 * plates from stored values, then reacts to messages as food is bought, dropped and eaten. Buying
 * through updateCandy spends candy and fills or adds a plate, eating through updateHunger raises
 * hunger toward 10, and eaten-up plates are emptied or removed by DestoryItem. Plates live under
 * _foodGrid1 and are tracked in _dropItemList, whose size drives a ping-pong tween that slides the
 * grid when there are more than three. Leaving the screen writes the plates back to "RecordFood"
 * and loads the main scene.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System;



public class CCEat : MonoBehaviour {
	public UIDragScrollView _dragScrollView;
	public UISlider _slider;

	public GameObject _closeFoodShopBtn;
	public GameObject _foodShopWnd;
	public GameObject _openFoodShopBtn;
	public GameObject _backBtn;
	public UILabel _candyTotal;

	public int  _hunger;
	private int _candyTotalCount;

	public UIScrollView _plateScrollView;
	public UIGrid _foodGrid1;
	public UIGrid _foodGrid2;
	public UITexture _referenceTex;

	/// <summary>
	/// Shop size used by createShopItem: only the first 21/3 = 7 shelf rows get their foods filled
	/// in.
	/// </summary>
	private int _foodTotla=21;
	
	public Animator _ccAnimator;
	private GameObject _plateObj;
	private GameObject _banziObj;

	public List<DropItem> _dropItemList;
	public int _currFoolCount=0;

	public UIGrid _shopGrid;
	public UIScrollView _shopScrollView;

	public List<int> _currFoodId;

	public BoxCollider _ccMouse;
	
	public UIMyWrapContent _UiMyWrapContent;

	public AudioSource _playSound;

	private GameObject _tipCandy;

	private float moveSpeed;

	/// <summary>
	/// Leftward distance for the grid tween: 400 covers four plates and each extra plate adds 200.
	/// </summary>
	private int move = 400;

	
	 public TweenPosition _moveGridPosition;
	


	/// <summary>
	/// Waits for OnInit before anything else, because setPlate, createShopItem and updateCandy
	/// instantiate the prefabs it loads.
	/// </summary>
	IEnumerator Start(){

		yield return StartCoroutine(OnInit());	

		Messenger.AddListener<bool>("canDrag",enableDrag);

		Messenger.AddListener("eatsuccess",updateHunger);

		Messenger.AddListener<OneFoodItem>("candychange",updateCandy);

		Messenger.AddListener<DropItem>("eatup",DestoryItem);

		UIEventListener.Get(_closeFoodShopBtn).onClick=nguiClick;
		UIEventListener.Get(_openFoodShopBtn).onClick=nguiClick;
		UIEventListener.Get(_backBtn).onClick=nguiClick;

		NGUITools.SetLayer(this.gameObject,8);

		// Hunger is shown as a fraction of 10, so 7 gives a slider value of 0.7. A stored value of
		// 0 or less starts at 0.
		if(Util.GetInt(Constance.RECORD_EAT_COUNT)<=0){
			_hunger=0;
		} else {
			_hunger=Util.GetInt(Constance.RECORD_EAT_COUNT);
		}
		Log.Debug("_hunger....................->"+_hunger);
		_slider.value=(float)_hunger/10;

		if(Util.GetInt(Constance.CANDYCOUNT)<0){
			_candyTotalCount=0;
		} else {
			_candyTotalCount=Util.GetInt(Constance.CANDYCOUNT);
		}


		_candyTotal.text=_candyTotalCount.ToString();

		List<OneFoodItem> itemTemp=new List<OneFoodItem>();
			Log.Debug(Util.GetString("RecordFood"));
			// Saved plates are "id,price,count|" entries that end with a separator, so the split
			// leaves an empty last element, which the loop stops short of.
			string recordFood=Util.GetString("RecordFood");
			if(!string.IsNullOrEmpty(recordFood)){
				
				string[] strRecordFood=Util.GetString("RecordFood").Split('|');
				Log.Debug("recordfood length-------------->"+recordFood.Length);
				for(int i=0;i<strRecordFood.Length-1;i++){
					
					string[] strItem=strRecordFood[i].Split(',');
					Log.Debug(strRecordFood[i]);
					// Entries whose first field is -1 or whose second field is 0 are skipped
					// rather than restored.
					if(strItem[0]!="-1"&&strItem[1]!="0"){
					OneFoodItem onefood=new OneFoodItem(int.Parse(strItem[0]),int.Parse(strItem[1]),int.Parse(strItem[2]),4);
				itemTemp.Add(onefood);
					}
				}
			} else if(!Util.GetString(Constance.FristEnterEat).Equals("1")){
				itemTemp.Add(new OneFoodItem(18,3,3,4));	
				Util.SetString(Constance.FristEnterEat,"1");
			}

		// The spoken line depends on whether any food was restored. Its clip length, passed back
		// to GetSoundlength, decides when the idle animation returns.
		if(itemTemp.Count<1){
			SingletonMonoBase<SoundManage>.Instance.OnPlaySound("qushangdan",GetSoundlength);
			_ccAnimator.Play("shuohua");
		} else {
			SingletonMonoBase<SoundManage>.Instance.OnPlaySound("chidishengmen",GetSoundlength);
			_ccAnimator.Play("shuohua");
		}

			setPlate(itemTemp);

		createShopItem();
		
		// Checks the eat time first after one second and then every 30 seconds.
		InvokeRepeating("OnUpdateEatTime",1f,30f);
		// Runs after setPlate so the tween is sized from the plates just created.
		OnAutoMoveGrid();

	}

	private void GetSoundlength(string strname,float length){
		StartCoroutine(soundLength(length));
	}

	/// <summary>
	/// Switches back to the idle state once the sound's length has passed.
	/// </summary>
	private IEnumerator soundLength(float length){
		
		yield return new WaitForSeconds(length);
		_ccAnimator.Play("daiji");
	}

	IEnumerator  OnInit(){

		// No asset is taken from the first two bundles, and they are not unloaded here.
		yield return StartCoroutine (ComUtil.LoadResoures( Util.DataPath+"uiprefabs/cceat/CC_Eat.assetbundle", delegate(WWW loadFile) {
			AssetBundle assetbundle = loadFile.assetBundle;
			Log.Debug("1");
		}));

		


		yield return StartCoroutine (ComUtil.LoadResoures( Util.DataPath+"uiprefabs/cceat/FoodAtlas.assetbundle", delegate(WWW loadFile) {
			AssetBundle assetbundle = loadFile.assetBundle;
			Log.Debug("3");
		}));

		
		// Unload(false) frees the bundle but keeps the loaded prefab usable for later
		// instantiation.
		yield return StartCoroutine (ComUtil.LoadResoures( Util.DataPath+"uiprefabs/cceat/plate.assetbundle", delegate(WWW loadFile) {
			AssetBundle assetbundle = loadFile.assetBundle;
			_plateObj=Util.LoadAsset(assetbundle,"plate") as GameObject;
			assetbundle.Unload(false);
		}));
		yield return StartCoroutine (ComUtil.LoadResoures( Util.DataPath+"uiprefabs/cceat/banzi.assetbundle", delegate(WWW loadFile) {
			AssetBundle assetbundle = loadFile.assetBundle;
			_banziObj=Util.LoadAsset(assetbundle,"banzi") as GameObject;
			assetbundle.Unload(false);
		}));

		yield return StartCoroutine (ComUtil.LoadResoures( Util.DataPath+"uiprefabs/home/UITipCandyPanel.assetbundle", delegate(WWW loadFile) {
			AssetBundle assetbundle = loadFile.assetBundle;
			_tipCandy=Util.LoadAsset(assetbundle,"UITipCandyPanel") as GameObject;
			assetbundle.Unload(false);
		}));

		
	}

	
	private void OnUpdateEatTime(){
		ComUtil.OnCompareEatTime(OnReduceFood);
	}
	
	/// <summary>
	/// Only the "reduce" result acts: hunger is reread from storage, clamped at 0 and written back,
	/// and the slider follows. "playAnimalEat" does nothing.
	/// </summary>
	private void OnReduceFood(string callFun){
		
		if(callFun.Equals("playAnimalEat")){ 
			
		} else if(callFun.Equals("reduce")){
			Log.Debug("cceat reduce Food------------------------");

			_hunger=Util.GetInt(Constance.RECORD_EAT_COUNT);
			_hunger=_hunger>=0?_hunger:0;
			_slider.value=(float)_hunger/10;
			Util.SetInt(Constance.RECORD_EAT_COUNT,_hunger);
		}
	}


	void Update () {

		// The mouth collider stays off while the eating state is in its first play (normalized
		// time below 1). It is on in every other state.
		if(_ccAnimator.GetCurrentAnimatorStateInfo(0).IsName("chishiwu")){
			if(_ccAnimator.GetCurrentAnimatorStateInfo(0).normalizedTime<1){
				_ccMouse.enabled=false;
			}else{
				_ccMouse.enabled=true;
			}
		}else{
			_ccMouse.enabled=true;
		}


		// Escape leaves the screen the same way as the back button, saving the plates first.
		if(Input.GetKeyUp(KeyCode.Escape)){
			OnBack();
		}

	}

	/// <summary>
	/// Handler for "canDrag". When dragging is off, the scroll view can't be dragged and the
	/// animator's dropFood flag is set; when it is on, the reverse applies.
	/// </summary>
	private void enableDrag(bool canDrag){
		Log.Debug("enableDrag............"+canDrag);

		if(_dragScrollView!=null){

			_dragScrollView.enabled=canDrag;
		}
		
		_ccAnimator.SetBool("dropFood",!canDrag);
	}


	/// <summary>
	/// Each "eatsuccess" adds one hunger point. Past 10, hunger is clamped to 10 and only the idle
	/// animation plays. Otherwise the eat time and the new value are saved, the slider moves, and
	/// the eating animation plays, with stopEat clearing startEat 3.5 seconds later.
	/// </summary>
	private void updateHunger(){
		Log.Debug("updateHunger.................");
		_hunger++;

		if(_hunger>10){

           _hunger=10;
		   _ccAnimator.Play("daiji");
		   Util.SetInt(Constance.RECORD_EAT_COUNT,_hunger);

		} else {

			Util.SetInt(Constance.RECORD_EAT_COUNT,_hunger);
			
			Util.SetString(Constance.RECORDEATTIME,DateTime.Now.ToLongTimeString());
			Log.Debug("recordeatetime------------>"+Util.GetString(Constance.RECORDEATTIME));
			
			_slider.value=(float)_hunger/10;
			
			_ccAnimator.Play("chishiwu");
			Invoke("stopEat",3.5f);
			_foodGrid1.Reposition();
		}
	}
	void stopEat(){
		_ccAnimator.SetBool("startEat",false);
	}

	/// <summary>
	/// Buttons are told apart by object name. The shop window slides to y -700 to close and to y
	/// -260 to open.
	/// </summary>
	void nguiClick(GameObject go){
		switch(go.name){
			case "closeBtn":
			SingletonMonoBase<SoundManage>.Instance.OnPlaySound("UISound/List_dian");
				iTween.MoveTo(_foodShopWnd,iTween.Hash("position",new Vector3(0,-700,0),"time",0.2f,"islocal",true,"easeType",iTween.EaseType.easeOutBack));
				break;
			case "foodShopBtn":
				openShop();
				break;
			case "backBtn":
				OnBack();
			
				break;
		}
	}

	private void OnBack(){
		string itemContent=string.Empty;
		
		// Each plate becomes "id,price,count|", so two plates give "18,3,3|5,2,1|", the format
		// that Start parses back.
		for(int i=0;i<_dropItemList.Count;i++){
			itemContent=itemContent+_dropItemList[i]._oneItem.itemId.ToString()+","+_dropItemList[i]._oneItem.itemPrice.ToString()+","+_dropItemList[i]._oneItem.itemcount.ToString()+"|";
		}
		
		Log.Debug(itemContent);
		Util.SetString("RecordFood",itemContent);
		GameManager.isWanYiWan=true;
		GameManager.IsEnterEat=false;
		Application.LoadLevel(SceneName.Main);
		
	}



	/// <summary>
	/// Handler for "candychange" when food is bought. The price is taken off the balance. If that
	/// goes negative, the price is added back and the candy tip panel is shown instead of any
	/// purchase.
	/// </summary>
	private void updateCandy(OneFoodItem oneItem){
        
		int itemPrice=oneItem.itemPrice;

		_candyTotalCount=_candyTotalCount-itemPrice;
        
		if(_candyTotalCount<0){
			_candyTotalCount=_candyTotalCount+itemPrice;
			_candyTotal.text=_candyTotalCount.ToString();
			
				GameObject a=Instantiate(_tipCandy) as GameObject;
				
				a.transform.parent=this.transform;
				a.transform.localPosition=Vector3.zero;
				a.transform.localScale=Vector3.one;

			
			Log.Debug(_candyTotal.text);
		} else {


		_candyTotal.text=_candyTotalCount.ToString();
		// Buying a food already on a plate only updates that plate's count.
		DropItem currItem=_dropItemList.Find(new Predicate<DropItem>( x=>x._oneItem.itemId==oneItem.itemId));

        if(currItem!=null){
        	currItem.updateCount(oneItem);
		} else {

			// With more than three plates, a plate whose count is 0 or less is reused and keeps
			// its index. A new plate is made only when no plate is empty.
			if(_foodGrid1.GetChildList().Count>3){
				DropItem emptyItem=_dropItemList.Find(new Predicate<DropItem>( x=>x._oneItem.itemcount<=0));

				if(emptyItem!=null){
					oneItem.itemIndex=emptyItem._oneItem.itemIndex;
					emptyItem.setItem(oneItem);
				} else {
					createPlate(_foodGrid1.gameObject,oneItem);
					_currFoolCount++;
				}
			} else {
				createPlate(_foodGrid1.gameObject,oneItem);

				_currFoolCount++;
			}
		}


		
		setPivot(_currFoolCount);

		_foodGrid1.Reposition();


		// The stored balance is reduced from its own stored value, not from _candyTotalCount.
		Util.SetInt(Constance.CANDYCOUNT,Util.GetInt(Constance.CANDYCOUNT)-itemPrice);
		
		// The spent amount is a negative change: offline it is kept in RECORDCANDY for a later sync,
		// online it is sent, for example price 5 as "-5".
		if(Application.internetReachability==NetworkReachability.NotReachable){
			Util.SetInt(Constance.RECORDCANDY,Util.GetInt(Constance.RECORDCANDY)-itemPrice);
		}else{
			StartCoroutine(ConnectionToolPro.OnUpdateCandy(Constance.ACTION_UPDATECANDY,PlayerPrefs.GetString(Constance.TELEPHONE),(-1*itemPrice).ToString(),Util.GetInt(Constance.CORRECTCOUNT).ToString(),Util.GetInt(Constance.ANSWERTOTAL).ToString(),"0","5"));
		}

		}

	}


	/// <summary>
	/// Turning smooth animation off makes the new plate snap into its grid slot. A DropItem found
	/// on the plate is added to _dropItemList, and the grid tween is resized either way.
	/// </summary>
	private DropItem createPlate(GameObject parent,OneFoodItem oneItem){
		

		Log.Debug(oneItem.itemId+"_"+oneItem.itemPrice+"_"+oneItem.itemcount);
		_foodGrid1.animateSmoothly=false;
		DropItem dropItem=null;
		GameObject plate=Instantiate(_plateObj) as GameObject;
		plate.transform.parent=parent.transform;
		plate.transform.localScale=Vector3.one;
		
		GameObject o=plate.transform.Find("Container/item0").gameObject;



		
		dropItem=o.GetComponent<DropItem>();
		if(dropItem!=null){
			dropItem.setItem(oneItem);
			_dropItemList.Add(dropItem);
			
			OnSetAutoMoveGridPosition();
			
		} else {
			OnSetAutoMoveGridPosition();
		}
		
		
		parent.GetComponent<UIGrid>().repositionNow=true;
		
		return dropItem;
	}


	private void openShop(){
		SingletonMonoBase<SoundManage>.Instance.OnPlaySound("UISound/List_dian");
		_ccAnimator.Play("kanshiwu");
		iTween.MoveTo(_foodShopWnd,iTween.Hash("position",new Vector3(0,-260,0),"time",0.2f,"islocal",true,"easeType",iTween.EaseType.easeOutBack));
	}

	void setPlate(List<OneFoodItem> itemList){
		Log.Debug("setplate...............itemList----"+itemList.Count);

		// Fewer than three items are padded with empty plates so that three always show. One item
		// goes in the middle slot, two items fill the first two slots, and no items give three
		// empty plates.
		if(itemList.Count<3){
			for(int i=0;i<3;i++){
				if(itemList.Count==1){
					if(i==1){	
						itemList[i-1].itemIndex=i-1;
						createPlate( _foodGrid1.gameObject,itemList[i-1]);
					} else {
						OneFoodItem ofi=new OneFoodItem(0,0,0,4);
						ofi.itemIndex=i;
						createPlate(_foodGrid1.gameObject,ofi);
					}
				} else if(itemList.Count==2){
					if(i==0||i==1){
						itemList[i].itemIndex=i;
						createPlate(_foodGrid1.gameObject,itemList[i]);
					} else {
						OneFoodItem ofi=new OneFoodItem(0,0,0,4);
						ofi.itemIndex=i;
						createPlate(_foodGrid1.gameObject,ofi);
					}
				} else if(itemList.Count==0){
						OneFoodItem ofi=new OneFoodItem(0,0,0,4);
						ofi.itemIndex=i;
						createPlate(_foodGrid1.gameObject,ofi);
				}
			}
		} else {
			// Three or more items get one plate each, and their indexes are left as they are.
			for(int i=0;i<itemList.Count;i++){
				
					createPlate(_foodGrid1.gameObject,itemList[i]);
				}
		}


		
		setPivot(itemList.Count);
		_foodGrid1.Reposition();
		
	}

   void createShopItem(){
	
		// Foods are sorted cheapest first and laid out three per shelf row, so 21 foods give 7
		// rows. Only rows below 7 get their foods filled in.
		List<OneFoodItem> lof=FoodPrice.GetItemList();
		lof.Sort(Comparison);
		for(int i=0;i<Mathf.Floor(lof.Count/3);i++){
			GameObject a=Instantiate(_banziObj) as GameObject;
			FoodItem b=a.AddComponent<FoodItem>();
			if(a!=null){

				a.transform.parent=_shopGrid.transform;
				a.transform.localScale=Vector3.one;
				if(b!=null&&i<Mathf.Floor(_foodTotla/3)){
					b.updateFood(lof,i);
					
				}
			}

			_shopGrid.Reposition();
			
			_shopScrollView.ResetPosition();
			
		}
	}
   
   /// <summary>
   /// Sorts by price, lowest first. List.Sort leaves the order of equal prices undefined.
   /// </summary>
   int Comparison(OneFoodItem item1,OneFoodItem item2){
   	return item1.itemPrice-item2.itemPrice;
   }

	/// <summary>
	/// Handler for "eatup". With three or fewer plates, the plate is emptied so three stay.
	/// Otherwise it is destroyed and removed from the list, and the remaining plates slide
	/// together. The grid tween is then resized.
	/// </summary>
	void  DestoryItem(DropItem dropItem){
		List<Transform> list=_foodGrid1.GetChildList();
		if(list.Count<=3){
			dropItem.setEmpty();
		} else {
			
		dropItem.DestoryItem();

			if(_dropItemList.Contains(dropItem)){
				_dropItemList.Remove(dropItem);
			}
				_currFoolCount--;

			_foodGrid1.animateSmoothly=true;
			
		}
		
		OnResetAutoGrid();
		setPivot(_currFoolCount);

	}

	void setPivot(int count){

	}
	
	void setScrollView(){
		
		
		_plateScrollView.RestrictWithinBounds(false,true,false);
	}



	/// <summary>
	/// With more than three plates, the grid ping-pongs toward x = -move. For example, six plates
	/// give move = (6-4)*200+400 = 800 and a duration of 5+2*3 = 11 seconds. Otherwise the tween is
	/// still created but disabled, so later updates have one to change.
	/// </summary>
	public void OnAutoMoveGrid(){
		if(_dropItemList.Count>3){

			if(_dropItemList.Count==4){
				move=400;
			} else {
				move=(_dropItemList.Count-4)*200+400;
			}
			
			_moveGridPosition=TweenPosition.Begin(_foodGrid1.gameObject,5,new Vector3(-move,-34,0));
			
			_moveGridPosition.style=UITweener.Style.PingPong;

			_moveGridPosition.duration=5+(_dropItemList.Count-4)*3;

			
		} else {



			_moveGridPosition=TweenPosition.Begin(_foodGrid1.gameObject,5,new Vector3(-move,-34,0));
			
			_moveGridPosition.style=UITweener.Style.PingPong;

			_moveGridPosition.enabled=false;
		}
		
		
	}

	/// <summary>
	/// Does nothing while there is no tween or there are three or fewer plates. Otherwise it sets
	/// the same distance and duration as OnAutoMoveGrid and enables the tween.
	/// </summary>
	public void OnSetAutoMoveGridPosition(){
		Log.Debug("OnSetAutoMoveGridPosition");
		if(_moveGridPosition!=null){
			
			if(_dropItemList.Count<=3){
			return;
			}

			if(_dropItemList.Count==4){
				move=400;
				_moveGridPosition.duration=5;
			} else {
				move=(_dropItemList.Count-4)*200+400;
				_moveGridPosition.duration=5+(_dropItemList.Count-4)*3;
			}
			_moveGridPosition.enabled=true;
			_moveGridPosition.to.Set(-move,-34,0);

			Log.Debug("Move Tween setto");
		}

	}

	/// <summary>
	/// With three or fewer plates, the tween stops and the grid is put back at x = -183. With more,
	/// the same distance and duration formula as OnAutoMoveGrid is applied.
	/// </summary>
	public void OnResetAutoGrid(){

		if(_moveGridPosition!=null){
			Log.Debug("OnResetAutoGrid..."+_dropItemList.Count);
			if(_dropItemList.Count<=3){
				_moveGridPosition.enabled=false;
				
				_foodGrid1.transform.localPosition=new Vector3(-183,-34,0);

				_moveGridPosition.duration=5;
				
			} else {
				
				_moveGridPosition.enabled=true;
				
				move=(_dropItemList.Count-4)*200+400;

				Log.Debug("move:"+move);
				
				_moveGridPosition.to.Set(-move,-34,0);

				_moveGridPosition.duration=5+(_dropItemList.Count-4)*3;
			}
			
			
			Log.Debug("Move Tween setto");
		}
	}

	private class loadFinish : SingletonMonoBase<loadFinish>, UIMgr.ILoadUIListener {
		public void FiniSh(BaseUI ui){
		}

		public void Failure(){
		}
	}
	
}

/*
 * Builds a portrait bookshelf screen from the player's saved unlock flags. Start wires the named
 * child buttons and then runs OnUpdate, which collects the shelf rows and asks getUnLock for the
 * unlocked titles' sprite names. It fills each row's book1 and book2 slots in that order, then
 * runs setNotDownload to grey out and badge titles whose download flag is unset. A tap on a book,
 * handled in OnClickItem, sets shared GameManager and Constance state, then starts a resource
 * update when online or opens the title's scene offline once it is downloaded. The back button and
 * Escape both leave through OnReturn.
 */
using UnityEngine;
using System.Collections;
using LitJson;
using System.Collections.Generic;

public class UIBookShelfPanel : BaseUI,UIMgr.ILoadUIListener {

	private List<Transform> transformList = new List<Transform>();
	private List<Transform> mTransList = new List<Transform>();
	/// <summary>
	/// Child names searched for in Start; Start's dispatch compares against these by index, so
	/// reordering the list changes which handler each child gets.
	/// </summary>
	private List<string> mGameObjectList = new List<string> { "backBtn","unlockBtn", "advertising","Scroll View","Nullproduct"};
	private UITexture mAdvertising;
	/// <summary>
	/// Shelf rows, filled by OnUpdate from the scroll view's children after the first; each row is
	/// expected to have book1 and book2 children, since their lookups are used without a null
	/// check.
	/// </summary>
	private List<Transform> _productList = new List<Transform> ();
	private UIGrid m_UIGrid;
	/// <summary>
	/// Sprite names of unlocked titles in getUnLock's order; book slot n on the shelf shows entry
	/// n, two slots per row.
	/// </summary>
	private List<string> _unlockList = new List<string> ();
	private UIScrollView m_UIScrollView;
	/// <summary>
	/// Link opened by the advert click; it stays null until OnGetAdvertising's image request
	/// completes, so earlier clicks do nothing.
	/// </summary>
	private string mImageUrl;
	private GameObject mDownLoadPanel;

	private void Start ()
	{ 
		Screen.orientation=ScreenOrientation.Portrait;
		// Fills mTransList from mGameObjectList; the loop below hooks up each found transform by
		// matching its name.
		ComUtil.GetTransformInChild(mGameObjectList, transform, ref mTransList);
		for (int i = 0; i < mTransList.Count; i++) {
			Debug.Log (mTransList[i]);
			if(mTransList[i].name.Equals(mGameObjectList[0])){
				UIEventListener.Get(mTransList[i].gameObject).onClick = OnClickBackBtn;
			}else if(mTransList[i].name.Equals(mGameObjectList[1])){
				UIEventListener.Get(mTransList[i].gameObject).onClick = OnClickUnlockBtn;
			}else if(mTransList[i].name.Equals(mGameObjectList[2])){
				mAdvertising = mTransList[i].GetComponent<UITexture>();
				UIEventListener.Get(mTransList[i].gameObject).onClick = OnClickAdvertising;
			}else if(mTransList[i].name.Equals(mGameObjectList[3])){
				m_UIScrollView = mTransList[i].GetComponent<UIScrollView>();
			}else if(mTransList[i].name.Equals(mGameObjectList[4])){
				UIEventListener.Get(mTransList[i].gameObject).onClick = OnClickNullproduct;
			}
		}
		// Started last because OnUpdate reads m_UIScrollView, which only the loop above assigns.
		StartCoroutine (OnUpdate());
	}

	private void OnClickNullproduct(GameObject go)
	{
		// The empty-shelf marker opens the mall scene.
		Application.LoadLevel (SceneName.Mall);
	}

    public void Awake()
    {
    }
	void OnClickAdvertising(GameObject go){
		if(!string.IsNullOrEmpty(mImageUrl)){
			Application.OpenURL(mImageUrl);
		}
	}
	/// <summary>
	/// Handles the advert JSON reply: only an "id" of "100" starts a fetch of the first
	/// activitylist entry's imageUrl into mAdvertising. The activityUrl is stored once the fetch
	/// finishes, whether or not it reported an error, so a failed image still leaves a clickable
	/// link.
	/// </summary>
	void OnGetAdvertising(WWW data){
		JsonData jd = JsonMapper.ToObject(data.text);
		Log.Debug(data.text);
		if(jd["id"].ToString().Equals("100")){			
			StartCoroutine(ComUtil.LoadResoures(jd["activitylist"][0]["imageUrl"].ToString(),delegate(WWW file) {
				if(string.IsNullOrEmpty(file.error))
				{
					mAdvertising.mainTexture = file.texture;
				}
				mImageUrl = jd["activitylist"][0]["activityUrl"].ToString();
			}));
		}
	}
	void OnClickUnlockBtn(GameObject go){
		// When offline, a tip is shown and nothing else happens.
		if(!(Util.NetAvailable)){
			UIManager.getInstance().showTextTips("当前状态未联网无法使用!", 3, 0);
			return;
		}
		// Any value other than "1", including a missing key, counts as logged out and loads the
		// login popup.
		if(!(PlayerPrefs.GetString("isLogin").Equals("1"))){
			StartCoroutine(ComUtil.LoadResoures(Util.DataPath+"uiprefabs/home/UILoginPopupPanel.assetbundle",
				delegate(WWW loadFile) {
					AssetBundle ab1 = loadFile.assetBundle;
					GameObject loginPopupObj = Util.LoadAsset(ab1,"UILoginPopupPanel");
					GameObject uiLoginPopup = Instantiate(loginPopupObj) as GameObject;
					// The popup prefab gets its UILoginPopupPanel behaviour here, and that
					// behaviour wires its own buttons in Start.
					uiLoginPopup.AddComponent<UILoginPopupPanel>();
					Util.SetTransform(uiLoginPopup, GameObject.Find("UI Root"));
					// Unload(false) frees the bundle but keeps the instantiated popup and the
					// assets it uses.
					ab1.Unload(false);
			}));
		}else{
			// When logged in, this flags entry from the bookshelf and opens the barcode scanner
			// scene.
			GameManager.isCloudAROrBookShelfEnter = true;
			Application.LoadLevel(SceneName.BarCodeScanner);
		}

    }
	void OnClickBackBtn(GameObject go){
		OnReturn();
	}
	/// <summary>
	/// Lays out the shelf. Rows 3 and 4 are shown by unlock count: 7 or 8 shows row 3 only, 9 or 10
	/// shows both, and any other count hides both. Slot (row k, book p) takes _unlockList[2k+p],
	/// because indexBook advances for every slot; with 5 unlocked, rows 0 and 1 are full, row 2
	/// gets only book1, and later slots are left as they are.
	/// </summary>
	public IEnumerator OnUpdate(){
		int i = 0;
		// Child 0 of the scroll view is skipped, so _productList[0] is its second child.
		while (i < m_UIScrollView.transform.childCount) {
			if(i != 0){
				_productList.Add(m_UIScrollView.transform.GetChild(i));
			}
			i++;
		}
		int _lockCountTemp = this.getUnLock ();
		Log.Debug ("unlock Count====="+_lockCountTemp);
		if(_lockCountTemp >= 7 && _lockCountTemp < 9){
			_productList[3].gameObject.SetActive(true);
			_productList[4].gameObject.SetActive(false);
		}else if(_lockCountTemp >= 9 && _lockCountTemp < 11){
			_productList[3].gameObject.SetActive(true);
			_productList[4].gameObject.SetActive(true);
		}else{
			_productList[3].gameObject.SetActive(false);
			_productList[4].gameObject.SetActive(false);
		}
		// With nothing unlocked, the first row's Nullproduct is shown and the coroutine ends
		// before setNotDownload runs.
		if (_lockCountTemp == 0) {
			_productList[0].transform.FindChild("Nullproduct").gameObject.SetActive(true);
			yield break;
		} else {
			int indexBook = 0;
			for(int k=0; k < _productList.Count; k++){
				for(int p=0;p < 2;p++){
					if(p == 0){
						if (indexBook < _lockCountTemp) {
							UISprite _book1=_productList[k].FindChild("book1").GetComponent<UISprite>();
							_book1.gameObject.SetActive(true);
							_book1.spriteName=_unlockList[indexBook];
							UIEventListener.Get(_book1.gameObject).onClick = this.OnClickItem;
						} 
					}else{
						if (indexBook < _lockCountTemp) {
							UISprite _book2=_productList[k].FindChild("book2").GetComponent<UISprite>();
							_book2.spriteName=_unlockList[indexBook];
							_book2.gameObject.SetActive(true);
							UIEventListener.Get(_book2.gameObject).onClick = this.OnClickItem;
						}
					}
					indexBook++;
				}
			}
		}
		// This must follow the fill loop, because setNotDownload decides each slot's state from
		// the spriteName set above.
		StartCoroutine(setNotDownload());
		yield return 0;
	}
	/// <summary>
	/// Counts unlocked titles in a fixed order and appends each one's sprite name to _unlockList; a
	/// flag counts only when its PlayerPrefs int is exactly 1. Three of the titles are also skipped
	/// on Android, so there at most 6 of the 9 can count, and OnUpdate's else branch always hides
	/// rows 3 and 4.
	/// </summary>
	private int getUnLock(){
		int _count = 0;
		if (PlayerPrefs.GetInt (Constance.FenleLix_UnLock) == 1) {
			++_count;
			_unlockList.Add("fenlelix");
		}
		if (PlayerPrefs.GetInt (Constance.MagicZoo_UnLock) == 1) {
			++_count;
			_unlockList.Add("magiczoo");
		}
		if (PlayerPrefs.GetInt (Constance.MagicDinosaur_UnLock) == 1) {
			++_count;
			_unlockList.Add("magicdinosaur");
		}
		if (PlayerPrefs.GetInt (Constance.MagicFruitsEnglish_Unlock) == 1) {
			++_count;
			_unlockList.Add("magicfruitsenglish");
		}
		if (PlayerPrefs.GetInt (Constance.QiTianZhen_Unlock) == 1) {
			++_count;
			_unlockList.Add("qitianzhen");
		}
		if (PlayerPrefs.GetInt (Constance.RainDrop_Unlock) == 1 && Application.platform != RuntimePlatform.Android) {
			++_count;
			_unlockList.Add("raindrop");
		}
		if (PlayerPrefs.GetInt (Constance.GalsaRio_Unlock) == 1 && Application.platform != RuntimePlatform.Android) {
			++_count;
			_unlockList.Add("galsario");
		}
		if (PlayerPrefs.GetInt (Constance.ThreeCountry_Unlock) == 1 && Application.platform != RuntimePlatform.Android) {
			++_count;
			_unlockList.Add("threecountry");
		}		
		if (PlayerPrefs.GetInt (Constance.MagicMat_UnLock) == 1) {
			++_count;
			_unlockList.Add("magicmat");
		}
		return _count;
	}
	/// <summary>
	/// Waits for the download-button prefab to load from its asset bundle, then checks both slots
	/// of every row. A slot whose sprite name has its FinishDownload flag at 1 is tinted white. Any
	/// other slot gets a button child at (0, 10, 0) and a grey tint of 150/255 per channel; this
	/// includes names that match no branch, such as slots OnUpdate left unfilled.
	/// </summary>
	private IEnumerator setNotDownload(){
		GameObject downLoadbtn = null;
		AssetBundle ab = null;
		yield return StartCoroutine(ComUtil.LoadResoures(Util.DataPath+"uiprefabs/bookShelf/downloadBtn.assetbundle",
		                                                 delegate(WWW loadFile) {
						ab = loadFile.assetBundle;
						downLoadbtn = Util.LoadAsset(ab,"downloadBtn");
					}));
		for(int k =0; k< _productList.Count; k ++){
			for(int j = 0; j < 2; j ++){
				Transform tran = null;
				if(j == 0){
					tran = _productList[k].FindChild("book1");
				}else{
					tran = _productList[k].FindChild("book2");
				}
				bool isUnLock = false;
				string name= tran.GetComponent<UISprite>().spriteName;
				if(name.Equals("fenlelix")){
					//fenlelix
					if(PlayerPrefs.GetInt(Constance.FenleLix_FinishDownload) == 1){
						isUnLock = true;
					}
				}else if(name.Equals("didian")){
					//magicmat
					if(PlayerPrefs.GetInt(Constance.MagicMat_FinishDownload) == 1){
						isUnLock = true;
					}
				}else if(name.Equals("magiczoo")){
					//magicZoo
					if(PlayerPrefs.GetInt(Constance.MagicZoo_FinishDownload) == 1){
						isUnLock = true;
					}
				}else if(name.Equals("magicdinosaur")){
					//magicDinosaur
					if(PlayerPrefs.GetInt(Constance.MagicDinosaur_FinishDownload) == 1){
						isUnLock = true;
					}
				}else if(name.Equals("magicfruitsenglish")){
					//MagicFruitsEnglish
					if(PlayerPrefs.GetInt(Constance.MagicFruitsEnglish_FinishDownload) == 1){
						isUnLock = true;
					}
				}else if(name.Equals("qitianzhen")){
					//QiTianZhen
					if(PlayerPrefs.GetInt(Constance.QiTianZhen_FinishDownload) == 1){
						isUnLock = true;
					}
				}else if(name.Equals("raindrop")){
					//RainDrop
					if(PlayerPrefs.GetInt(Constance.RainDrop_FinishDownload) == 1){
						isUnLock = true;
					}
				}else if(name.Equals("galsario")){
					//GalsaRio
					if(PlayerPrefs.GetInt(Constance.GalsaRio_FinishDownload) == 1){
						isUnLock = true;
					}
				}else if(name.Equals("threecountry")){
					//ThreeCountry
					if(PlayerPrefs.GetInt(Constance.ThreeCountry_FinishDownload) == 1){
						isUnLock = true;
					}
				}else if(name.Equals("magicmat")){
					// This reads the same flag as the didian branch above.
					if(PlayerPrefs.GetInt(Constance.MagicMat_FinishDownload) == 1){
						isUnLock = true;
					}
				}

				if(!isUnLock){
					GameObject go = Instantiate(downLoadbtn) as GameObject;
					Util.SetTransform(go,tran.gameObject);
					go.transform.localPosition = new Vector3(0f, 10f, 0f);
					tran.GetComponent<UISprite>().color = new Color(150f/255f, 150f/255f, 150f/255f);
				}else{
					tran.GetComponent<UISprite>().color = Color.white;
				}
			}
		}
		// Released only after every button is instantiated; false keeps those instances and their
		// assets.
		ab.Unload(false);
	}
    /// <summary>
    /// Handles a book tap by its sprite name, which is also stored in my_xml.BookName. Each known
    /// title sets GameManager.assetType and the shared entry flags. Online, it sets
    /// isCheckForUpdate and adds ResUpdate to the shown loading panel; offline with its download
    /// flag at 1, it loads the title's scene; otherwise it shows a tip to turn on the network.
    /// Unknown names only set BookName and log.
    /// </summary>
    private void OnClickItem(GameObject go)
    {
		string itemName = go.GetComponent<UISprite>().spriteName;
		my_xml.BookName = itemName;
		Debug.Log (itemName);
		switch (itemName) {
		case "fenlelix":
			GameManager.assetType = AssetType.FENLELIX;
			SingletonMonoBase<SoundManage>.Instance.OnPlaySound("UISound/List_next", null);
			Constance._bookType = BookType.All;
            GameManager.isCloudAROrBookShelfEnter = true;
			if(Util.NetAvailable){
				GameManager.isCheckForUpdate = true;
				UILoadingPanel.OnInstance().OnShow();
				// ResUpdate on the loading panel's object takes over from here; on the online path
				// this method loads no scene itself.
				UILoadingPanel._instance.gameObject.AddComponent<ResUpdate>();
            }else if(PlayerPrefs.GetInt(Constance.FenleLix_FinishDownload)== 1){
				Application.LoadLevel(SceneName.Fenlelix);
			}else{
				UIManager.getInstance().showTextTips("请打开网络再试", 3);
			}
			break;
		case "magicfruitsenglish":
			GameManager.assetType = AssetType.MAGICFRUITSENGLISH;
			Constance._bookType = BookType.All;
			SingletonMonoBase<SoundManage>.Instance.OnPlaySound("UISound/List_next", null);
            GameManager.isCloudAROrBookShelfEnter = true;
			if(Util.NetAvailable){
				GameManager.isCheckForUpdate = true;
				UILoadingPanel.OnInstance().OnShow();
				UILoadingPanel._instance.gameObject.AddComponent<ResUpdate>();
            }else if(PlayerPrefs.GetInt(Constance.MagicFruitsEnglish_FinishDownload)== 1){
				Application.LoadLevel(SceneName.MagicFruitsEnglish);
			}else{
				UIManager.getInstance().showTextTips("请打开网络再试", 3);
			}
			break;
		case "magiczoo":
			GameManager.assetType = AssetType.MAGICZOO;
			Constance._bookType = BookType.All;
			SingletonMonoBase<SoundManage>.Instance.OnPlaySound("UISound/List_next", null);
            GameManager.isCloudAROrBookShelfEnter = true;
			if(Util.NetAvailable){
				GameManager.isCheckForUpdate = true;
				UILoadingPanel.OnInstance().OnShow();
				UILoadingPanel._instance.gameObject.AddComponent<ResUpdate>();
            }else if(PlayerPrefs.GetInt(Constance.MagicZoo_FinishDownload)== 1){
				// Offline, this opens the same Recognition scene as magicmat; only the assetType
				// set above differs between the two.
				Application.LoadLevel(SceneName.Recognition);
			}else{
				UIManager.getInstance().showTextTips("请打开网络再试", 3);
			}
			break;
		case "qitianzhen":
			GameManager.assetType = AssetType.QITIANZHEN;
			SingletonMonoBase<SoundManage>.Instance.OnPlaySound("UISound/List_next", null);
			Constance._bookType = BookType.All;
            GameManager.isCloudAROrBookShelfEnter = true;
			if(Util.NetAvailable){
				GameManager.isCheckForUpdate = true;
				UILoadingPanel.OnInstance().OnShow();
				UILoadingPanel.OnInstance().gameObject.AddComponent<ResUpdate>();
            }else if(PlayerPrefs.GetInt(Constance.QiTianZhen_FinishDownload)== 1){
				Application.LoadLevel(SceneName.QiTianZhen);
			}else{
				UIManager.getInstance().showTextTips("请打开网络再试", 3);
			}
			break;
		case "magicdinosaur":
			GameManager.assetType = AssetType.MAGICDINOSAUR;
			SingletonMonoBase<SoundManage>.Instance.OnPlaySound("UISound/List_next", null);
			Constance._bookType = BookType.All;
            GameManager.isCloudAROrBookShelfEnter = true;
			if(Util.NetAvailable){
				GameManager.isCheckForUpdate = true;
				UILoadingPanel.OnInstance().OnShow();
				UILoadingPanel._instance.gameObject.AddComponent<ResUpdate>();
            }else if(PlayerPrefs.GetInt(Constance.MagicDinosaur_FinishDownload)== 1){
				Application.LoadLevel(SceneName.MagicDinosaur);
			}else{
				UIManager.getInstance().showTextTips("请打开网络再试", 3);
			}
			break;
		case "raindrop":
			GameManager.assetType = AssetType.RAINDROP;
			SingletonMonoBase<SoundManage>.Instance.OnPlaySound("UISound/List_next", null);
			Constance._bookType = BookType.All;
            GameManager.isCloudAROrBookShelfEnter = true;
			if(Util.NetAvailable){
				GameManager.isCheckForUpdate = true;
				UILoadingPanel.OnInstance().OnShow();
				UILoadingPanel._instance.gameObject.AddComponent<ResUpdate>();
            }else if(PlayerPrefs.GetInt(Constance.RainDrop_FinishDownload)== 1){
				Application.LoadLevel(SceneName.RainDrop);
			}else{
				UIManager.getInstance().showTextTips("请打开网络再试", 3);
			}
			break;
		case "galsario":
			GameManager.assetType = AssetType.GALSARIO;
			SingletonMonoBase<SoundManage>.Instance.OnPlaySound("UISound/List_next", null);
			Constance._bookType = BookType.All;
            GameManager.isCloudAROrBookShelfEnter = true;
			if(Util.NetAvailable){
				GameManager.isCheckForUpdate = true;
				UILoadingPanel.OnInstance().OnShow();
				UILoadingPanel._instance.gameObject.AddComponent<ResUpdate>();
            }else if(PlayerPrefs.GetInt(Constance.GalsaRio_FinishDownload)== 1){
				Application.LoadLevel(SceneName.GalsaRio);
			}else{
				UIManager.getInstance().showTextTips("请打开网络再试", 3);
			}
			break;
		case "threecountry":
			GameManager.assetType = AssetType.THREECOUNTRY;
			SingletonMonoBase<SoundManage>.Instance.OnPlaySound("UISound/List_next", null);
			Constance._bookType = BookType.All;
			GameManager.isCloudAROrBookShelfEnter = true;
			if(Util.NetAvailable){
				GameManager.isCheckForUpdate = true;
				UILoadingPanel.OnInstance().OnShow();
				UILoadingPanel._instance.gameObject.AddComponent<ResUpdate>();
			}else if(PlayerPrefs.GetInt(Constance.ThreeCountry_FinishDownload)== 1){
				Application.LoadLevel(SceneName.ThreeCountry);
			}else{
				UIManager.getInstance().showTextTips("请打开网络再试", 3);
			}
			break;
		case "magicmat":
			GameManager.assetType = AssetType.MAGICMAT;
			SingletonMonoBase<SoundManage>.Instance.OnPlaySound("UISound/List_next", null);
			Constance._bookType = BookType.All;
			GameManager.isCloudAROrBookShelfEnter = true;
			if(Util.NetAvailable){
				GameManager.isCheckForUpdate = true;
				UILoadingPanel.OnInstance().OnShow();
				UILoadingPanel._instance.gameObject.AddComponent<ResUpdate>();
			}else if(PlayerPrefs.GetInt(Constance.MagicMat_FinishDownload)== 1){
				Application.LoadLevel(SceneName.Recognition);
			}else{
				UIManager.getInstance().showTextTips("请打开网络再试", 3);
			}
			break;
		}
    }

    public void FiniSh(BaseUI ui)
    {
    }

    public void Failure()
    {
    }

    void Update()
    {

        // Escape acts as the back button.
        if (Input.GetKeyUp(KeyCode.Escape))
        {
            OnReturn();
        }
    }

    private void OnReturn()
    {
		// The shared flags are set before the scene load; the panel is then destroyed and unused
		// assets are released before returning to Main.
		GameManager.isWanYiWan = true;
		GameManager.IsEnterEat = false;
		Destroy(gameObject);
		Resources.UnloadUnusedAssets ();
		Application.LoadLevel(SceneName.Main);
    }
}

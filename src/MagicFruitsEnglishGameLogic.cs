using UnityEngine;
using System.Collections;
using EasyAR;
using System.Collections.Generic;

public class MagicFruitsEnglishGameLogic : MonoBehaviour {

    public static Dictionary<string, AudioClip> _DictSounds = new Dictionary<string, AudioClip>();

    [HideInInspector]
    public GameObject _loadingPanel;
    UIManager _uiManager;

    [HideInInspector]
    public ImageTrackerBehaviour _tracker;
    public CameraDeviceBehaviour _camera;
    GameMainUI _mainUI;
    bool _isSendingUnLockData = false;
    BarCodeScannerBehaviour _barcodeScanner;

    void Awake()
    {
        _tracker = GameObject.FindObjectOfType<ImageTrackerBehaviour>();
        _barcodeScanner = GameObject.FindObjectOfType<BarCodeScannerBehaviour>();
        GameManager.initNameList();
    }

	void Start () {

        Screen.sleepTimeout = -1;
		_uiManager = UIManager.getInstance();
        EyeProtect.getInstance();

		StartCoroutine (load ());

        showCardLink();
        showGestureGuide();
        StartCoroutine(loadingSounds());
       my_xml.BookName = "MagicFruitsEnglish";

    }

	IEnumerator load(){

		yield return StartCoroutine (
			ComUtil.LoadResoures(Util.DataPath + "uiprefabs/game/mainPanel.assetbundle",(loadFile) =>{
				AssetBundle assetBunlde = loadFile.assetBundle;
				GameObject uiPanel = assetBunlde.Load("mainPanel",typeof(GameObject)) as GameObject;
			    GameObject effect = Instantiate(uiPanel) as GameObject;
				_mainUI = effect.AddComponent<GameMainUI>();
			    Util.SetTransform(effect, GameObject.Find("UI Root"));
			    assetBunlde.Unload(false);
            
			})
		);
	}

    /// <summary>
    /// 加载所有的声音
    /// </summary>
    /// <returns></returns>
    public IEnumerator loadingSounds()
    {
        yield return StartCoroutine(FenlelixGameManager.DownLoad(Util.DataPath + "MagicFruitsEnglish/Sound.assetbundle", (loadFile) => {
            AssetBundle assetBundle = loadFile.assetBundle;
            UnityEngine.Object[] audioClips = assetBundle.LoadAll();
            foreach(UnityEngine.Object obj in audioClips)
            {
                if(_DictSounds.ContainsKey(obj.name))
                {
                    Debug.Log(obj.name + "已经存在......");
                    continue;
                }
                _DictSounds.Add(obj.name, obj as AudioClip);
            }
            assetBundle.Unload(false);
        }));
    }

    void Update()
    {

        if (Input.GetKeyUp(KeyCode.Escape))
        {
            goBack();
        }
        if (GameManager._isAnyUIshow)
        {
            Screen.orientation = ScreenOrientation.Portrait;
            if (_mainUI != null)
            {
                _mainUI.stopBgSound();
            }
        }
        else
        {
            if (_mainUI != null)
            {
                _mainUI.playBgSound();
            }
        }

    }

    #region Key Event
    public void goBack()
    {
        if (!UIManager.getInstance().goBack())
        {
            GameManager.isEnterPlay = false;
            _DictSounds.Clear();
            Resources.UnloadUnusedAssets();
            Application.LoadLevel(SceneName.BookShelft);
        }
    }

    #endregion

    public void showCardLink() 
    {
        if (PlayerPrefs.GetInt("unlock_success") == 0) {
            StartCoroutine(ComUtil.LoadResoures(Util.DataPath + "uiprefabs/game/gameAtlas.assetbundle", showCardLinkPanel));

        }

    }

    //显示手势指导
    public void showGestureGuide() 
    {
        int times = PlayerPrefs.GetInt("key_gesture_time",0);
        if (times % 5 == 0) 
        {
            StartCoroutine(ComUtil.LoadResoures(Util.DataPath + "uiprefabs/game/gameAtlas.assetbundle", showGestureGuidePanel));
        }
        PlayerPrefs.SetInt("key_gesture_time", times + 1);
    }


    //进程再次打开时，又会进这里,和unityAwake相反
    void OnApplicationPause(bool pause)
    {
        if(pause)
        {
            if(_mainUI != null)
            {
                _mainUI.setName(null);
            }
        }
    }

    public void switch2ScanCodeState()
    {
#if UNITY_EDITOR
#elif UNITY_ANDROID
        if (_tracker.Initialized)
        {
            _tracker.enabled = false;
            _barcodeScanner.enabled = true;
        }
#endif
    }

    void switch2TrackingState()
    {
#if UNITY_ANDROID || UNITY_EDITOR
        EasyAR.AndroidCameraApi.startScan();
#endif
    }

	IEnumerator LoadAssetBundle()
	{
		
		ResUpdate.LOCAL_RES_URL = "file:///" + Application.persistentDataPath + "/Res/";

        if (Constance._DownLandFileList.Count == 0) {

            Constance._DownLandFileList.Add("MagicFruitsEnglish.assetbundle");
        }

        WWW asset = new WWW (ResUpdate.LOCAL_RES_URL + Constance._DownLandFileList[0]);

        Log.Debug("loadingAssetBunle............."+Constance._DownLandFileList[0]);
		yield return asset;

		if (asset.error == null) {
		    AssetBundle bundle = asset.assetBundle;
		    for(int i=0;i<GameManager.MagicFruitsEnglishList.Count;i++)
		    {
		        Object oo = bundle.Load(GameManager.MagicFruitsEnglishList[i],typeof(GameObject)) ;
		        if (oo != null)
				{

					GameManager.assetbunldList.Add(oo);
				}
		        else 
				{
					Debug.Log(GameManager.MagicFruitsEnglishList[i]+" is not found in assetbundle");
				}
				yield return new WaitForEndOfFrame();
		    }
		    bundle.Unload(false);
		}

		asset.Dispose();
	}



    void showCardLinkPanel(WWW loadFile) {

        AssetBundle atlas = loadFile.assetBundle;
        if (atlas != null)
        {
            GameManager.gameAtlas = atlas;
        }
        StartCoroutine(ComUtil.LoadResoures(Util.DataPath + "uiprefabs/game/cardLinkPanel.assetbundle", (loadFile1) =>
        {
            AssetBundle assetBunlde = loadFile1.assetBundle;
            GameObject uiPanel = assetBunlde.Load("cardLinkPanel", typeof(GameObject)) as GameObject;
            GameObject effect = Instantiate(uiPanel) as GameObject;
            Util.SetTransform(effect, GameObject.Find("UI Root"));
            assetBunlde.Unload(false);
        }));
    }

    
    void showGestureGuidePanel(WWW loadFile) {
        AssetBundle atlas = loadFile.assetBundle;
        if (atlas != null)
        {
            GameManager.gameAtlas = atlas;
        }
        StartCoroutine(ComUtil.LoadResoures(Util.DataPath + "uiprefabs/game/gestureGuidePanel.assetbundle", (loadFile1) =>
        {
            AssetBundle assetBunlde = loadFile1.assetBundle;
            GameObject uiPanel = assetBunlde.Load("gestureGuidePanel", typeof(GameObject)) as GameObject;
            GameObject effect = Instantiate(uiPanel) as GameObject;
            effect.AddComponent<gestureGuide>();
            Util.SetTransform(effect, GameObject.Find("UI Root"));
            assetBunlde.Unload(false);
        }));
        
    }
}

/*
 * Drives the recognition scene's UI and audio. Start sets a landscape 960x540 layout, wires button
 * clicks and subscribes handlers to Messenger events, and OnDestroy removes those same
 * subscriptions. When a target is found, the code records its name, starts the category's
 * background loop and plays the name sound, plus a looped action sound for vehicles; a newer
 * target destroys the previous target's model. The shared flag
 * FenlelixGameManager.isPlayingJieShao links the handlers to Update: clearing it makes the next
 * frame stop the introduction and action sounds and set the flag again. The buttons leave the
 * scene, capture a photo and open the photo panel, or switch to the portrait lessons panel, which
 * reports back through FiniSh.
 */
using UnityEngine;
using System.Collections;
using EasyAR;

/// <summary>
/// Fenlelix main scenes logic.
/// 识别场景逻辑 .
/// </summary>
public class FenlelixMainScenesLogic : MonoBehaviour ,UIMgr.ILoadUIListener{

    /// <summary>
    /// Target from the previous targetfound event; its model is destroyed when a different event
    /// replaces it.
    /// </summary>
    private fenlelix_imageTarget _lastTarget;
    
    /// <summary>
    /// 返回按钮UI.
    /// </summary>
    private GameObject _backBtn;
    
    /// <summary>
    /// 拍照按钮UI.
    /// </summary>
    private GameObject _pintScreenBtn;
    
    /// <summary>
    /// 提示图UI.
    /// </summary>
    private UILabel _tipsLbl;
    
    /// <summary>
    /// 遮罩UI.
    /// </summary>
    private GameObject _mask;
    /// <summary>
    /// Plays the found target's name sound; stopIntroduceSound stops it.
    /// </summary>
    private AudioSource _audioName;
    /// <summary>
    /// Start always assigns a new AudioSource here. It is public so fenlelix_playSound can play
    /// action sounds through it.
    /// </summary>
    public AudioSource _audioAnimator;
    /// <summary>
    /// May be set in the Inspector; Start adds a source only when it is unset, and sets its volume
    /// to 0.5 either way.
    /// </summary>
    public AudioSource _bgSound;
    /// <summary>
    /// Mirror of FenlelixGameManager.isRealTime, flipped by clickRealTimeBtn.
    /// </summary>
    private bool isRealTime;
    /// <summary>
    /// Model from the last non-null CURRMODEL event; the add and less cases scale it, so it must be
    /// set before they run.
    /// </summary>
    private GameObject _currModel;
    /// <summary>
    /// Last name from FOUNDTARGET; playBGSound reads it to silence the background for some
    /// vehicles.
    /// </summary>
    private string _currAnimalName;

    private UIRoot _uiRoot;

    private FenlelixGameLogic _gameLogic;
    private GameObject _renderCamera;

	void Start () {
        // This landscape layout matches tuutleUiManager.ShowFenlelixMain; the kaokaoni case
        // switches both orientation and size to portrait.
        Screen.orientation = ScreenOrientation.LandscapeLeft;
        _uiRoot = transform.parent.GetComponent<UIRoot>();
        _uiRoot.manualWidth = 960;
        _uiRoot.manualHeight = 540;

        // Children are found by name; if one is missing, .gameObject throws and the rest of Start,
        // including the subscriptions, never runs.
        _backBtn = transform.Find("backBtn").gameObject;
        _pintScreenBtn = transform.Find("PintScreenBtn").gameObject;

        _tipsLbl = transform.Find("TipsLbl").GetComponent<UILabel>();

        _mask = transform.FindChild("mask").gameObject;

        _renderCamera = GameObject.Find("RenderCamera");
        _renderCamera.SetActive(true);
        _gameLogic = FindObjectOfType<FenlelixGameLogic>();
        // Only these three objects are wired here; nguiClick tells them apart by name.
        UIEventListener.Get(_backBtn).onClick = nguiClick;
        UIEventListener.Get(_pintScreenBtn).onClick = nguiClick;
        UIEventListener.Get(transform.Find("kaokaoni").gameObject).onClick = nguiClick;
        _renderCamera.SetActive(true);

        // Separate sources let a name sound and an action sound play at once; neither plays on its
        // own at start.
        _audioName = gameObject.AddComponent<AudioSource>();
        _audioName.playOnAwake = false;
        _audioAnimator = gameObject.AddComponent<AudioSource>();
        _audioAnimator.playOnAwake = false;
        if (_bgSound == null)
        {
            _bgSound = gameObject.AddComponent<AudioSource>();
        }
        _bgSound.volume = 0.5f;

        // Each subscription needs a matching RemoveListener in Disable with the same type
        // arguments and handler.
        Messenger.AddListener<bool>("NOTALLSHOW", setTips);
        Messenger.AddListener<bool>("SHOWBORDER", setMask);
        Messenger.AddListener<string>("FOUNDTARGET", playSound);
        Messenger.AddListener<fenlelix_imageTarget>("targetfound", destoryLast);
        Messenger.AddListener<string, bool>("PLAYAUDIO", playAnimationSound);
        Messenger.AddListener<GameObject>("CURRMODEL", UpdateModel);
        Messenger.AddListener("stopSound", stopSound);
        Messenger.AddListener("playSound", playBGSound);
        
	}

    private void OnDestroy()
    {
        // OnDestroy is the only caller, so the subscriptions stay active while this object is
        // merely deactivated by FiniSh.
        Disable();
    }

    private void Disable()
    {
        Messenger.RemoveListener<bool>("NOTALLSHOW", setTips);
        Messenger.RemoveListener<bool>("SHOWBORDER", setMask);
        Messenger.RemoveListener<string>("FOUNDTARGET", playSound);
        Messenger.RemoveListener<string, bool>("PLAYAUDIO", playAnimationSound);
        Messenger.RemoveListener<fenlelix_imageTarget>("targetfound", destoryLast);
        Messenger.RemoveListener<GameObject>("CURRMODEL", UpdateModel);
        Messenger.RemoveListener("stopSound", stopSound);
        Messenger.RemoveListener("playSound", playBGSound);
    }
	void Update () {
        if (Input.GetKeyUp(KeyCode.Escape))
        {
            backMainScene();
        }
        // stopIntroduceSound sets the flag back to true, so each time the flag is cleared (as
        // destoryLast does), sounds are stopped on one frame only.
        if (!FenlelixGameManager.isPlayingJieShao)
        {
            stopIntroduceSound();
        }
	}

    private void backMainScene()
    {
        // Free books return to the main scene without releasing anything; other books release
        // bundles, clear the download list and sound cache, and reset the load flag before
        // leaving.
        if (Constance._bookType == BookType.Free)
        {
            GameManager.isWanYiWan = true;
            Application.LoadLevel(SceneName.Main);
        }
        else
        {
            if (_gameLogic)
            {
                _gameLogic.releaseAssetBunle();
            }
            
            Constance._DownLandFileList.Clear();
            FenlelixGameLogic._DictSounds.Clear();
            Resources.UnloadUnusedAssets();
            FenlelixGameManager.loadResouresFinish = false;
            // When the flag is false, the first camera device and the engine are shut down before
            // CloudAR loads; when it is true, the bookshelf loads with them untouched.
            if (GameManager.isCloudAROrBookShelfEnter)
            {
                Application.LoadLevel(SceneName.BookShelft);
            }
            else
            {
                ARBuilder.Instance.CameraDeviceBehaviours[0].Close();
                Engine.OnApplicationQuit();
                Application.LoadLevel(SceneName.CloudAR);
            }
            GameManager.ARColorAtlas.Unload(false);
        }
    }


    private void nguiClick(GameObject go)
    {
        // Dispatch is by the clicked object's name, so renaming a button in the scene disconnects
        // it.
        switch (go.name)
        {
            case "backBtn":
                backMainScene();

                break;
            case "PintScreenBtn":
                printScreen();
                break;
            case "realTimeBtn":
                clickRealTimeBtn();
                break;
            case "add":
                // Scale is rebuilt uniformly from the x component: x = 1.0 becomes 1.05 here, or
                // 0.95 under less, on all three axes, so any non-uniform scale is lost.
                float scaleAdd = _currModel.transform.localScale.x + 0.05f;

                _currModel.transform.localScale = Vector3.one * scaleAdd;
                break;
            case "less":
                float scaleLess = _currModel.transform.localScale.x - 0.05f;

                _currModel.transform.localScale = Vector3.one * scaleLess;
                break;
            case "kaokaoni":
                // Portrait 540x960 is set before the lessons panel is shown with this object as
                // its load listener, so FiniSh runs when the panel loads.
                Screen.orientation = ScreenOrientation.Portrait;
                _uiRoot.manualWidth = 540;
                _uiRoot.manualHeight = 960;

                UIMgr.Instance.ShowUI(UIPanelName.LessionsPanel, typeof(UILessionsPanel), this, null, false);
                stopBgSound();
                stopIntroduceSound();
                break;
        }
    }

    private void playBGSound()
    {
        string nameType = FenlelixGameManager.s_AnimalCategroy;

        if (string.IsNullOrEmpty(nameType))
        {
            return;
        }
        
        // Each known category loops its own background clip; an empty or unknown category returns
        // without stopping the current clip.
        if (nameType.Equals("animal"))
        {
            FenlelixNameUtils.playAnimatorSound(_bgSound, "BG_LuDi", true, false);
        }
        else if (nameType.Equals("fruit"))
        {
            FenlelixNameUtils.playAnimatorSound(_bgSound, "BJ_ShuGuo", true, false);
        }
        else if (nameType.Equals("marineanimals"))
        {
            FenlelixNameUtils.playAnimatorSound(_bgSound, "BG_HaiYang", true, false);
        }
        else if (nameType.Equals("vehicle"))
        {
            // These four vehicle names stop the background instead of starting it.
            if (_currAnimalName.Equals("feiji") || _currAnimalName.Equals("kuaiting") ||
                _currAnimalName.Equals("zhishengfeiji") || _currAnimalName.Equals("fanchuan"))
            {
                stopBgSound();
                return;
            }
            FenlelixNameUtils.playAnimatorSound(_bgSound, "BG_JiaoTong", true, false);
        }

    }
    
    private void UpdateModel(GameObject go)
    {
        if (go != null)
        {
            _currModel = go;
        }
    }

    private void printScreen()
    {
        onBtnCameraClick();
    }

    /// <summary>
    /// The local flag and FenlelixGameManager.isRealTime are always set to the same value.
    /// </summary>
    private void clickRealTimeBtn()
    {
        if (isRealTime)
        {
            isRealTime = false;
            FenlelixGameManager.isRealTime = false;
        }
        else
        {
            isRealTime = true;
            FenlelixGameManager.isRealTime = true;
        }
    }

    public void onBtnCameraClick()
    {
        // The capture is requested before loadingPhotoUI starts loading the photo panel.
        PhotoUtils.CaptureCamera(Camera.main.camera, Camera.main.camera, new Rect(0.0f, 0.0f, Screen.width, Screen.height));
        StartCoroutine(loadingPhotoUI());

    }

    public IEnumerator loadingPhotoUI()
    {
        // The game atlas bundle is loaded and kept in GameManager.gameAtlas first, then the photo
        // panel is loaded one frame later.
        yield return StartCoroutine(ComUtil.LoadResoures(Util.DataPath + "uiprefabs/game/gameAtlas.assetbundle", delegate(WWW loadFile)
            {
                GameManager.gameAtlas = loadFile.assetBundle;
            }));

        yield return  new WaitForEndOfFrame();

        yield return StartCoroutine(ComUtil.LoadResoures(Util.DataPath + "uiprefabs/game/photoPanel.assetbundle", delegate(WWW loadFile)
        {
            GameManager._isAnyUIshow = true;
            AssetBundle ab = loadFile.assetBundle;
            GameObject go = ab.Load("photoPanel", typeof(GameObject)) as GameObject;
            GameObject go1 = Instantiate(go) as GameObject;
            go1.AddComponent<GamePhotoUI>();
            Util.SetTransform(go1, GameObject.Find("UI Root"));
            // Unloading with false frees the bundle while keeping the instantiated panel and the
            // assets it uses.
            ab.Unload(false);
            PhotoUtils.SavePhoto();
        }));
        stopBgSound();
        stopIntroduceSound();
        // StopAnimation is broadcast only when a static animal was showing; afterwards the flag is
        // cleared and isTakePhotos is set in every case.
        if (FenlelixGameManager.isStaticAnimal)
        {
            Messenger.Broadcast("StopAnimation");
        }
        FenlelixGameManager.isStaticAnimal = false;
        FenlelixGameManager.isTakePhotos = true;
    }

    /// <summary>
    /// StopBgSound.
    /// </summary>
    private void stopBgSound()
    {
        if (_bgSound.isPlaying)
        {
            _bgSound.Stop();
        }
    }

    /// <summary>
    /// StopIntroduceSound.
    /// </summary>
    private void stopIntroduceSound()
    {
        // Stops every coroutine on this component and both voice sources, then sets
        // isPlayingJieShao to true so Update does not call this again until the flag is cleared.
        StopAllCoroutines();
        if (_audioName.isPlaying)
        {
            _audioName.Stop();
        }
        if (_audioAnimator.isPlaying)
        {
            _audioAnimator.Stop();
        }
        FenlelixGameManager.isPlayingJieShao = true;
    }

    /// <summary>
    /// StopSound.(动物按钮使用,停止动作声音)
    /// </summary>
    private void stopSound()
    {
        // Stops only the action source, leaving the name sound and the background playing.
        if (_audioAnimator.isPlaying)
        {
            _audioAnimator.Stop();
        }
    }

    /// <summary>
    /// 设置标签.
    /// </summary>
    /// <param name="notAllShow">是否显示标签.</param>
    private void setTips(bool notAllShow)
    {
        _tipsLbl.gameObject.SetActive(notAllShow);
    }

    /// <summary>
    /// 隐藏标签.
    /// </summary>
    private void hideTips()
    {
        _tipsLbl.gameObject.SetActive(false);
    }
    
    /// <summary>
    /// 设置遮罩.
    /// </summary>
    /// <param name="showBorder">是否显示遮罩.</param>
    private void setMask(bool showBorder)
    {
        _mask.SetActive(showBorder);
    }

    private void playSound(string name)
    {
        // The name is stored before playBGSound so its vehicle check sees the new target.
        _currAnimalName = name;
        playBGSound();
        // Earlier name and action sounds, and this component's coroutines, are stopped before the
        // new name sound starts.
        stopIntroduceSound();
        FenlelixGameManager.isPlayingJieShao = true;
        _audioName.loop = false;
        FenlelixNameUtils.playNameSound(this, _audioName, name);
        
        string animalType = FenlelixNameUtils.getAnimalType(name);
        // Only vehicles also get a looping action clip from Resources; if the clip is missing, it
        // is only logged.
        if (animalType.Equals("vehicle"))
        {
            // Resources path, e.g. "kuaiting" gives "fenlelix/Sounds/vehicle/audio/a_kuaiting".
            string path = "fenlelix/Sounds/" + animalType + "/audio/a_" + name;
            AudioClip clip = Resources.Load(path, typeof(AudioClip)) as AudioClip;
            if (clip != null)
            {
                _audioAnimator.clip = clip;
                _audioAnimator.Play();
                _audioAnimator.loop = true;
            }
            else
            {
                Debug.Log(path + "is not found");
            }
        }

    }

    private void playAnimationSound(string path, bool isLoop)
    {
        // Setting the flag keeps Update from stopping the clip that is about to start.
        FenlelixGameManager.isPlayingJieShao = true;
        FenlelixNameUtils.playAnimatorSound(_audioAnimator, path, isLoop, false);
    }

    private void destoryLast(fenlelix_imageTarget targetBehaviour)
    {
        Log.Debug(" call listener TARGETFOUND");
        // The first call only stores the target; each later call destroys the previous model and
        // clears isPlayingJieShao, so the next Update stops the running sounds.
        if (_lastTarget != null)
        {
            if (_lastTarget._modelGo != null)
            {

                Debug.Log("gameLogic destory ModleGo");
                Destroy(_lastTarget._modelGo);
            }
            FenlelixGameManager.isPlayingJieShao = false;
        }
        _lastTarget = targetBehaviour;
    }


    /// <summary>
    /// Called once the lessons panel loads: sets the navigation flags, then hides the render camera
    /// and this panel, which stays subscribed to Messenger events.
    /// </summary>
    public void FiniSh(BaseUI ui)
    {
        GameManager.isFenlelixKaoKaoNi = true;
        GameManager.isJumpFromFenlelix = true;
        _renderCamera.SetActive(false);
        gameObject.SetActive(false);
    }

    public void Failure()
    {
        
    }
}

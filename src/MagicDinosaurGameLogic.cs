/*
 * Runs the AR card scene for the dinosaur game. Metaio tracking callbacks place a dinosaur model
 * under a free tracker when its card is found, and keep one model on screen as a static object
 * when cards are lost. Start loads the main UI panel, the sound clips and the shared changjing
 * prefab in separate coroutines, collects the child trackers of metaioTrackerMangaer, and may show
 * a gesture guide. _trackObjs maps each card's base name (the tracker name without a trailing 1, 2
 * or 3) to its model, so a card that is found again reuses the instance instead of downloading it
 * again. _lostNames, _staticObjName and _currentIndex are shared by objFound, objLost and
 * setModel, and setModel needs objChangJing to be loaded before a non-cc model is first placed.
 */
using System;
using System.Linq;
using System.Collections;
using System.Collections.Generic;
using metaio;
using UnityEngine;
using LitJson;
using DG.Tweening;
using UnityEngine.UI;


/// <summary>
/// Receives tracking events from the metaio SDK through the overridden onTrackingEvent; Start and
/// Update call the base versions so the SDK keeps running.
/// </summary>
public class MagicDinosaurGameLogic : metaioCallback
{
    /// <summary>
    /// Models keyed by card base name. An entry can hold a destroyed object, which objLost detects
    /// with Unity's null comparison and then removes.
    /// </summary>
    private Dictionary<string, GameObject> _trackObjs = new Dictionary<string, GameObject>();
    /// <summary>
    /// Tracker objects in the child order of metaioTrackerMangaer; objFound treats a tracker with
    /// no child as free.
    /// </summary>
    private List<GameObject> _trackerList = new List<GameObject>();
    /// <summary>
    /// Base names reported lost and not yet found again or removed; objLost adds and consumes them,
    /// and objFound removes a name when its card returns.
    /// </summary>
    private List<String> _lostNames = new List<String>();

    private UIManager _uiManager;
    /// <summary>
    /// Parent for a model kept on screen after its card is lost; _staticObjName holds that model's
    /// _trackObjs key, or null when no model is static.
    /// </summary>
    private GameObject _staticObjParent = null;
    private String _staticObjName = null;
    private ArrayList _freeObjs = null;
    GameMainUI _mainUI;

    /// <summary>
    /// Clips from the sounds bundle keyed by asset name. The field is static, so the clips outlive
    /// a scene reload until goBack clears them.
    /// </summary>
    public static Dictionary<string,AudioClip> _DictSounds=new Dictionary<string, AudioClip>(); 
    /// <summary>
    /// Prefab for the changjing backdrop, loaded once by loadingChangJing and instantiated for each
    /// model in setModel; goBack clears it.
    /// </summary>
    public static UnityEngine.Object objChangJing=null;
	void Start ()
	{
        Resources.UnloadUnusedAssets();
        base.Start();
        // Keeps the screen awake while the camera is tracking.
        Screen.sleepTimeout = (int)SleepTimeout.NeverSleep;

        PlayerPrefs.SetInt(Constance.MagicDinosaur_UnLock, 1);
        GameManager.initNameList();
        _uiManager = UIManager.getInstance();
        var _eyeProtect = EyeProtect.getInstance();
        _staticObjParent=new GameObject();
        _staticObjParent.name = "StaticObjs";
        // These coroutines run concurrently. _mainUI stays null until load finishes, which is why
        // later code checks it before use.
        StartCoroutine(load());
        initFreeObjs();
        // Each direct child of this object becomes a model slot, so the scene must contain an
        // object with exactly this name.
        GameObject _trackerManager = GameObject.Find("metaioTrackerMangaer");
        var count = _trackerManager.transform.childCount;
        for (int i = 0; i < count; i++)
        {
            _trackerList.Add(_trackerManager.transform.GetChild(i).gameObject);
        }
        showGestureGuide();
        StartCoroutine(loadingSounds());
	    StartCoroutine(loadingChangJing());
    }

    /// <summary>
    /// Instantiates mainPanel under UI Root and attaches GameMainUI. Unloading the bundle with
    /// false keeps the assets the instantiated panel uses.
    /// </summary>
    IEnumerator load()
    {
        yield return StartCoroutine(ComUtil.LoadResoures(Util.DataPath + "uiprefabs/game/mainPanel.assetbundle", delegate(WWW loadFile)
        {
            AssetBundle assetBundle1 = loadFile.assetBundle;
            GameObject obj = assetBundle1.Load("mainPanel", typeof(GameObject)) as GameObject;
            GameObject tempGo = ((GameObject)UnityEngine.Object.Instantiate(obj));
            _mainUI = tempGo.AddComponent<GameMainUI>();
            Util.SetTransform(tempGo, GameObject.Find("UI Root"));

            assetBundle1.Unload(false);

        }));
    }

    // Update is called once per frame
    void Update()
    {
        base.Update();
        if (Input.GetKeyUp(KeyCode.Escape))
        {
            goBack();
        }

        // While any UI panel is shown, every frame forces portrait orientation and stops the main
        // UI's background sound.
        if (GameManager._isAnyUIshow)
        {
            Screen.orientation = ScreenOrientation.Portrait;
            if (_mainUI != null)
            {
                _mainUI.stopBgSound();
            }
        }
    }

    /// <summary>
    /// In scan-code mode Escape returns to tracking. Otherwise the UI manager closes its top panel,
    /// and the static sound and prefab caches are cleared and the bookshelf scene loaded only when
    /// it has nothing left to close.
    /// </summary>
    public void goBack()
    {
        if (GameManager.isScanCodeModel)
        {
            switch2TrackingState();
            return;
        }
        if (!UIManager.getInstance().goBack())
        {
            GameManager.isEnterPlay = false;
            _DictSounds.Clear();
            objChangJing = null;
            Resources.UnloadUnusedAssets();
            Application.LoadLevel(SceneName.BookShelft);
        }
    }

    public void showCardLink()
    {
        // GetInt returns 0 for a missing key, so this also runs when unlock_success was never
        // stored.
        if (PlayerPrefs.GetInt("unlock_success") == 0)
        {
            StartCoroutine(ComUtil.LoadResoures(Util.DataPath + "uiprefabs/game/gameAtlas.assetbundle", GameMainUIEventsj));
        }
    }

    public void showGestureGuide()
    {
        // The counter is read, compared with 5 and incremented on every call, so the guide appears
        // on the first five calls. For example, a stored 4 shows the guide and stores 5, after
        // which it no longer appears.
        int gestureGuideTime = PlayerPrefs.GetInt("key_gesture_time", 0);
        if (gestureGuideTime < 5)
        {
            StartCoroutine(ComUtil.LoadResoures(Util.DataPath + "uiprefabs/game/gameAtlas.assetbundle", GestureGuideAtlasLoaded));
        }
        PlayerPrefs.SetInt("key_gesture_time", gestureGuideTime + 1);
    }

    /// <summary>
    /// Keeps the atlas bundle in GameManager.gameAtlas, then downloads the card-link bundle and
    /// loads its mainPanel asset only when the download reports no error.
    /// </summary>
    void GameMainUIEventsj(WWW loadFile)
    {
        GameManager.gameAtlas = loadFile.assetBundle;
        string url = Util.DataPath + "MagicDinosaur/cardLinkPanel.assetbundle";
        StartCoroutine(FenlelixGameManager.DownLoad(url, delegate(WWW serverVersion1)
        {
            if (string.IsNullOrEmpty(serverVersion1.error))
            {
                AssetBundle assetBundle = serverVersion1.assetBundle;
                GameObject obj = (GameObject)assetBundle.Load("mainPanel", typeof(GameObject));
            }

        }));
    }

    void GestureGuideAtlasLoaded(WWW loadFile)
    {
        // Keeps the atlas bundle loaded in GameManager.gameAtlas, then instantiates the gesture
        // guide panel with its gestureGuide component under UI Root.
        GameManager.gameAtlas = loadFile.assetBundle;
        StartCoroutine(ComUtil.LoadResoures(Util.DataPath + "uiprefabs/game/gestureGuidePanel.assetbundle", delegate(WWW loadFile1)
        {
            AssetBundle assetBundle = loadFile1.assetBundle;
            GameObject obj = assetBundle.Load("gestureGuidePanel", typeof(GameObject)) as GameObject;
            GameObject tempGo = ((GameObject)UnityEngine.Object.Instantiate(obj));
            tempGo.AddComponent<gestureGuide>();
            Util.SetTransform(tempGo, GameObject.Find("UI Root"));

            assetBundle.Unload(false);
        }));
    }
    bool _isSendingUnLockData;

    /// <summary>
    /// On pause every tracked model is destroyed and the map cleared, so after resuming each found
    /// card downloads its model again. The UI name and the static model name are reset as well.
    /// </summary>
    void OnApplicationPause(bool pause)
    {
        if (pause)
        {
            if (_trackObjs != null)
            {
                foreach (GameObject go in _trackObjs.Values)
                {
                    if (go != null)
                    {
                        Destroy(go);
                    }
                }
            }
            _trackObjs.Clear();

            if (_mainUI != null)
            {
                _mainUI.setName(null);
            }
            _staticObjName = null;
        }
    }

    /// <summary>
    /// Copies Constants.FREE_OBJ_LIST into a new ArrayList, replacing any earlier list.
    /// </summary>
    public void initFreeObjs()
    {
        _freeObjs = new ArrayList();
        for (int i = 0; i < Constants.FREE_OBJ_LIST.Length; i++)
        {
            _freeObjs.Add(Constants.FREE_OBJ_LIST[i]);
        }
    }

    #region Tracking

    protected override void onTrackingEvent(List<TrackingValues> trackingValues)
    {
        // Only the first entry decides the branch: Found places a model for that one card, while
        // Lost passes the whole list to objLost. Found events are ignored while a UI panel is
        // shown.
        if (trackingValues[0].state == TrackingState.Found)
        {
            if (GameManager._isAnyUIshow)
            {
                return;
            }
            // Resets the MonoCamera's local pose before a model is placed.
            GameObject.Find("MonoCamera").gameObject.transform.localPosition = Vector3.zero;
            GameObject.Find("MonoCamera").gameObject.transform.localEulerAngles = Vector3.zero;

            GameManager.isStaticAnimal = false;
            string cosName = trackingValues[0].cosName;

            objFound(trackingValues[0]);


        }
        else if (trackingValues[0].state == TrackingState.Lost)
        {
            objLost(trackingValues);

        }
    }

    private void DestroyStaticObj()
    {
        // Does nothing when no model is static.
        if (_staticObjName == null)
        {
            return;
        }
        GameObject go = _trackObjs[_staticObjName];
        if (go != null)
        {
            _trackObjs.Remove(_staticObjName);
            Destroy(go);
            _staticObjName = null;
        }
    }

    Vector3 vectorPostion;
    int vectorDirection;
    public void objFound(TrackingValues trackingValue)
    {
        // A cosName ending in 2 gets rotation -90 and position (3, 0, -120); any other gets 0 and
        // (-30, 0, -3). setModel applies both values through NameUtils.ResetAnimalTransfrom.
        vectorDirection = trackingValue.cosName.EndsWith("2") ? -90 : 0;
        vectorPostion = trackingValue.cosName.EndsWith("2")
            ? new Vector3(3f, 0, -120.0f)
            : new Vector3(-30f, 0, -3f);

        // TrimEnd removes every trailing 1, 2 or 3, so "abc2" and "abc12" both give "abc".
        string _name = trackingValue.cosName.TrimEnd(new char[] { '1', '2', '3' });
        _lostNames.Remove(_name);
        // A static model from a different card is destroyed. The same card's static model is kept
        // so the loop below can reattach it.
        if (_staticObjName != null && !_staticObjName.Equals(_name))
        {
            DestroyStaticObj();
        }
        Resources.UnloadUnusedAssets();
        Debug.Log("识别到：" + _name);
        // setModel and HandleFinishDownload read these globals later.
        GameManager.s_AnimalName = _name;
        GameManager.s_AnimalCategroy = "Dinosaur";
        GameManager.isStaticAnimal = false;
        // Only trackers with no child are free. An already loaded model is re-parented to the first
        // free tracker, and a new download claims it; either stops the loop.
        for (int i = 0; i < _trackerList.Count; i++)
        {
            if (_trackerList[i].transform.childCount == 0)
            {
                metaioTracker mTracker = _trackerList[i].GetComponent<metaioTracker>();
                // Binds the free tracker to the found coordinate system so the model follows that
                // card.
                mTracker.cosID = trackingValue.coordinateSystemID;
                GameObject go = null;
                if (_trackObjs.ContainsKey(_name))
                {
                    go = _trackObjs[_name];
                    // Clearing _staticObjName stops the reused model from later being destroyed as
                    // the static one.
                    _staticObjName = null;
                    _currentIndex = i;
                    setModel(go);
                    break;
                }
                else
                {
                    // _currentIndex is set before the download starts so that setModel puts the
                    // model under this tracker when it arrives.
                    _currentIndex = i;
                    StartCoroutine(FenlelixGameManager.DownLoad(Util.DataPath + "MagicDinosaur/" + _name + ".assetbundle", delegate(WWW www)
                    {
                        GameManager.s_AnimalName = _name;
                        HandleFinishDownload(www);
                    }));
                    break;
                }
            }

        }
    }
    private int _currentIndex;
    /// <summary>
    /// Instantiates the downloaded model with its game-state and gesture components, caches it in
    /// _trackObjs unless the name is already a key, and places it with setModel. Nothing is created
    /// on a download error or when the bundle has no asset of that name.
    /// </summary>
    public void HandleFinishDownload(WWW serverVersion)
    {
        GameObject go = null;
        if (string.IsNullOrEmpty(serverVersion.error))
        {

            AssetBundle assetBundle = serverVersion.assetBundle;
            // The asset inside the bundle is looked up by the animal name it was requested for, which
            // the download's callback sets again in case another card was found meanwhile.
            UnityEngine.Object objAnimal = assetBundle.Load(GameManager.s_AnimalName, typeof(GameObject));

            if (objAnimal != null)
            {
                go = GameObject.Instantiate(objAnimal) as GameObject;
                MagicDinosaurGameState _gameState = go.AddComponent<MagicDinosaurGameState>();
                go.AddComponent<PinchRecognizer>();
                go.AddComponent<TapRecognizer>();
                go.AddComponent<DragRecognizer>();
                go.AddComponent<GestureOperation>();
                if (!_trackObjs.ContainsKey(GameManager.s_AnimalName))
                {
                    _trackObjs.Add(GameManager.s_AnimalName, go);
                }
                setModel(go);
            }
            // Unloading with false keeps the assets the instantiated model uses.
            assetBundle.Unload(false);
        }
    }



    /// <summary>
    /// Parents the model to the tracker at _currentIndex and names it after
    /// GameManager.s_AnimalName; MagicDinosaurGameState chooses its behaviour by that name.
    /// </summary>
    private void setModel(GameObject gameObj)
    {

        gameObj.transform.parent = _trackerList[_currentIndex].transform;
        gameObj.name = GameManager.s_AnimalName;
        NameUtils.ResetAnimalTransfrom(gameObj, vectorDirection, vectorPostion);

        MagicDinosaurGameState _gameState = gameObj.GetComponent<MagicDinosaurGameState>();
        // Every model except cc gets one changjing child, scaled by NameUtils, with its tree child
        // placed for that animal. The null check keeps a reused model from getting a second copy.
        if (!gameObj.name.Equals("cc") && _gameState._changjing == null)
        {
            GameObject tempObj = ((GameObject)Instantiate(objChangJing));
            tempObj.name = "changjing";
            _gameState._changjing = tempObj;
            tempObj.transform.parent = gameObj.transform;
            tempObj.transform.localScale = Vector3.one * NameUtils.getWeiChangjingScale(gameObj.name);
            tempObj.transform.localEulerAngles = new Vector3(0, -90, 0);
            tempObj.transform.localPosition = Vector3.zero;

            GameObject treeChangjing = tempObj.transform.FindChild("tree").gameObject;
            treeChangjing.transform.parent = tempObj.transform;
            treeChangjing.transform.localEulerAngles = Vector3.zero;
            treeChangjing.transform.localPosition = NameUtils.getTreeTransformLocalPostion(GameManager.s_AnimalName);
            treeChangjing.transform.localScale = Vector3.one * NameUtils.getTreeTransformScale(GameManager.s_AnimalName);
        }

        if (_mainUI != null)
        {
            _mainUI.objChange(GameManager.s_AnimalName);
        }
        // For the front camera the model is turned 180 degrees about Y and mirrored in X and Z.
        // For example, a local position of (-30, 0, -3) becomes (30, 0, 3).
        if (GameManager.IsFrontCamera)
        {
            gameObj.transform.localEulerAngles = gameObj.transform.localEulerAngles + new Vector3(0, 180, 0);
            gameObj.transform.localPosition = new Vector3(-gameObj.transform.localPosition.x,
                gameObj.transform.localPosition.y, -gameObj.transform.localPosition.z);
        }
    }


    public void objLost(List<TrackingValues> trackingValues)
    {
        // Records each lost card's base name first, then walks _trackObjs with count as the number
        // of entries not yet marked for removal.
        for (int i = 0; i < trackingValues.Count; i++)
        {
            string _name = trackingValues[i].cosName.TrimEnd(new char[] { '1', '2', '3' });

            if (!_lostNames.Contains(_name))
            {
                _lostNames.Add(_name);
            }
        }



        int count = _trackObjs.Count;
        List<string> needRemoveKey = new List<string>();
        foreach (string name in _trackObjs.Keys)
        {
            GameObject animalObj = _trackObjs[name];
            // A destroyed model is marked lost so it gets removed, even as the last entry.
            if (animalObj == null)
            {
                _lostNames.Add(name);

            }
            if (_lostNames.Contains(name))
            {
                // When one entry is left, it is kept as the static model instead of being
                // destroyed: it is moved under StaticObjs, its changjing is removed and NameUtils
                // resets its transform. With two lost models, the first one visited is removed
                // (count drops to 1) and the second becomes static.
                if (count == 1 && animalObj != null)
                {
                    GameManager.isStaticAnimal = true;
                    _staticObjName = name;
                    animalObj.transform.parent = _staticObjParent.transform;

                    MagicDinosaurGameState _gameState = animalObj.GetComponent<MagicDinosaurGameState>();
                    _gameState.destroyChangjing();
                    NameUtils.ResetDelayTransfrom(animalObj);

                    if (_mainUI != null)
                    {
                        _mainUI.objToStatic(name);
                    }
                }
                else
                {
                    needRemoveKey.Add(name);
                    count--;
                }
            }
        }
        // Removal happens after the loop because a Dictionary cannot be changed while its keys are
        // being enumerated.
        for (int i = 0; i < needRemoveKey.Count; i++)
        {
            string name = needRemoveKey[i];
            GameObject go = _trackObjs[name];
            _trackObjs.Remove(name);
            _lostNames.Remove(name);
            Destroy(go);
        }
        // The UI shows the last key of the list copied from the map's keys.
        if (_trackObjs.Count > 0)
        {
            List<string> keys = new List<string>(_trackObjs.Keys);
            string name = keys[keys.Count - 1];
            if (_mainUI != null)
            {
                _mainUI.setName(name);
            }
        }
    }

    /// <summary>
    /// Leaves scan-code mode. Debug mode only closes the scan panel; otherwise isEnterPlay is set
    /// and the temp scene is loaded.
    /// </summary>
    void switch2TrackingState()
    {
        GameManager.isScanCodeModel = false;
        if (GameManager.isDebugMode)
        {
            GameManager.isScanCodeModel = false;
            _uiManager.destroyPanel("game/scanCodePanel");
        }
        else
        {
            GameManager.isEnterPlay = true;
            Application.LoadLevel("temp");
        }
    }

    #endregion

    /// <summary>
    /// Loads each name in MagicDinosaursNameList from the first local resource file into
    /// GameManager.assetbunldList, one per frame, and logs any name the bundle lacks.
    /// </summary>
    IEnumerator LoadAssetBundle()
    {
        ResUpdate.LOCAL_RES_URL = "file:///" + Application.persistentDataPath + "/Res/";
        String name = ResUpdate.LOCAL_RES_URL + Constance._DownLandFileList[0];

        WWW asset = new WWW(name);
        Log.Debug("loadingAssetBunle............."+Constance._DownLandFileList[0]);
        yield return asset;

        if (asset.error == null)
        {
            AssetBundle bundle = asset.assetBundle;
            for (int i = 0; i < GameManager.MagicDinosaursNameList.Count; i++)
            {
                UnityEngine.Object obj = bundle.Load(GameManager.MagicDinosaursNameList[i], typeof(GameObject));
                if (obj != null)
                {
                    GameManager.assetbunldList.Add(obj);
                }
                else
                {
                    Debug.Log(GameManager.MagicDinosaursNameList[i] + " is not found in assetbundle");
                }
                yield return new WaitForEndOfFrame();
            }
            bundle.Unload(false);
        }
        asset.Dispose();
    }
    /// <summary>
    /// Adds every asset of the sounds bundle to _DictSounds by name. A duplicate name is logged as
    /// an error and the first clip is kept, and the as cast stores null for an asset that is not an
    /// AudioClip.
    /// </summary>
    public IEnumerator loadingSounds()
    {
        yield return StartCoroutine(FenlelixGameManager.DownLoad(Util.DataPath + "MagicDinosaur/MagicDinosaurSounds.assetbundle", delegate(WWW loadFile)
        {
            AssetBundle assetBundle1 = loadFile.assetBundle;

            UnityEngine.Object[] allObjs = assetBundle1.LoadAll();
            foreach (UnityEngine.Object go in allObjs)
            {
                if (_DictSounds.ContainsKey(go.name))
                {
                    Debug.LogError(go.name + "已经存在......");
                }
                else
                {
                    _DictSounds.Add(go.name, go as AudioClip);
                }
            }
            
            assetBundle1.Unload(false);
        }));
    }
    public IEnumerator loadingChangJing() {
        yield return StartCoroutine(FenlelixGameManager.DownLoad(Util.DataPath + "MagicDinosaur/changjing.assetbundle", delegate(WWW loadFile)
        {
            AssetBundle assetBundle1 = loadFile.assetBundle;
           
            // The static prefab outlives the scene, so it is loaded only if no earlier load has
            // set it.
            if (objChangJing == null) {
                objChangJing = assetBundle1.Load("changjing");
            }

            assetBundle1.Unload(false);
        }));
    }
    /// <summary>
    /// Instantiates the first asset in GameManager.assetbunldList whose name matches; when none
    /// matches, it logs the name and returns null.
    /// </summary>
    GameObject getObjByName(string objName)
    {
        GameObject newGo = null;
        for (int i = 0; i < GameManager.assetbunldList.Count; i++)
        {
            if (GameManager.assetbunldList[i].name.Equals(objName))
            {
                Debug.Log(GameManager.assetbunldList[i]);
                newGo = GameObject.Instantiate(GameManager.assetbunldList[i]) as GameObject;
                Debug.Log(newGo);
                break;

            }
        }
        if (newGo == null)
        {
            Debug.Log("resources " + objName + " is not found");
        }
        return newGo;
    }

}

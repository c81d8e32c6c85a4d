/*
 * Drives a Unity AR scene on top of the metaio tracking callback. The tracker reports a target as
 * found or lost; the code strips the digits from its name, then reuses a cached model or downloads
 * its asset bundle. The model is placed under a free tracker slot. When every tracked model is
 * lost, the last one stays on screen as a static object, and the others are destroyed. Targets
 * found while a UI panel is open are buffered in `_backRecognizeDic` and replayed once the panel
 * closes. Shared `GameManager` state, chiefly `s_AnimalName` and `_currentIndex`, links `objFound`
 * to the download callback and `setModel`, so that order must hold.
 */
using UnityEngine;
using metaio;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using LitJson;

public class GameLogic : metaioCallback
{
    private UIManager _uiManager;

    /// <summary>
    /// Models that have been created, keyed by target name without digits. An entry's value can
    /// later compare equal to null after Unity destroys the object, and `objLost` handles that
    /// case.
    /// </summary>
    private Dictionary<string,GameObject> _trackObjs = new Dictionary<string, GameObject>();					//存在的追踪物体

    [HideInInspector]
    public GameObject _trackerObj;																				//所有的追踪器父节点

    /// <summary>
    /// Child objects of the tracker manager in scene order. A slot with no children is free to take
    /// a new model.
    /// </summary>
    private List<GameObject> _trackerList = new List<GameObject>();

    /// <summary>
    /// Created in `Start`. A lost model that stays visible is moved under this parent so it no
    /// longer follows a tracker.
    /// </summary>
    private GameObject _staticObjParent;

    private string _staticObjName;																				//静止物体的名称
    // 背景下还原出来的物体集合
    private Dictionary<string, TrackingValues> _backRecognizeDic = new Dictionary<string, TrackingValues>();    

    /// <summary>
    /// Names reported lost and not yet cleared. `objFound` removes a name when it is found again,
    /// and `objLost` adds names of destroyed cache entries.
    /// </summary>
    private List<string> _lostNames = new List<string>();

    /// <summary>
    /// Index into `_trackerList` chosen by `objFound`. `setModel` reads it later, possibly after a
    /// download, to parent the model.
    /// </summary>
    private int _currentIndex;

    private ArrayList _freeObjs;

    private GameMainUI _mainUI;
    /// <summary>
    /// Cleared by the scan-code and send paths. No code here sets it to true.
    /// </summary>
    private bool _isSendingUnLockData;

    /// <summary>
    /// The random model name picked in `objFound` for the target named kechenfquan, kept so
    /// `objLost` can map that target back to the same model.
    /// </summary>
    private string kechenfquan;

    /// <summary>
    /// False while a panel is shown. The first `Update` with no panel shown sets it and replays
    /// buffered targets, so the replay runs once per panel closing.
    /// </summary>
    private bool isFirstDissmissUI;



    /// <summary>
    /// Setup order matters. The tracker slots must be collected before any tracking event can call
    /// `objFound`. `_mainUI` stays null until the `load` coroutine finishes, which is why later
    /// code checks it before use.
    /// </summary>
    void Start()
    {
        base.Start();
        // Keeps the screen from dimming during tracking.
        Screen.sleepTimeout = SleepTimeout.NeverSleep;
        GameManager.initNameList();
        _uiManager = UIManager.getInstance();
        EyeProtect.getInstance();
        _staticObjParent = new GameObject();
        _staticObjParent.name = "StaticObjs";
        StartCoroutine(load());
        initFreeObjs();
        GameManager.initNameList();
        _trackerObj = GameObject.Find("metaioTrackerMangaer");
        // Every direct child of the tracker manager becomes one slot. Their count limits how many
        // models can be shown at once.
        for (int i = 0, count = _trackerObj.transform.childCount; i < count; i++)
        {
            _trackerList.Add(_trackerObj.transform.GetChild(i).gameObject);
        }

        // 显示卡片链接
        showCardLink();

        // 显示引导操作
        showGestureGuide();
    }

    /// <summary>
    /// Loads the main panel bundle, attaches `GameMainUI` and parents the panel under the UI root.
    /// `Unload(false)` frees the bundle but keeps the instantiated panel and its assets.
    /// </summary>
    private IEnumerator load()
    {
        yield return StartCoroutine(ComUtil.LoadResoures(Util.DataPath + "uiprefabs/game/mainPanel.assetbundle", (loadFile) =>
        {
            AssetBundle bundle = loadFile.assetBundle;
            GameObject load = (GameObject)bundle.Load("mainPanel", typeof(GameObject));
            GameObject go = GameObject.Instantiate(load) as GameObject;
            _mainUI = go.AddComponent<GameMainUI>();
            Util.SetTransform(go, GameObject.Find("UI Root"));
            bundle.Unload(false);
        }));
    }

    /// <summary>
    /// Loads the first file in `_DownLandFileList` from the Res folder under persistent data.
    /// Prefabs named in seven name lists are appended to `GameManager.assetbunldList` in list
    /// order, and names missing from the bundle are skipped.
    /// </summary>
    private IEnumerator LoadAssetBundle()
    {
        // The file URL scheme lets `WWW` read from local storage.
        ResUpdate.LOCAL_RES_URL = "file:///" + Application.persistentDataPath + "/Res/";

        WWW asset = new WWW(ResUpdate.LOCAL_RES_URL + Constance._DownLandFileList[0]);
        Log.Debug("loadingAssetBunle............." + ResUpdate.LOCAL_RES_URL + Constance._DownLandFileList[0]);
        yield return asset;
        // On a load error no prefab is added, but the request is still disposed below.
        if (asset.error == null)
        {
            AssetBundle bundle = asset.assetBundle;

            for (int i = 0; i < GameManager.LandAnimalNameList.Count; i++)
            {
                UnityEngine.Object obj = bundle.Load(GameManager.LandAnimalNameList[i], typeof(GameObject));
                if (obj != null)
                {
                    GameManager.assetbunldList.Add(obj);

                }
                // Waits one frame after each load, spreading the work over frames instead of
                // blocking one.
                yield return new WaitForEndOfFrame();
            }
            Debug.Log(" GameManager.assetbunldList count--------landAnimalNameList---- " + GameManager.assetbunldList.Count);

            for (int i = 0; i < GameManager.SkyAnimalNameList.Count; i++)
            {
                UnityEngine.Object obj = bundle.Load(GameManager.SkyAnimalNameList[i], typeof(GameObject));
                if (obj != null)
                {
                    GameManager.assetbunldList.Add(obj);

                }
                yield return new WaitForEndOfFrame();
            }
            Debug.Log(" GameManager.assetbunldList count--------SkyAnimalNameList---- " + GameManager.assetbunldList.Count);


            for (int i = 0; i < GameManager.DinosaursAnimalNameList.Count; i++)
            {
                UnityEngine.Object obj = bundle.Load(GameManager.DinosaursAnimalNameList[i], typeof(GameObject));
                if (obj != null)
                {
                    GameManager.assetbunldList.Add(obj);

                }
                yield return new WaitForEndOfFrame();
            }
            Debug.Log(" GameManager.assetbunldList count--------DinosaursAnimalNameList---- " + GameManager.assetbunldList.Count);

            for (int i = 0; i < GameManager.OceanAnimalNameList.Count; i++)
            {
                UnityEngine.Object obj = bundle.Load(GameManager.OceanAnimalNameList[i], typeof(GameObject));
                if (obj != null)
                {
                    GameManager.assetbunldList.Add(obj);

                }
                yield return new WaitForEndOfFrame();
            }
            Debug.Log(" GameManager.assetbunldList count------OceanAnimalNameList------ " + GameManager.assetbunldList.Count);

            for (int i = 0; i < GameManager.InsertAnimalNameList.Count; i++)
            {
                UnityEngine.Object obj = bundle.Load(GameManager.InsertAnimalNameList[i], typeof(GameObject));
                if (obj != null)
                {
                    GameManager.assetbunldList.Add(obj);

                }
                yield return new WaitForEndOfFrame();
            }
            Debug.Log(" GameManager.assetbunldList count------OceanAnimalNameList------ " + GameManager.assetbunldList.Count);


            for (int i = 0; i < GameManager.MagicCatFruit.Count; i++)
            {
                UnityEngine.Object obj = bundle.Load(GameManager.MagicCatFruit[i], typeof(GameObject));
                if (obj != null)
                {
                    GameManager.assetbunldList.Add(obj);

                }
                yield return new WaitForEndOfFrame();
            }
            Debug.Log(" GameManager.assetbunldList count------MagicCatFruit------ " + GameManager.assetbunldList.Count);


            for (int i = 0; i < GameManager.MagicCatTraffic.Count; i++)
            {
                UnityEngine.Object obj = bundle.Load(GameManager.MagicCatTraffic[i], typeof(GameObject));
                if (obj != null)
                {
                    GameManager.assetbunldList.Add(obj);

                }
                yield return new WaitForEndOfFrame();
            }
            Debug.Log(" GameManager.assetbunldList count------MagicCatTraffic------ " + GameManager.assetbunldList.Count);


            // `Unload(false)` keeps the loaded prefabs usable after the bundle is freed.
            bundle.Unload(false);
        }
        asset.Dispose();

    }

    void Update()
    {
        base.Update();
        // The Escape key is also the Android back button.
        if (Input.GetKeyUp(KeyCode.Escape))
        {
            goBack();
        }

        // Forces portrait and stops background sound on every frame a panel is shown.
        if (GameManager._isAnyUIshow)
        {
            Screen.orientation = ScreenOrientation.Portrait;
            if (_mainUI != null) _mainUI.stopBgSound();
            isFirstDissmissUI = false;
        }
        else
        {
            if (!isFirstDissmissUI)
            {
                isFirstDissmissUI = true;
                // Replays every buffered target through `objFound` without removing it. A later
                // panel closing replays it again unless the target was lost meanwhile.
                foreach (var param in _backRecognizeDic)
                {
                    objFound(_backRecognizeDic[param.Key]);
                }
            }
            if (_mainUI != null) _mainUI.playBgSound();
        }
    }

    /// <summary>
    /// 返回
    /// </summary>
    public void goBack()
    {
        // In scan mode, back only leaves scan mode. Otherwise it closes a UI level, and when
        // `UIManager.goBack` returns false it clears the download list and returns to the
        // bookshelf scene.
        if (GameManager.isScanCodeModel)
        {
            switch2TrackingState();
        }
        else
        {
            if (!UIManager.getInstance().goBack())
            {
                GameManager.isEnterPlay = false;
                Constance._DownLandFileList.Clear();
                Application.LoadLevel(SceneName.BookShelft);
            }
        }
    }

    /// <summary>
    /// 显示卡片链接
    /// </summary>
    public void showCardLink()
    {
        // `GetInt` returns 0 when the key is absent, so the card link shows until any target has
        // been found or unlocking succeeds.
        if (PlayerPrefs.GetInt("unlock_success") == 0)
        {
            // The atlas bundle is loaded first and kept in `GameManager.gameAtlas` without
            // unloading. The card link panel loads only inside its callback, after the atlas
            // exists.
            StartCoroutine(ComUtil.LoadResoures(Util.DataPath + "uiprefabs/game/gameAtlas.assetbundle",
                loadFile =>
                {
                    GameManager.gameAtlas = loadFile.assetBundle;
                    StartCoroutine(ComUtil.LoadResoures(Util.DataPath + "uiprefabs/game/cardLinkPanel.assetbundle", loadFile1 =>
                    {
                        AssetBundle bundle = loadFile1.assetBundle;
                        GameObject load = (GameObject)bundle.Load("cardLinkPanel", typeof(GameObject));
                        GameObject go = GameObject.Instantiate(load) as GameObject;
                        Util.SetTransform(go, GameObject.Find("UI Root"));
                        bundle.Unload(false);
                    }));
                }));
        }
    }

    /// <summary>
    /// 显示引导手势动画
    /// </summary>
    public void showGestureGuide()
    {
        // Counts entries into this scene. The guide shows when the count is a multiple of 5: with
        // counts 0, 1, 2, …, it appears at 0, 5, 10, so the first entry and every fifth after
        // that.
        int gestureTime = PlayerPrefs.GetInt("key_gesture_time", 0);

        if (gestureTime % 5 == 0)
        {
            StartCoroutine(ComUtil.LoadResoures(Util.DataPath + "uiprefabs/game/gestureGuidePanel.assetbundle", loadFile1 =>
            {
                AssetBundle bundle = loadFile1.assetBundle;
                GameObject load = (GameObject)bundle.Load("gestureGuidePanel", typeof(GameObject));
                GameObject go = GameObject.Instantiate(load) as GameObject;
                gestureGuide scirpt = go.AddComponent<gestureGuide>();
                Util.SetTransform(go, GameObject.Find("UI Root"));
                bundle.Unload(false);
            }));
        }
        // The count increases whether or not the guide was shown.
        PlayerPrefs.SetInt("key_gesture_time", gestureTime + 1);
    }

    void OnApplicationPause(bool pause)
    {
    }

    #region 游戏逻辑
    /// <summary>
    /// 初始化可以浮动的物体数组
    /// </summary>
    public void initFreeObjs()
    {
        // Copies `Constants.FREE_OBJ_LIST` into a fresh list, dropping any earlier contents.
        _freeObjs = new ArrayList();
        for (int i = 0; i < Constants.FREE_OBJ_LIST.Length; i++)
        {
            _freeObjs.Add(Constants.FREE_OBJ_LIST[i]);
        }
    }

    /// <summary>
    /// 添加或丢失物体处理
    /// </summary>
    /// <param name="trackingValues"></param>
    protected override void onTrackingEvent(List<TrackingValues> trackingValues)
    {
        // Only the first entry's state decides between found and lost. A found event handles only
        // that first entry.
        if (trackingValues[0].state == TrackingState.Found)
        {
            // Any found target marks the app as unlocked, which hides the card link on later
            // entries.
            PlayerPrefs.SetInt("unlock_success", 1);
            // Digits are removed so numbered variants share one model, for example "haitun2"
            // becomes "haitun".
            string trackName = Regex.Replace(trackingValues[0].cosName, @"\d", string.Empty);
            Constants.LAST_FOUND_NAME = trackName;
            if (GameManager._isAnyUIshow)
            {
                // With a panel open the target is only remembered, and the first `TrackingValues`
                // per name wins. `Update` shows it after the panel closes.
                if (!_backRecognizeDic.ContainsKey(trackName)) _backRecognizeDic.Add(trackName, trackingValues[0]);
            }
            else
            {
                // Resets the camera's local pose before placing the model.
                Transform cameraTransform = GameObject.Find("MonoCamera").gameObject.transform;
                cameraTransform.localPosition = Vector3.zero;
                cameraTransform.localEulerAngles = Vector3.zero;
                GameManager.isStaticAnimal = false;
                objFound(trackingValues[0]);
            }
            return;
        }

        if (trackingValues[0].state == TrackingState.Lost)
        {
            string trackName = Regex.Replace(trackingValues[0].cosName, @"\d", string.Empty);
            Constants.LAST_LOST_NAME = trackName;
            // A lost target is dropped from the buffer so it is not replayed after a panel closes.
            if (_backRecognizeDic.ContainsKey(trackName)) _backRecognizeDic.Remove(trackName);
            objLost(trackingValues);
        }
    }
    #endregion



    #region 物体发现处理

    /// <summary>
    /// Expects `_staticObjName`, when set, to be a key of `_trackObjs`. Removes and destroys that
    /// model and clears the name, and returns at once when no static model exists.
    /// </summary>
    private void DestroyStaticObj()
    {
        if (_staticObjName == null) return;
        GameObject staticGo;
        //静态物体显示
        if (null != (staticGo = _trackObjs[_staticObjName]))
        {
            _trackObjs.Remove(_staticObjName);
            Debug.Log(_staticObjName);
            GameObject.Destroy(staticGo);
            _staticObjName = null;
        }
    }

    /// <summary>
    /// 发现物体
    /// </summary>
    /// <param name="trackingValue"></param>
    public void objFound(TrackingValues trackingValue)
    {
        // Records the raw target name with digits for the TIYANGUAN placement in `setModel`. Then
        // it strips digits and picks the first tracker slot with no children. The slot gets the
        // target's coordinate system ID, and a cached model is reparented there at once. Otherwise
        // a bundle is downloaded for MAGICZOO or MAGICMAT. For other asset types nothing is
        // loaded. With no free slot nothing happens.
        FenlelixGameManager.isLostTarget = false;

        FenlelixGameManager.tiyanguanCurrentGameObj = trackingValue.cosName;

        string trackName = Regex.Replace(trackingValue.cosName, @"\d", string.Empty);

        if (trackName == "kechenfquan")
        {
            string[] array = { "haitun", "xiaochouyu", "dabaisha", "ankang", "haixiang", "zhangyu", "hetun" };

            // `Random.Range` with int arguments excludes the upper bound, so 0..6 covers all seven
            // names.
            trackName = array[UnityEngine.Random.Range(0, 7)];
            kechenfquan = trackName;

        }

        _lostNames.Remove(trackName);
        // A static model of another name is removed. A static model of the same name is kept and
        // reused from the cache below.
        if (_staticObjName != null && !_staticObjName.Equals(trackName))
        {
            DestroyStaticObj();
        }

        Resources.UnloadUnusedAssets();

        Debug.Log("识别到：" + trackName);
        string categrory = NameUtils.getAnimalType(trackName);
        string path = "Animals/" + categrory + "/";
        GameManager.s_AnimalName = trackName;
        GameManager.s_AnimalCategroy = categrory;
        GameManager.isStaticAnimal = false;


        for (int i = 0; i < _trackerList.Count; i++)
        {

            if (_trackerList[i].transform.childCount == 0)
            {

                metaioTracker tracker = _trackerList[i].GetComponent<metaioTracker>();
                tracker.cosID = trackingValue.coordinateSystemID;
                GameObject gameObj = null;
                if (_trackObjs.ContainsKey(trackName))
                {
                    gameObj = _trackObjs[trackName];
                    // The reused model is no longer static, so its name is cleared to keep
                    // `DestroyStaticObj` from deleting it later.
                    _staticObjName = null;
                    _currentIndex = i;
                    setModel(gameObj);
                    break;
                }
                else
                {
                    _currentIndex = i;
                    if (GameManager.assetType == AssetType.MAGICZOO)
                    {
                        // The callback restores the name and category because
                        // `HandleFinishDownload` reads `GameManager.s_AnimalName`, which another
                        // `objFound` may change during the download.
                        StartCoroutine(FenlelixGameManager.DownLoad(Util.DataPath + "MagicZoo/" + trackName + ".assetbundle", www => { GameManager.s_AnimalName = trackName; GameManager.s_AnimalCategroy = categrory; HandleFinishDownload(www); }));
                    }
                    else if (GameManager.assetType == AssetType.MAGICMAT)
                    {
                        StartCoroutine(FenlelixGameManager.DownLoad(Util.DataPath + "MagicMat/" + trackName + ".assetbundle", www => { GameManager.s_AnimalName = trackName; GameManager.s_AnimalCategroy = categrory; HandleFinishDownload(www); }));
                    }
                    break;
                }
            }
        }
    }

    /// <summary>
    /// On success, loads the prefab named `GameManager.s_AnimalName` from the bundle, instantiates
    /// it and adds gesture handling. It caches the model unless the name is already cached, then
    /// places it with `setModel`. On a download error or a missing prefab nothing is created.
    /// </summary>
    public void HandleFinishDownload(WWW serverVersion)
    {

        GameObject gameObj = null;
        if (string.IsNullOrEmpty(serverVersion.error))
        {
            AssetBundle bundle = serverVersion.assetBundle;
            UnityEngine.Object load = bundle.Load(GameManager.s_AnimalName, typeof(GameObject));
            if (load != null)
            {
                gameObj = Instantiate(load) as GameObject;

                gameObj.AddComponent<GameState>();
                gameObj.AddComponent<PinchRecognizer>();
                gameObj.AddComponent<TapRecognizer>();
                gameObj.AddComponent<DragRecognizer>();
                gameObj.AddComponent<GestureOperation>();

                if (!_trackObjs.ContainsKey(GameManager.s_AnimalName))
                {
                    _trackObjs.Add(GameManager.s_AnimalName, gameObj);
                }
                setModel(gameObj);
            }
            // `Unload(false)` keeps the new instance intact while freeing the bundle.
            bundle.Unload(false);
        }
    }

    /// <summary>
    /// Moves every object in the hierarchy to layer 8 and makes the model current. Parents it under
    /// the slot at `_currentIndex` and names it after the current animal. The local pose then
    /// depends on the asset type.
    /// </summary>
    private void setModel(GameObject gameObj)
    {
        changeLayer(gameObj, 8);
        GameManager._currObject = gameObj;
        gameObj.transform.parent = _trackerList[_currentIndex].transform;
        gameObj.name = GameManager.s_AnimalName;
        if (GameManager.assetType == AssetType.MAGICMAT)
        {
            // Entries 0, 1 and 2 are used as local position, Euler angles and scale. An empty or
            // null result falls back to the default reset.
            List<Vector3> ist = my_xml.getTransformByName(gameObj.name, 0);
            if (ist != null && ist.Count != 0)
            {
                gameObj.transform.localPosition = ist[0];
                gameObj.transform.localEulerAngles = ist[1];
                gameObj.transform.localScale = ist[2];
            }
            else
            {
                NameUtils.ResetTransfrom(gameObj);
            }
        }
        else if (GameManager.assetType == AssetType.TIYANGUAN)
        {
            NameUtils.setFoundTiYanGuanTransform(gameObj, FenlelixGameManager.tiyanguanCurrentGameObj);
        }
        else
        {
            NameUtils.ResetMagicZooTransfrom(gameObj);
        }

        // For the front camera, the model turns 180° about Y and its X and Z are negated. A local
        // position of (1, 0, 2) becomes (-1, 0, -2).
        if (GameManager.IsFrontCamera)
        {
            gameObj.transform.localEulerAngles = gameObj.transform.localEulerAngles + new Vector3(0, 180, 0);
            gameObj.transform.localPosition = new Vector3(-gameObj.transform.localPosition.x, gameObj.transform.localPosition.y, -gameObj.transform.localPosition.z);
        }

        if (_mainUI != null)
        {
            _mainUI.objChange(GameManager.s_AnimalName);
        }
    }
    #endregion


    #region 丢失物体处理

    /// <summary>
    /// 丢失物体
    /// </summary>
    /// <param name="trackingValues"></param>
    public void objLost(List<TrackingValues> trackingValues)
    {
        // Marks the listed targets lost and turns cached models into static or destroyed ones.
        // When the last remaining model is lost it is kept as static, and every other lost model
        // is destroyed.
        FenlelixGameManager.isLostTarget = true;

        // Compares the raw name without stripping digits. On a match it overwrites the caller's
        // `cosName` with the model name picked in `objFound`.
        if (trackingValues[0].cosName == "kechenfquan")
        {

            trackingValues[0].cosName = kechenfquan;
        }


        for (int i = 0; i < trackingValues.Count; i++)
        {
            string trackName = Regex.Replace(trackingValues[i].cosName, @"\d", string.Empty);
            if (!_lostNames.Contains(trackName))
                _lostNames.Add(trackName);
            Debug.Log("丢失物体：" + trackName);
        }

        // Counts remaining models. Each one scheduled for destruction lowers it, so with two lost
        // models the first is destroyed and the second, seen at count 1, becomes static.
        int existNum = _trackObjs.Count;
        List<string> destroyList = new List<string>();
        foreach (string key in _trackObjs.Keys)
        {
            GameObject go = _trackObjs[key];
            Debug.Log("存在物体：" + key);
            // A cache entry whose object was already destroyed is treated as lost so it is removed
            // below.
            if (null == go)
            {
                _lostNames.Add(key);
            }
            if (_lostNames.Contains(key))
            {
                if (existNum == 1 && go != null)
                {
                    GameManager.isStaticAnimal = true;
                    //静态物体转化为静态物体处理
                    _staticObjName = key;
                    go.transform.parent = _staticObjParent.transform;
                    NameUtils.setStaticTransfrom(go);
                    if (_mainUI != null)
                    {
                        _mainUI.objToStatic(key);
                    }
                }
                else
                {
                    destroyList.Add(key);
                    existNum--;
                }
            }
        }
        // Removal happens after the loop because a dictionary cannot change while its keys are
        // being enumerated.
        for (int i = 0; i < destroyList.Count; i++)
        {
            string name = destroyList[i];
            GameObject gObj = _trackObjs[name];
            _trackObjs.Remove(name);
            _lostNames.Remove(name);
            GameObject.Destroy(gObj);
        }
        // While models remain and none is static, the UI shows the name of the last key in the
        // cache's key list.
        if (_trackObjs.Count > 0 && !GameManager.isStaticAnimal)
        {
            List<string> ks = new List<string>(_trackObjs.Keys);
            string lastKey = ks[ks.Count - 1];
            if (_mainUI != null)
            {
                _mainUI.setName(lastKey);
            }
        }
    }

    #endregion


    #region 扫码解锁



    /// <summary>
    /// 切换到扫码模式
    /// </summary>
    private void switch2ScanCodeState()
    {
        //删除静态物体
        DestroyStaticObj();
        // Needs `_mainUI` to be loaded. Sets scan mode and switches tracking to
        // `metaioSDK.trackingAssets[6]`, then warns with a tip when there is no network.
        _uiManager.loadPanel("game/scanCodePanel", _mainUI.transform);
        _mainUI.scanCode();
        GameManager.isScanCodeModel = true;
        MetaioSDKUnity.setTrackingConfiguration(metaioSDK.trackingAssets[6], 0);
        if (Application.internetReachability == NetworkReachability.NotReachable)
        {
            _uiManager.showTextTips("网络不通，请检查网络设置", 5);
            return;
        }
        _isSendingUnLockData = false;
    }



    /// <summary>
    /// 切换到追踪模式
    /// </summary>
    private void switch2TrackingState()
    {
        // Clears scan mode and closes the scan panel. The tracking configuration set on entry is
        // not changed here.
        GameManager.isScanCodeModel = false;
        _uiManager.destroyPanel("game/scanCodePanel");
    }

    /// <summary>
    /// 向服务器发送数据
    /// </summary>
    /// <param name="code"></param>
    /// <param name="deviceId"></param>
    /// <returns></returns>
    private IEnumerator SendDate(string code, string deviceId)
    {
        // Without a network, shows a tip and stops. Over mobile data or LAN it logs, waits one
        // frame and continues to the request.
        if (Application.internetReachability == NetworkReachability.NotReachable)
        {
            _uiManager.showTextTips("网络不通，请检查网络设置", 5);
            _isSendingUnLockData = false;
            yield break;
        }
        if (Application.internetReachability == NetworkReachability.ReachableViaCarrierDataNetwork)
        {
            Debug.Log("ReachableViaCarrierDataNetwork");
            _isSendingUnLockData = false;
            yield return 0;
        }
        else if (Application.internetReachability == NetworkReachability.ReachableViaLocalAreaNetwork)
        {
            Debug.Log("ReachableViaLocalAreaNetwork");
            _isSendingUnLockData = false;
            yield return 0;
        }


        // Posts the code, device ID and a fixed model label as form fields.
        WWWForm form = new WWWForm();
        string url = "http://203.0.113.10:8080/magiczooserver/searchAction!regist";
        form.AddField("id", code);
        form.AddField("deviceid", deviceId);
        form.AddField("model", "动物系列");
        WWW getData = new WWW(url, form);
        yield return getData;


        if (getData.error != null)
        {
            Debug.Log("链接出错 。。。" + getData.error);
            _uiManager.showTextTips("连接服务器出错，请稍后重试", 5);
        }
        else
        {
            Debug.Log("链接成功");
            Debug.Log(getData.text);
            // Reads the `sccess` field as text. Exactly "True" unlocks, saves the flag and leaves
            // scan mode. "false" in any case shows the server's `message` for 8 seconds. Any other
            // value shows nothing.
            JsonData jd = LitJson.JsonMapper.ToObject(getData.text);
            string successValue = jd["sccess"].ToString();
            if (successValue.Equals("True"))
            {
                PlayerPrefs.SetInt("unlock_success", 1);
                switch2TrackingState();
                _uiManager.showTextTips("恭喜您！解锁成功！", 3);
            }
            else if (successValue.ToLower().Equals("false"))
            {
                _uiManager.showTextTips(jd["message"].ToString(), 8);
                _isSendingUnLockData = false;
            }
        }
        // The flag is cleared on every path that reaches here, including errors.
        _isSendingUnLockData = false;
    }

    #endregion


    #region 工具辅助类

    /// <summary>
    /// 改变物体层级
    /// </summary>
    /// <param name="obj"></param>
    /// <param name="layer"></param>
    private void changeLayer(GameObject obj, int layer)
    {
        // Depth-first recursion that sets the layer on the object and each descendant.
        obj.layer = layer;
        for (int i = 0; i < obj.transform.childCount; i++)
        {
            GameObject go = obj.transform.GetChild(i).gameObject;
            changeLayer(go, layer);
        }
    }
    #endregion
}

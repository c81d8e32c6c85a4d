/*
 * Loads and attaches a 3D model when an EasyAR image target is found, and resets it when the
 * target is lost. When a target is found, its name is normalized and its category is looked up. An
 * asset bundle is then downloaded from the local data path. The download callbacks instantiate the
 * prefab, and setModel parents it under this target, adds a category-specific game state and
 * gesture components, and records it in GameManager. When the target is lost, the model stays in
 * the scene but gets a static layout, and the augmenter is repositioned.
 */
using UnityEngine;
using EasyAR;

public class EasyImageTargetBehaviour : ImageTargetBaseBehaviour
{
    private string _objName = string.Empty;

    private GameMainUI _mainUI;

    private MagicFruitsEnglishGameLogic _gameLogic;

    private UIManager _uimanager;

    /// <summary>
    /// Static, so it is shared by every instance: a model spawned under one target is destroyed
    /// when any target is found next.
    /// </summary>
    private static GameObject _staticObj;

    private AugmenterBehaviour _augmenter;

    protected void Awake()
    {
        base.Awake();
        Log.Debug("easyimageTargetBehaviour----------------------");
        // Each lambda just forwards to the matching private handler.
        this.TargetFound += (ImageTargetBaseBehaviour target) => OnTargetFound(target);
        this.TargetLost += (ImageTargetBaseBehaviour target) => OnTargetLost(target);
        this.TargetLoad += (ImageTargetBaseBehaviour behaviour, ImageTrackerBaseBehaviour tracker, bool status) => OnTargetLoad(behaviour, tracker, status);
        this.TargetUnload += (ImageTargetBaseBehaviour behaviour, ImageTrackerBaseBehaviour tracker, bool status) => OnTargetUnload(behaviour, tracker, status);
    }

    void Start()
    {
        // Scene objects are looked up once here; setModel repeats the lookup for _mainUI if it is
        // still null.
        _mainUI = FindObjectOfType<GameMainUI>();
        _gameLogic = FindObjectOfType<MagicFruitsEnglishGameLogic>();
        _augmenter = FindObjectOfType<EasyAR.AugmenterBehaviour>();
        _uimanager = FindObjectOfType<UIManager>();
    }

    void OnTargetFound(ImageTargetBaseBehaviour target)
    {
        Debug.Log("<Global Handler> Found: " + target.Name);

        // Worked example: "Scene_song1_s" becomes "Scene_song1" here and "Scene_song" below, the
        // exact name setModel matches to pick SceneSongGamestate.
        if (target.Name.EndsWith("_s"))
        {
            target.Name = target.Name.Substring(0, target.Name.Length - 2);
        }

        // Drops the trailing digit so both song targets share one name.
        if (target.Name.EndsWith("song1") || target.Name.EndsWith("song2"))
        {
            target.Name = target.Name.Substring(0, target.Name.Length - 1);
        }

        // The name is normalized before this check, so the target's name is changed even when an
        // open UI makes the handler skip loading.
        if (GameManager._isAnyUIshow)
        {
            return;
        }

        // Compares against the name saved by OnTargetLost to record whether the same target was
        // found again.
        NameUtils.isSameObject = NameUtils.isTheSomeObject(target.Name, GameManager.LastObjectName);

        _objName = target.Name;
        Debug.Log("识别到：" + _objName);
        string _catogoryType = NameUtils.getFruitsType(_objName);
        GameManager.currentType = _catogoryType;
        string _catogoryPath = "Prefabs/" + _catogoryType + "/";
        GameManager.s_AnimalName = _objName;
        GameManager.s_AnimalCategroy = _catogoryType;
        GameManager.isStaticAnimal = false;

        if (_staticObj != null)
        {
            Destroy(_staticObj);
        }
        GameObject staticObj = null;

        Resources.UnloadUnusedAssets();
        // The Scene category first tries the bundle with the animation_ prefix;
        // HandleFinishDownload falls back to the plain bundle when that prefab is missing.
        if (_catogoryType.Equals("Scene"))
        {
            StartCoroutine(FenlelixGameManager.DownLoad(Util.DataPath + "MagicFruitsEnglish/animation_" + _objName + ".assetbundle", HandleFinishDownload));
        }
        else
        {
            StartCoroutine(FenlelixGameManager.DownLoad(Util.DataPath + "MagicFruitsEnglish/" + _objName + ".assetbundle", HandleFinishDownload1));
        }
    }


    /// <summary>
    /// On a download error nothing is loaded and no fallback is tried.
    /// </summary>
    public void HandleFinishDownload(WWW serverVersion)
    {
        GameObject staticObj = null;
        if (string.IsNullOrEmpty(serverVersion.error))
        {

            if (_staticObj != null)
            {
                Destroy(_staticObj);
            }
            AssetBundle staticAnimation = serverVersion.assetBundle;

            UnityEngine.Object objectPrefab = staticAnimation.Load("animation_" + _objName, typeof(GameObject));
            if (objectPrefab != null)
            {
                staticObj = Instantiate(objectPrefab) as GameObject;//将读取到的对象进行实例化
                setModel(staticObj);
                // Unload(false) frees the bundle but keeps the already instantiated object.
                staticAnimation.Unload(false);

            }
            else
            {
                staticAnimation.Unload(false);
                StartCoroutine(FenlelixGameManager.DownLoad(Util.DataPath + "MagicFruitsEnglish/" + _objName + ".assetbundle", HandleFinishDownload1));
            }
        }
    }

    /// <summary>
    /// The old model is destroyed before the error check, so a failed download leaves no model
    /// shown.
    /// </summary>
    public void HandleFinishDownload1(WWW serverVersion)
    {
        if (_staticObj != null)
        {
            Destroy(_staticObj);
        }
        GameObject staticObj = null;
        if (!string.IsNullOrEmpty(serverVersion.error))
        {
            return;
        }
        AssetBundle animation = serverVersion.assetBundle;
        UnityEngine.Object objectPrefab = animation.Load(_objName, typeof(GameObject));
        if (objectPrefab != null)
        {
            staticObj = Instantiate(objectPrefab) as GameObject;//将读取到的对象进行实例化
            setModel(staticObj);

        }
        animation.Unload(false);
    }


    /// <summary>
    /// Relies on OnTargetFound having set _objName and GameManager.currentType, which choose the
    /// state component, name and layout.
    /// </summary>
    public void setModel(GameObject gameObj)
    {
        if (gameObj == null)
        {

            return;
        }
        gameObj.transform.parent = this.transform;

        string _fruitsType = GameManager.currentType;
        // Adds one game-state component per model, chosen by category; any category not listed
        // gets MagicFruitsEnglishGameState.
        if ("Abc".Equals(_fruitsType))
        {
            gameObj.AddComponent<AbcGameState>();
        }
        else if ("Scene".Equals(_fruitsType))
        {
            if (_objName.Equals("Scene_song"))
            {
                gameObj.AddComponent<SceneSongGamestate>();
            }
            else
            {
                gameObj.AddComponent<SceneGameState>();
            }

        }
        else if ("Number".Equals(_fruitsType))
        {
            gameObj.AddComponent<NumberGameState>();
        }
        else
        {
            gameObj.AddComponent<MagicFruitsEnglishGameState>();
        }
        gameObj.name = _objName;
        gameObj.AddComponent<PinchRecognizer>();
        gameObj.AddComponent<TapRecognizer>();
        gameObj.AddComponent<DragRecognizer>();
        gameObj.AddComponent<MagicFruitsEnglishGestureOperation>();
        // isStaticAnimal is still false from OnTargetFound here, so the tracked layout is applied.
        NameUtils.resetTransform(_fruitsType, gameObj, GameManager.isStaticAnimal);
        if (null == _mainUI)
        {
            _mainUI = FindObjectOfType<GameMainUI>();
        }
        _mainUI.objChange(_objName);

        // Kept both here and in GameManager so other code can reach the current model.
        _staticObj = gameObj;
        GameManager._currObject = gameObj;

        //前置摄像头设置
        if (GameManager.IsFrontCamera)
        {
            // Front camera mode applies a further adjustment after the normal reset.
            NameUtils.resetFrontCameraTargetTransform(_fruitsType, gameObj);
        }
        Debug.Log("staticObj" + _staticObj);
        Debug.Log("staticObj" + _staticObj.transform.localScale + "," + _staticObj.transform.localPosition);


    }


    /// <summary>
    /// Sets the layer on obj and, recursively, on every descendant.
    /// </summary>
    private void changeLayer(GameObject obj, int layer)
    {
        obj.layer = layer;
        for (int i = 0; i < obj.transform.childCount; i++)
        {
            GameObject objChild = obj.transform.GetChild(i).gameObject;
            changeLayer(objChild, layer);
        }
    }



    void OnTargetLost(ImageTargetBaseBehaviour target)
    {
        Debug.Log("<Global Handler> Lost: " + target.Name);
        // Saved so the next OnTargetFound can compare names.
        GameManager.LastObjectName = target.Name;
        string _catogoryType = NameUtils.getFruitsType(target.Name);
        // The model is not destroyed on loss; it is switched to the static layout.
        GameManager.isStaticAnimal = true;
        if (_staticObj != null)
        {
            NameUtils.resetTransform(_catogoryType, _staticObj, GameManager.isStaticAnimal);

        }
        // Abc and Number place the augmenter at height 1.35 instead of 1.2; both categories use
        // the same 25 degree tilt.
        if ("Abc".Equals(_catogoryType) || "Number".Equals(_catogoryType))
        {
            _augmenter.transform.localPosition = new Vector3(0, 1.35f, -2f);

            _augmenter.transform.localEulerAngles = new Vector3(25, 0, 0);

        }
        else
        {
            _augmenter.transform.localPosition = new Vector3(0, 1.2f, -2f);
            _augmenter.transform.localEulerAngles = new Vector3(25, 0, 0);
        }


    }
    void OnTargetLoad(ImageTargetBaseBehaviour behaviour, ImageTrackerBaseBehaviour tracker, bool status)
    {
        Debug.Log("<Global Handler> Load target (" + status + "): " + behaviour.name + " -> " + behaviour.Name + System.DateTime.Now.Second);
        // Only the target named "zhusun" starts tracking and sends the UI back.
        if (behaviour.Name.Equals("zhusun"))
        {
            _gameLogic._tracker.StartTrack();
            Debug.Log("this is the last one" + behaviour.Name);
            _uimanager.goBack();

        }
    }

    void OnTargetUnload(ImageTargetBaseBehaviour behaviour, ImageTrackerBaseBehaviour tracker, bool status)
    {
    }

    /// <summary>
    /// Always returns null.
    /// </summary>
    GameObject getObjByName(string objName)
    {
        GameObject objPrefab = null;
        return objPrefab;
    }
}

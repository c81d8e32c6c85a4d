/*
 * Drives cloud-recognised AR targets. Message handlers registered in Start react when a target is
 * found or lost. They either move an already-loaded model between the target and the "LostModels"
 * holder, or download the model's asset bundle from the server. A model name may end in one digit,
 * which selects the entry of its CloudARTransforms lists that gives position, rotation and scale.
 * Downloaded "C_" and "Cn_" clips are pooled in a static list and sent through PlaySound. Update
 * checks about once a second whether the four corner markers of a "fenlelix" model are on screen,
 * and setTex passes a captured view plus those corners to the model's materials.
 */
using UnityEngine;
using System.Collections;
using System.IO;
using System.Collections.Generic;
using EasyAR;


public class CloudARLogic : MonoBehaviour
{
    /// <summary>
    /// Base URL of the asset-bundle folder; OnDownLoading appends the digit-stripped model name and
    /// ".assetbundle".
    /// </summary>
    string serverIP = "http://203.0.113.10:8085/cloudAR/android/";

    /// <summary>
    /// Holder found by name in Start; OnLostModel reparents a lost model here and applies its Lost
    /// placement.
    /// </summary>
    private Transform _LostModelParent;
    /// <summary>
    /// Set by OnLoadModelFinish to the target whose download finished; getFourPos parents the
    /// corner markers under it.
    /// </summary>
    private Transform _FoundModelParent;
    /// <summary>
    /// Set in OnFoundModel; Update and setTex search its children for the coloring component and
    /// renderers.
    /// </summary>
    private GameObject _FoundModel;

    /// <summary>
    /// Model last moved to the holder by OnLostModel; ShowGameObject and HideGameObject toggle it,
    /// and OnFoundModel compares names with it.
    /// </summary>
    private GameObject _LostModel;

    /// <summary>
    /// Set by OnPlayAnimator; Update resets its actId and OnStopPlayAnimator clears its zou flag.
    /// </summary>
    private Animator _animator;
    public static CloudAREasyImageTargetBehaviour _easyImageTarget;
    /// <summary>
    /// World positions of the four corner markers, written by getFourPos and sent to the shader by
    /// setTex.
    /// </summary>
    Vector3 targetAnglePoint1;
    Vector3 targetAnglePoint2;
    Vector3 targetAnglePoint3;
    Vector3 targetAnglePoint4;
    
    /// <summary>
    /// Hidden offscreen camera, created once by Renderprepare.
    /// </summary>
    Camera cam;
    RenderTexture renderTexture;
    Light _directionalLight;

    string persistentDataPath;


    /// <summary>
    /// getFourPos moves the corner markers only while this is true.
    /// </summary>
    public bool _isFound { get; set; }
    GameObject[] _cube;
    /// <summary>
    /// Set on loss and cleared on found; OnDownLoading checks it to discard a download for a target
    /// that is no longer tracked.
    /// </summary>
    bool isLost;

    /// <summary>
    /// Clips last sent with PlaySound; OnPlayAnimator resends them for two particular objects.
    /// </summary>
    AudioClip namesound;
    AudioClip jieshaosound;
    public static AudioClip _animalAudioClip;
    public static Vector3 _LightRotation;
    bool isPaintFinish;
    /// <summary>
    /// Static and shared across instances: every "C_" and "Cn_" clip loaded from a bundle, added
    /// once per clip name. OnFoundModel looks clips up here when a model is not downloaded again.
    /// </summary>
    public static List<AudioClip> _ObjectPoolList = new List<AudioClip>();
    /// <summary>
    /// Handlers are registered once here. The "LostModels" object must exist in the scene, or
    /// reading .transform on the null result throws.
    /// </summary>
    void Start()
    {
        serverIP = "http://203.0.113.10:8085/cloudAR/android/";

        persistentDataPath = Application.persistentDataPath;

        _LostModelParent = GameObject.Find("LostModels").transform;
        //素材加载完毕   设置搜索对象
		Messenger.AddListener<GameObject>(DefineMessageID.FoundModel.ToString(), OnFoundModel);
        Messenger.AddListener<GameObject>(DefineMessageID.LostModel.ToString(), OnLostModel);
        Messenger.AddListener<GameObject>(DefineMessageID.PlayAnimator.ToString(), OnPlayAnimator);
        Messenger.AddListener<GameObject>(DefineMessageID.LoadModelFinish.ToString(), OnLoadModelFinish);

        Messenger.AddListener(DefineMessageID.ShowGameObject.ToString(), ShowGameObject);
        Messenger.AddListener(DefineMessageID.HideGameObject.ToString(), HideGameObject); 
    }
    /// <summary>
    /// LoadModelFinish handler, broadcast at the end of a successful download: marks the target as
    /// found and records it for getFourPos.
    /// </summary>
    void OnLoadModelFinish(GameObject go)
    {
        _isFound = true;
        _FoundModelParent = go.transform;  
    }
    /// <summary>
    /// 模型丢失时处理
    /// </summary>
    /// <param name="go"></param>
    void OnLostModel(GameObject go)
    {
        // Hides the loading panel, and isLost makes a running OnDownLoading discard its bundle.
        UILoadingPanel.OnInstance().OnHide();
        isLost = true;
        _isFound = false;

        string name = go.name;
        // Strips a trailing digit: for a target named "lion2", name becomes "lion" and number 2
        // selects the Lost entries below.
        int number = OnGetNameNumber(ref name);
        
        // Only a child carrying the base name is moved; if the model was never loaded, nothing
        // else happens.
        Transform temp = go.transform.FindChild(name);
        if (temp == null)
        {
            return;
        }
        Log.Debug("OnLostModel:  "+temp.name);
        CloudARTransforms _cloudARTransforms = temp.GetComponent<CloudARTransforms>();
        // Moving the model under the holder detaches it from the target. Number must be a valid
        // index in each Lost list.
        temp.parent = _LostModelParent;
        temp. localPosition = _cloudARTransforms._LostPositionList[number];
		temp.localRotation = Quaternion.Euler(_cloudARTransforms._LostRotationList[number]);
		temp.localScale = _cloudARTransforms._LostScaleList[number];

        _LostModel = temp.gameObject;

        // Each gesture script is added only if missing, so repeated losses of the same model do
        // not stack components.
        if (_LostModel.GetComponent<CloudARGestureOperation>() == null)
        {
            _LostModel.AddComponent<CloudARGestureOperation>(); //模型获取手势操作脚本
        }
        if (_LostModel.GetComponent<TapRecognizer>() == null)
        {
            _LostModel.AddComponent<TapRecognizer>();
        }
        if (_LostModel.GetComponent<DragRecognizer>() == null)
        {
            _LostModel.AddComponent<DragRecognizer>();
        }
        if (_LostModel.GetComponent<PinchRecognizer>() == null)
        {
            _LostModel.AddComponent<PinchRecognizer>();
        }

        // The lost placement is stored in GameManager as the model's default scale and x/y
        // position.
        GameManager.Animal_Screen_defaultScale = temp.transform.localScale.x;
        GameManager.Animal_Screen_default_x = temp.transform.localPosition.x;
        GameManager.Animal_Screen_default_y = temp.transform.localPosition.y;

        // The Light found is moved under this object's parent at a fixed local offset, and turned
        // by the model's light rotation.
        _directionalLight = FindObjectOfType<Light>();
        if (_directionalLight != null)
        {
            _directionalLight.transform.parent = this.transform.parent;
            _directionalLight.transform.localPosition = new Vector3(0, 2, -0.54f);
            _directionalLight.transform.localEulerAngles = _cloudARTransforms._lightRotation;
            _directionalLight.enabled = true;
        }
        temp.gameObject.SetActive(true);
    }

    /// <summary>
    /// Returns true for target names that must not load a cloud model here. For the magicpainting
    /// and QiTianZhen names it also switches scenes; "magiczoo" only returns true, so OnFoundModel
    /// ignores it.
    /// </summary>
    bool OnJudgeCover(string name)
    {
        bool isCloudARToAssetsGame = false;

        if (name.Equals("magicpainting") || name.Equals("magicpainting1"))
        {
            isCloudARToAssetsGame = true;
            GameManager.assetType = AssetType.FENLELIX;
            Constance._bookType = BookType.All;
            GameManager.isCloudAROrBookShelfEnter = false;
            // The AR camera is closed and the engine shut down before the scene change.
            ARBuilder.Instance.CameraDeviceBehaviours[0].Close();
            Engine.OnApplicationQuit();
            // Desktop builds go to the Loading scene. On mobile, a stored value of exactly 1 leads
            // to the game scene, and any other value leads to BarCodeScanner.
            if (!Application.isMobilePlatform)
            {
                Application.LoadLevel(SceneName.Loading);
            }
            else
            {
                if (Util.GetInt(Constance.FenleLix_UnLock) != 1)
                { 
                    Application.LoadLevel(SceneName.BarCodeScanner);
                }
                else
                {
                    Application.LoadLevel(SceneName.Fenlelix);
                }
            }
        }
        else if (name.Equals("magiczoo"))
        {
            isCloudARToAssetsGame = true;
        }
        else if (name.Equals("QiTianZhen") || name.Equals("QiTianZhen1"))
        {
            // Same steps as above, with the QiTianZhen asset type, unlock key and scene.
            isCloudARToAssetsGame = true;
            GameManager.assetType = AssetType.QITIANZHEN;
            Constance._bookType = BookType.All;
            GameManager.isCloudAROrBookShelfEnter = false;
            ARBuilder.Instance.CameraDeviceBehaviours[0].Close();
            Engine.OnApplicationQuit();
            if (!Application.isMobilePlatform)
            {
                Application.LoadLevel(SceneName.Loading);
            }
            else
            {
                if (Util.GetInt(Constance.QiTianZhen_Unlock) != 1)
                {
                    Application.LoadLevel(SceneName.BarCodeScanner);
                }
                else
                {
                    Application.LoadLevel(SceneName.QiTianZhen);
                }
            }
        }

		return isCloudARToAssetsGame;
    }
    /// <summary>
    /// FoundModel handler. Reuses a model parked under the holder or already under the target, or
    /// else downloads it; then places it with the Found lists and starts its sounds.
    /// </summary>
    void OnFoundModel(GameObject go)
    {
        Log.Debug("OnFoundModel:" + go.name);
        // Stops here whenever OnJudgeCover has taken over, including after a scene change.
        if (OnJudgeCover(go.name)) { return; }

        isLost = false;
		isPaintFinish = false;
        // GetComponentInChildren checks the object itself first, so this is the found target
        // object itself.
        _FoundModel = go.GetComponentInChildren<Transform>().gameObject;
        Log.Debug("_FoundModel:" + _FoundModel);
        int number = 0;
        string name = _FoundModel.name;
        number = OnGetNameNumber(ref name);
        CloudARTransforms _cloudARTransforms = null;

        // Only the holder's first child is considered.
        if (_LostModelParent.childCount != 0)
        {
            _cloudARTransforms = _LostModelParent.GetChild(0).GetComponent<CloudARTransforms>();
            GameObject _LostModelTemp = _cloudARTransforms.gameObject;
            string _go_name = go.name;
            int _go_order = OnGetNameNumber(ref _go_name);

            Log.Debug(_LostModelTemp.name + " ====" + _go_name + "====="+_LostModel.name);
            // The parked model matches this target, so it goes straight back onto the target.
            if (_LostModelTemp.name.Equals(_go_name)  && _LostModel.name.Equals(_go_name))
            {
                Log.Debug(" GameObject.Find(go.name).transform :" + GameObject.Find(go.name).transform);
                _LostModelTemp.transform.parent = go.transform;
                _LostModelTemp.SetActive(true);
            }
            else
            {
                // A different model was parked: it is hidden and returned to the object
                // GameObject.Find gives for its name. Then this target's existing child is shown,
                // or a download starts.
                _LostModelTemp.SetActive(false);
                _LostModelTemp.transform.parent = GameObject.Find(_LostModelTemp.name).transform;
                Log.Debug("GameObject.Find(go.name).transform.childCount:" + GameObject.Find(go.name).transform.childCount);
                if (GameObject.Find(go.name).transform.childCount != 0)
                {
                    _LostModelTemp = GameObject.Find(go.name).transform.FindChild(_go_name).gameObject;
                    _LostModelTemp.SetActive(true);
                    _cloudARTransforms = _LostModelTemp.GetComponent<CloudARTransforms>();
                }
                else
                {
                    // Download path: _LostModelTemp becomes null so the placement below is
                    // skipped, and OnDownLoading applies its own placement.
                    StartCoroutine(OnDownLoading(go, name));
                    _LostModelTemp = null;
                }
                Log.Debug("show model");
            }

            //移动（防止每次调整过大，引起闪现的问题）
            if (_LostModelTemp != null)
            {
                // Found lists are indexed by the trailing digit, e.g. 0 for "lion" and 2 for
                // "lion2".
                _LostModelTemp.transform.localPosition = _cloudARTransforms._FoundPositionList[number];
                _LostModelTemp.transform.localRotation = Quaternion.Euler(_cloudARTransforms._FoundRotationList[number]);
                _LostModelTemp.transform.localScale = _cloudARTransforms._FoundScaleList[number];
            }

            _isFound = true;
        }
        else if (go.transform.FindChild(go.name) == null)
        {
            StartCoroutine(OnDownLoading(go, name));
        }
        if(_LostModel!=null)
        {
            // Sounds come from the pool when the target differs from the last lost model, or when
            // the legacy audio component is silent.
            if (!(_FoundModel.name.Equals(_LostModel.name)) || !audio.isPlaying)
            {
                //声音设置
                namesound = null;
                jieshaosound = null;
                if (_ObjectPoolList != null)
                {
                    for (int i = 0; i < _ObjectPoolList.Count; i++)
                    {
                        // Replace removes the prefix wherever it occurs: clip "C_lion" matches
                        // target "lion" as the first clip, and "Cn_lion" as the second. A later
                        // match overwrites an earlier one.
                        if (_ObjectPoolList[i].name.Replace("C_", string.Empty).Equals(go.name))
                        {
                            namesound = _ObjectPoolList[i];
                        }
                        if (_ObjectPoolList[i].name.Replace("Cn_", string.Empty).Equals(go.name))
                        {
                            jieshaosound = _ObjectPoolList[i];
                        }
                    }
                }
                // Broadcast even when nothing matched; CloudARPlaySound plays nothing if the first
                // clip is null.
                Messenger.Broadcast<AudioClip, AudioClip>(DefineMessageID.PlaySound.ToString(), namesound, jieshaosound);
            }
        } 

        if (_directionalLight != null)
        {
            // On found, the light is pointed along 90 degrees about X.
            _directionalLight.transform.localEulerAngles = new Vector3(90, 0, 0);
        }
    }
    /// <summary>
    /// 切换动作
    /// </summary>
    /// <param name="go"></param>
    void OnPlayAnimator(GameObject go)
    {
        // Takes the Animator on the object or its parents and plays "anim" on every Animator below
        // it. It sets zou and actId, which OnStopPlayAnimator and Update later reset.
        Log.Debug(go);
        _animator = go.GetComponent<Animator>();
        if (_animator == null)
        {
            _animator = go.GetComponentInParent<Animator>();
        }
        Log.Debug(_animator);
        Animator[] tempAnimator1 = go.GetComponentsInChildren<Animator>();

        Log.Debug("ani lenght :" + tempAnimator1.Length);
        for (int i = 0; i < tempAnimator1.Length; i++)
        {
            tempAnimator1[i].Play("anim");
        }

        if (_animator != null)
        {
            _animator.SetBool("zou", true);
            _animator.Play("anim");
            _animator.SetInteger("actId", 1);
            // For the yibaiyuan and jinyuanbao animators, a yibaiyuan component must exist in the
            // parents; it is told which one was played.
            if (_animator.name.Equals("yibaiyuan"))
            {
                _animator.GetComponentInParent<yibaiyuan>().OnSwitchGame(_animator.name);
            }
            else if (_animator.name.Equals("jinyuanbao"))
            {
                _animator.GetComponentInParent<yibaiyuan>().OnSwitchGame(_animator.name);
            }
        }
        // zou is cleared three seconds later.
        StartCoroutine(OnStopPlayAnimator());

        //动画触发播放声音，四重奏
        if (go.name.Equals("Scene_good_morning") || go.name.Equals("readboy"))
        {
            // These two objects replay the clips stored by the last found model or download.
            Messenger.Broadcast<AudioClip, AudioClip>(DefineMessageID.PlaySound.ToString(), namesound, jieshaosound);
        }
    }

    IEnumerator OnStopPlayAnimator()
    {
        // After the wait it acts on whichever Animator is current, which a later OnPlayAnimator
        // call may have replaced.
        yield  return new WaitForSeconds(3);
        if (_animator != null)
        {
            _animator.SetBool("zou",false);
        }
    }

    /// <summary>
    /// 获取名称序号
    /// </summary>
    /// <param name="name"></param>
    /// <returns></returns>
    public static int OnGetNameNumber(ref string name)
    {
        // Strips one trailing digit from name and returns it; otherwise it returns 0 and leaves
        // name unchanged. "tiger12" gives "tiger1" and 2; "tiger0" gives "tiger" and 0, the same
        // index as plain "tiger". An empty name makes Substring throw.
        string temp = name;
        temp = temp.Substring(temp.Length-1);
        int number = 0;
        if (int.TryParse(temp,out number))
        {
            name = name.Remove(name.Length-1);
        }
        else
        {            
        }
        return number;
    }
    /// <summary>
    /// True only when the point projects inside the viewport rectangle (x and y from 0 up to but
    /// not including 1) and its depth lies between the near and far clip planes. A point behind the
    /// camera fails the depth test.
    /// </summary>
    private bool IsAPointInACamera(Camera cam, Vector3 wordPos)
    {
        bool isTrue = false;
        Vector3 vv3 = cam.WorldToViewportPoint(wordPos);
        Rect rect = new Rect(0,0,1,1);
        isTrue = rect.Contains(vv3);
        bool isZArea = false;
        if (vv3.z >= cam.nearClipPlane && vv3.z <= cam.farClipPlane)
        {
            isZArea = true;
        }
        return isTrue && isZArea;
    }
    /// <summary>
    /// Refreshes the corner markers, then returns false at the first one outside the main camera's
    /// view.
    /// </summary>
    public bool allShow()
    {
        getFourPos();
        for (int i = 0; i < _cube.Length; i++ )
        {
            if (!IsAPointInACamera(Camera.main, _cube[i].transform.position))
            {
                return false;
            }
        }
        return true;
    }

    /// <summary>
    /// Finds cube1 to cube4 by name on every call, so they must exist in the scene. Only when a
    /// found target is recorded are they reparented under it. They are set as its corners only if
    /// it has an image target with a Target.
    /// </summary>
    public void getFourPos()
    {
        if(_cube==null)
        {
            _cube = new GameObject[4];
        } 
        _cube[0] = GameObject.Find("cube1");
        _cube[1] = GameObject.Find("cube2");
        _cube[2] = GameObject.Find("cube3");
        _cube[3] = GameObject.Find("cube4");
        if (_isFound)
        {
            if(_FoundModelParent!=null)
            {
                for (int i = 0; i < _cube.Length; i++ )
                {
                    _cube[i].transform.parent = _FoundModelParent;
                }
                CloudAREasyImageTargetBehaviour _easyImageTarget2 = _FoundModelParent.GetComponent<CloudAREasyImageTargetBehaviour>();

                if (_easyImageTarget2 != null && _easyImageTarget2.Target != null)
                {
                    // Corners sit at plus or minus half of rates on local X and Z in the Y = 0
                    // plane: cube1 (-x,+z), cube2 (-x,-z), cube3 (+x,+z), cube4 (+x,-z).
                    Vector2 rates = new Vector2(_easyImageTarget2.Target.Size.x / _easyImageTarget2.Target.Size.x, _easyImageTarget2.Target.Size.y / _easyImageTarget2.Target.Size.y);

                    Vector2 pdef = rates * 0.5f;
                    _cube[0].transform.localPosition = new Vector3(-pdef.x, 0, pdef.y);
                    _cube[1].transform.localPosition = new Vector3(-pdef.x, 0, -pdef.y);
                    _cube[2].transform.localPosition = new Vector3(pdef.x, 0, pdef.y);
                    _cube[3].transform.localPosition = new Vector3(pdef.x, 0, -pdef.y);

                    // Stored for setTex; without a Target these keep their previous values.
                    targetAnglePoint1 = _cube[0].transform.position;
                    targetAnglePoint2 = _cube[1].transform.position;
                    targetAnglePoint3 = _cube[2].transform.position;
                    targetAnglePoint4 =  _cube[3].transform.position;

                }
            } 
        }
    }

    /// <summary>
    /// 隐藏物体（游戏重新开始时）
    /// </summary>
    public void HideGameObject()
    {
        // Hides the model last recorded by OnLostModel, wherever it now sits.
        Log.Debug("HideGameObject");
        if (_LostModel != null)
        {
            _LostModel.SetActive(false);
        }
    }


    /// <summary>
    /// 显示物体
    /// </summary>
    public void ShowGameObject()
    {
        // Reactivates the model recorded by OnLostModel, if any.
        Log.Debug("ShowGameObject");
        if (_LostModel != null)
        {
            _LostModel.SetActive(true);
        }
    }


    /// <summary>
    /// Seconds accumulated since the last marker check in Update.
    /// </summary>
    public float updateTime { get; set; }
    public void Update()
    {

        // A non-looping state other than idle that is at least 90% through resets actId to 0.
        if (_animator != null)
        {
            AnimatorStateInfo _info = _animator.GetCurrentAnimatorStateInfo(0);
            if (_info.loop==false && _info.IsName("idle")==false)
            {
                if (_info.normalizedTime >= 0.9f)
                {
                    //播放完毕
                    _animator.SetInteger("actId", 0);
                }
            }
        }
        // updateTime grows by each frame's deltaTime and resets on reaching 1, so the check below
        // runs about once per second.
        if (updateTime >= 1f)
        {
            updateTime = 0;
            // Only "fenlelix" models are checked. When all four corners are in view, the coloring
            // component plays its effect and isPaintFinish is set.
            if (_FoundModel != null && _FoundModel.name.Contains("fenlelix") && allShow())
            {
                Log.Debug("allshow...................");											  
                if (_FoundModel != null && _FoundModel.GetComponentInChildren<CloudARColoring3D>() != null)
                {
                    isPaintFinish = true;
                    _FoundModel.GetComponentInChildren<CloudARColoring3D>().playFoundEffect();
                }
            }
        }
        else
        {
            updateTime += Time.deltaTime;
        }
    }
     /// <summary>
     /// 设置渲染图片
     /// </summary>
    void Renderprepare()
    {
        // Creates the hidden camera once and copies the main camera's settings on every call. It
        // renders a single frame into the texture and is then disabled, so it does not render each
        // frame.
        if (!cam)
        {
            GameObject go = new GameObject("__cam");
            cam = go.AddComponent<Camera>();
            go.transform.parent = this.transform.parent;
            cam.hideFlags = HideFlags.HideAndDontSave;
        }
        cam.CopyFrom(Camera.main);
        cam.depth = 0;
        cam.cullingMask = 31;

        if (!renderTexture)
        {
            // Created once, at the screen size of that moment.
            renderTexture = new RenderTexture(Screen.width, Screen.height, -50);
        }
        cam.targetTexture = renderTexture;
        cam.Render();
        cam.enabled = false;
    }

    /// <summary>
    /// 并在shader中写入相关的 uv坐标并赋予图片纹理
    /// </summary>
    public void setTex()
    {
        // Captures the view and refreshes the corners, then needs _FoundModel to be set. Each
        // renderer whose shared material uses "Sample/TextureSample" gets the texture and the
        // corners as _Uvpoint1 to _Uvpoint4 with w = 1.
        Renderprepare();
        getFourPos();
        Renderer[] meshRenderers = _FoundModel.GetComponentsInChildren<Renderer>();
        if (meshRenderers != null)
        {
            for (int i = 0; i < meshRenderers.Length; i++)
            {
                if (meshRenderers[i].sharedMaterial == null)
                {
                    Debug.Log(meshRenderers[i].name + " 材质为空 ");
                    continue;
                }
                if (meshRenderers[i].sharedMaterial.shader.name == "Sample/TextureSample")
                {
                    // Writing through .material gives each renderer its own material copy, leaving
                    // the shared asset unchanged.
                    meshRenderers[i].material.SetTexture("_MainTex", renderTexture);
                    meshRenderers[i].material.SetVector("_Uvpoint1", new Vector4(targetAnglePoint1.x, targetAnglePoint1.y, targetAnglePoint1.z, 1));
                    meshRenderers[i].material.SetVector("_Uvpoint2", new Vector4(targetAnglePoint2.x, targetAnglePoint2.y, targetAnglePoint2.z, 1));
                    meshRenderers[i].material.SetVector("_Uvpoint3", new Vector4(targetAnglePoint3.x, targetAnglePoint3.y, targetAnglePoint3.z, 1));
                    meshRenderers[i].material.SetVector("_Uvpoint4", new Vector4(targetAnglePoint4.x, targetAnglePoint4.y, targetAnglePoint4.z, 1));
                }
            }
        }   
    }

    /// <summary>
    /// 从服务器下载指定模型
    /// </summary>
    /// <param name="go">The go.</param>
    /// <returns></returns>
    IEnumerator OnDownLoading(GameObject go ,string name)
    {
        // Downloads the bundle named after the target's base name and builds the model under the
        // target. It then pools its clips, caches the bundle file and announces completion.
        Messenger.Broadcast(DefineMessageID.StopSound.ToString());
		UILoadingPanel.OnInstance().OnShow(0);

        // name may still carry a digit: "lion2" requests lion.assetbundle and later uses entry 2
        // of the Found lists.
        int number = OnGetNameNumber(ref name); ;

        WWW downfile = new WWW(serverIP + name + ".assetbundle");
        // isLost is checked before the wait and again after it, so a loss in either stage discards
        // the bundle.
        if (isLost)
        {
            downfile.assetBundle.Unload(false);
            downfile.Dispose();
            downfile = null;
            yield break;
        }
        yield return downfile;
        // On a network error only the loading panel is hidden; nothing is placed.
        if (downfile.isDone && downfile.error == null)
        {
            if (isLost)
            {
                downfile.assetBundle.Unload(false);
                downfile.Dispose();
                downfile = null;
                yield break;
            }
            else
            {

                // Another call may have built this model while the download was pending.
                if (go.transform.FindChild(name) != null)
                {
                    downfile.assetBundle.Unload(false);
                    downfile.Dispose();
                    downfile = null;
                    yield break;
                }
            }
            // The prefab inside the bundle must carry the base name.
            Object obj = downfile.assetBundle.Load(name, typeof(GameObject));
            GameObject temp = Instantiate(obj) as GameObject;
            // The clone suffix is dropped and the digit restored: "lion" with number 2 becomes
            // "lion2".
            if (number != 0)
            {
                temp.name = temp.name.Replace("(Clone)", string.Empty) + number;
            }
            else
            {
                temp.name = temp.name.Replace("(Clone)", string.Empty);
            }
            temp.transform.parent = go.transform;
            // The prefab needs a CloudARTransforms whose lists have an entry at number.
            Vector3 vecPosition = temp.GetComponent<CloudARTransforms>()._FoundPositionList[number];
            Vector3 vecRotation = temp.GetComponent<CloudARTransforms>()._FoundRotationList[number];
            Vector3 vecScale = temp.GetComponent<CloudARTransforms>()._FoundScaleList[number];
            _LightRotation = temp.GetComponent<CloudARTransforms>()._lightRotation;
            temp.transform.localPosition=vecPosition;
            temp.transform.localRotation = Quaternion.Euler(vecRotation);
            temp.transform.localScale = vecScale;

            // Clips "C_" + name and "Cn_" + name go to PlaySound; a clip named exactly name is
            // kept in _animalAudioClip.
            AudioClip nameSound = downfile.assetBundle.Load("C_" + name, typeof(AudioClip)) as AudioClip;
            AudioClip jieshaoSound = downfile.assetBundle.Load("Cn_" + name, typeof(AudioClip)) as AudioClip;
            _animalAudioClip = downfile.assetBundle.Load(name, typeof(AudioClip)) as AudioClip;
            namesound = nameSound;
            jieshaosound = jieshaoSound;

            //声音文件下载
            bool isAddNameSound = false;
            bool isAddjieShaoSound = false;
            // Clips whose name is already in the shared pool are not added again.
            for (int i = 0; i < _ObjectPoolList.Count; i++)
            {
                if (nameSound != null && _ObjectPoolList[i].name.Equals(nameSound.name))
                {
                    isAddNameSound = true;
                }
                if (jieshaoSound != null && _ObjectPoolList[i].name.Equals(jieshaoSound.name))
                {
                    isAddjieShaoSound = true;
                }
            }
            if (!isAddNameSound && nameSound != null)
            {
                _ObjectPoolList.Add(nameSound);
            }
            if (!isAddjieShaoSound && jieshaoSound != null)
            {
                _ObjectPoolList.Add(jieshaoSound);
            }

            // The raw bundle bytes are saved as name.assetbundle under persistent data.
            File.WriteAllBytes(Path.Combine(persistentDataPath, name + ".assetbundle"), downfile.bytes);
			UILoadingPanel.OnInstance().OnHide();
		    Messenger.Broadcast<AudioClip, AudioClip>(DefineMessageID.PlaySound.ToString(), nameSound, jieshaoSound);
		    // LoadModelFinish makes OnLoadModelFinish mark this target as found.
		    Messenger.Broadcast<GameObject>(DefineMessageID.LoadModelFinish.ToString(), go);

            // Unload(false) releases the bundle but keeps the instantiated model and the clips
            // loaded from it.
            downfile.assetBundle.Unload(false);

            downfile.Dispose();
            downfile = null;
           
			// Target scale is reset to one after the model is attached.
			go.transform.localScale = Vector3.one;
            // fenlelix models get the coloring component, which plays its effect at once, plus
            // their sound script.
            if (name.Contains("fenlelix"))
            {
                temp.AddComponent<CloudARColoring3D>().playFoundEffect();
                temp.AddComponent<fenlelix_playSound>();
            } 
        }
        else
        {
            UILoadingPanel.OnInstance().OnHide();
            downfile.Dispose();
            downfile = null;
        }
    }
    void playSound(WWW downfile)
    {
        // Same clip loading and pooling as OnDownLoading. Here name is this component's object
        // name, as no parameter supplies one, and the broadcast comes before pooling.
        AudioClip nameSound = downfile.assetBundle.Load("C_" + name, typeof(AudioClip)) as AudioClip;
        AudioClip jieshaoSound = downfile.assetBundle.Load("Cn_" + name, typeof(AudioClip)) as AudioClip;
        Messenger.Broadcast<AudioClip, AudioClip>(DefineMessageID.PlaySound.ToString(), nameSound, jieshaoSound);
        bool isAddNameSound = false;
        bool isAddjieShaoSound = false;
        for (int i = 0; i < _ObjectPoolList.Count; i++)
        {
            if (nameSound != null && _ObjectPoolList[i].name.Equals(nameSound.name))
            {
                isAddNameSound = true;
            }
            if (jieshaoSound != null && _ObjectPoolList[i].name.Equals(jieshaoSound.name))
            {
                isAddjieShaoSound = true;
            }
        }
        if (!isAddNameSound && nameSound!=null)
        {
            _ObjectPoolList.Add(nameSound);
        }
        if (!isAddjieShaoSound && jieshaoSound != null)
        {
            _ObjectPoolList.Add(jieshaoSound);
        }
    }
}

/*
 * Drives one tracked picture in the AR book: when it is found, it loads that picture's 3D model
 * and a background scene, and it keeps the model on screen after tracking is lost. Update checks
 * every 1.5 s whether all four corners of the picture are in view. If they are, it starts a load:
 * LoadModel reads a local asset bundle for paid books, while ResMgr delivers the model to Finish
 * for the free book. Both paths destroy the previous target's model through
 * FenlelixGameManager.lastTarget, configure the new model by type and name, and then call
 * setBgScenes. setBgScenes either reuses or downloads a background and moves the model under it.
 * OnTargetLost moves the model into the "Models" container and resets the load state so the next
 * sighting starts over.
 */
using System.Collections.Generic;
using UnityEngine;
using EasyAR;

/// <summary>
/// 识别tutule书对应的图片、根据名字加载对应的3D模型（原创book01）
/// </summary>
public class fenlelix_imageTarget : ImageTargetBehaviour, IResLoadListener
{
    /// <summary>
    /// 加载的动画场景
    /// </summary>
    public GameObject _modelGo;

    /// <summary>
    /// gamemanager
    /// </summary>
	private FenlelixGameLogic _gameLogic;

    /// <summary>
    /// 涂色脚本
    /// </summary>
	public EasyARSample.fenlelix_Coloring3DBehaviour _coloring;
    /// <summary>
    /// 动动物的动画控制器
    /// </summary>
    private Animator _animator;
    /// <summary>
    /// 飞机道具的动画控制器
    /// </summary>
    private Animator _daojuAnimator;

    /// <summary>
    /// These animators belong to the "yun_01" and "yun_02" children and are looked up only for the
    /// target named "feiji". Update sets their actId back to 0 near the end of any non-idle state.
    /// </summary>
    private Animator _feijiYum01;

    private Animator _feijiYum02;

    /// <summary>
    /// 图片
    /// </summary>
	private ImageTargetBaseBehaviour _target;

    /// <summary>
    /// 帧数
    /// </summary>
    private float updateTime = 0f;

    /// <summary>
    /// 4个角点
    /// </summary>
	private GameObject[] _cube;
    /// <summary>
    /// 是否识别到
    /// </summary>
    private bool _isFound;

    /// <summary>
    /// 模型加载的状态
    /// </summary>
    private LoadStatus _loadStatus;

    /// <summary>
    /// 是否显示提示过
    /// </summary>
	private bool _hasShowTips;

    /// <summary>
    /// 3d模型容器
    /// </summary>
	private GameObject _models;


    /// <summary>
    /// 模型开始坐标
    /// </summary>
	private Vector3 _startPos;
    /// <summary>
    /// 模型开始旋转角度
    /// </summary>
    private Vector3 _startRotate;

    /// <summary>
    /// ar相机
    /// </summary>
    private AugmenterBehaviour augmenter;

    /// <summary>
    /// 模型加载的父节点（动物的地面）
    /// </summary>
    private GameObject _shadowPlane;

    /// <summary>
    /// 直线光
    /// </summary>
    private Light _directionalLight;

    private bool _reLoadModel;

    /// <summary>
    /// 背景场景
    /// </summary>
    public GameObject _bgScene;

    /// <summary>
    /// 背景切成块的物体
    /// </summary>
    private GameObject _bgGround;

    /// <summary>
    /// 点击手势
    /// </summary>
    private TapRecognizer _TapRecongnizer;

    /// <summary>
    /// 碰撞盒
    /// </summary>
    private BoxCollider _collider;

    /// <summary>
    /// 遮罩
    /// </summary>
    private GameObject _modelMask;

    /// <summary>
    /// Holds the instance made by LoadModel's download callback. OnLoadGameObject copies it into
    /// _modelGo, and getObjByName returns it once isload is true.
    /// </summary>
    private GameObject loadGameObject;

    private List<GameObject> loadGameObjectList=new List<GameObject>();

    /// <summary>
    /// Set to true at the end of OnLoadGameObject and not cleared anywhere in the code shown.
    /// </summary>
    private bool isload;
    /// <summary>
    /// 场景列表
    /// </summary>
    private List<GameObject> loadScenesList = new List<GameObject>();

    /// <summary>
    /// 初始化事件
    /// </summary>
    protected override void Awake()
    {
        // The scene objects looked up here must already exist. For example, OnTargetLost and the
        // load paths call _modelMask directly without a null check.
        base.Awake();
        TargetFound += OnTargetFound;
        TargetLost += OnTargetLost;
        TargetLoad += OnTargetLoad;
        TargetUnload += OnTargetUnload;
        _gameLogic = FindObjectOfType<FenlelixGameLogic>();
        _models = GameObject.Find("Models");
        augmenter = FindObjectOfType<AugmenterBehaviour>();
        // FindObjectOfType returns whichever Light it finds first. That light is reparented onto
        // the current target or model so it moves with it.
        _directionalLight = FindObjectOfType<Light>();
        _modelMask = GameObject.Find("modelmask");
    }
    //动物发出声音或动画
    void OnEnable()
    {
        // These listeners let other scripts pause ("StopAnimation") and resume ("playSound") this
        // target's animator.
        Messenger.AddListener("StopAnimation", stopAnimation);
        Messenger.AddListener("playSound", playAniamtion);
    }

    void Disable()
    {
        Messenger.RemoveListener("StopAnimation", stopAnimation);
        Messenger.RemoveListener("playSound", playAniamtion);
    }

    private void stopAnimation()
    {
        Debug.Log("call imageTargetBehaviour stopAnimation");
        // Setting speed to 0 freezes the animator. actId becomes 0 unless the target is null or
        // named "lajiao", in which case it becomes 1.
        if (_animator == null)
        {
            return;
        }
        _animator.speed = 0;
        Debug.Log("stop aniation");
        if (_target != null && !_target.Name.Equals("lajiao"))
        {
            _animator.SetInteger("actId", 0);
        }
        else
        {
            _animator.SetInteger("actId", 1);
        }
    }

    private void playAniamtion()
    {
        if (_animator != null)
        {
            _animator.speed = 1;
        }
    }

    /// <summary>
    /// 识别成功
    /// </summary>
    /// <param name="behaviour"></param>
    void OnTargetFound(ImageTargetBaseBehaviour behaviour)
    {
        // Found events are ignored until resources have finished loading and while any UI is
        // shown. In that case _isFound stays false and Update never starts a load.
        if (FenlelixGameManager.loadResouresFinish) {
            if (GameManager._isAnyUIshow)
            {
                return;
            }
        	Debug.Log("found..." + behaviour.Name);	
            _isFound = true;
            _target = behaviour;
            // Publishing this target through the logic and the static manager lets other scripts
            // reach the image that is currently tracked.
            _gameLogic._lastTarget = this;
            FenlelixGameManager.isLostTarget = false;
            FenlelixGameManager.imageTarget = behaviour;
        }
	}

    /// <summary>
    /// 递归修改layer
    /// </summary>
    /// <param name="obj"></param>
    /// <param name="layer"></param>
	private void changeLayer(GameObject obj, int layer, string tag)
	{
		// Depth-first recursion that sets the layer and tag on obj and every descendant. Models
		// use layer 31 and backgrounds layer 30, both tagged "body".
		obj.layer = layer;
		obj.tag = tag;
		for (int i = 0; i < obj.transform.childCount; i++)
		{
			GameObject go = obj.transform.GetChild(i).gameObject;
			changeLayer(go, layer, tag);
		}
	}

    /// <summary>
    /// 识别失败
    /// </summary>
    /// <param name="behaviour"></param>
    void OnTargetLost(ImageTargetBaseBehaviour behaviour)
    {
        Debug.Log("lost");	
        _modelMask.SetActive(false);
		if (_modelGo != null)
		{
            // The model leaves the target and goes under the "Models" container so it stays
            // visible without tracking. The light moves with it, and drag and pinch recognizers
            // are added so the user can move and scale it.
            if (_models != null)
            {
                _modelGo.transform.parent = _models.transform;
                _directionalLight.transform.parent = _modelGo.transform;
             
                _modelGo.AddComponent<DragRecognizer>();
			    _modelGo.AddComponent<PinchRecognizer>();
				if (_bgScene != null && _modelGo != null)
				{
                    string typeScene = FenlelixNameUtils.getAnimalType(_modelGo.name);
                    // A fruit background moves with the model. For other types, the loaded scene
                    // with the same name as _bgScene is hidden instead.
                    if (typeScene == "fruit")
                    {
                        _bgScene.transform.parent = _modelGo.transform;
                    }
                    else
                    {
                        for (int i = 0; i < loadScenesList.Count;i++ )
                        {
                            if (loadScenesList[i].name == _bgScene.name)
                            {
                                loadScenesList[i].SetActive(false);
                            }
                        }
                    }

					FenlelixGameManager.isLostBg = true;
				}
                // With the front camera the model gets a fixed transform; otherwise setLostPos
                // positions it by name.
                if (GameManager.IsFrontCamera)
                {
                    FenlelixGameManager.setFrontCameraStaticTransform(_modelGo, _modelGo.name);
                }
                else
                {
                    FenlelixGameManager.setLostPos(_modelGo.name, _modelGo.transform);
                }
			}
			GameManager._currObject = _modelGo;
		}
        // The shadow hidden during loading is shown again once the model is detached from the
        // target.
        if (_shadowPlane != null)
        {
            _shadowPlane.SetActive(true);
        }
        if(_animator!=null && _target!=null)
        {
            string typeModel = FenlelixNameUtils.getAnimalType(_target.Name);
            // Vehicle animations go back to actId 0, and "stopSound" is broadcast.
            if(typeModel=="vehicle")
            {
                _animator.SetInteger("actId", 0);
                Messenger.Broadcast("stopSound");
            }
        }

        //飞机fjb
        Messenger.Broadcast<bool>("NOTALLSHOW", false);
        Messenger.Broadcast<bool>("SHOWBORDER", false);
        // These resets let the next OnTargetFound start a fresh 1.5 s check cycle, with no tips
        // shown and no load in progress.
        _target = null;
		_hasShowTips = false;
		_loadStatus = LoadStatus.NOT;
		_isFound = false;
    }

    /// <summary>
    /// 识别到一张已设置且开启识别对象
    /// </summary>
    /// <param name="behaviour"></param>
    /// <param name="tracker"></param>
    /// <param name="status"></param>
    void OnTargetLoad(ImageTargetBaseBehaviour behaviour, ImageTrackerBaseBehaviour tracker, bool status)
    {
    }

    /// <summary>
    /// 模型卸载
    /// </summary>
    /// <param name="behaviour"></param>
    /// <param name="tracker"></param>
    /// <param name="status"></param>
    void OnTargetUnload(ImageTargetBaseBehaviour behaviour, ImageTrackerBaseBehaviour tracker, bool status)
    {
    }

    /// <summary>
    /// 每帧执行
    /// </summary>
    protected override void Update()
    {
        base.Update();
		// Only OnLoadGameObject stores the TapRecognizer, so on the ResMgr path this block is
		// skipped. While photos are being taken, taps on the model are disabled.
		if (_TapRecongnizer != null)
		{
            if (FenlelixGameManager.isTakePhotos)
            {
                _TapRecongnizer.enabled = false;
            }
            else
            {
                _TapRecongnizer.enabled = true;
            }
		}
		if (_animator != null)
		{
			var animator = _animator.GetCurrentAnimatorStateInfo(0);
            // A one-shot state is returned to idle by setting actId to 0 once it reaches 90%. For
            // example, a 2 s clip is reset at 1.8 s. Looping states and idle are left alone.
            if (!animator.loop && !animator.IsName("idle") && animator.normalizedTime >= 0.9d)
            {
                _animator.SetInteger("actId", 0);
            }
		}
        if (_daojuAnimator != null)
        {
            var animator1 = _daojuAnimator.GetCurrentAnimatorStateInfo(0);
            // This check has no loop test. normalizedTime keeps growing across loops, so any
            // non-idle prop state is ended at 0.9: play is cleared and the prop object is hidden.
            if (!animator1.IsName("idle") && animator1.normalizedTime >= 0.9d)
            {
                _daojuAnimator.SetBool("play",false);
                _daojuAnimator.gameObject.SetActive(false);
            }
        }
        if (_feijiYum01 != null)
        {
            var animator = _feijiYum01.GetCurrentAnimatorStateInfo(0);
            if (!animator.IsName("idle") && animator.normalizedTime >= 0.9d)
            {
                _feijiYum01.SetInteger("actId",0);
            }
        }
        if (_feijiYum02 != null)
        {
            var animator = _feijiYum02.GetCurrentAnimatorStateInfo(0);
            if (!animator.IsName("idle") && animator.normalizedTime >= 0.9d)
            {
                _feijiYum02.SetInteger("actId", 0);
            }
        }
        // While the target is found, deltaTime builds up, and each time it reaches 1.5 s the
        // corners are checked once and the timer restarts. At 60 fps that is about every 90
        // frames.
        if (_isFound)
        {
            if (updateTime >= 1.5f)
            {
                updateTime = 0f;
                if (allShow() && _target != null)
                {
                    // Loads start only from NOT. LOADING and LOADFINISH block further loads until
                    // OnTargetLost sets the status back to NOT.
                    if (_loadStatus == LoadStatus.NOT)
                    {
                        //飞机fjb
                        Messenger.Broadcast<bool>("NOTALLSHOW", false);
                        Messenger.Broadcast<bool>("SHOWBORDER", false);
                        // Non-free books load "MagicFenleLix/fenlelix_<name>.assetbundle" through
                        // LoadModel. The free book asks ResMgr for "fenlelix_<name>_01", for
                        // example "fenlelix_xiniu_01", and gets the result in Finish or Failure.
                        if (Constance._bookType != BookType.Free)
                        {
                            LoadModel();
                        }
                        else
                        {
                            ResMgr.Instance.Load("fenlelix_" + _target.Name + "_01", this, null, false, true);
                            _loadStatus = LoadStatus.LOADING;
                        }
                        Debug.Log("load model fenlelix_" + _target.Name);
                        // Setting this flag here also stops the tips from appearing later while
                        // the same target is being tracked.
                        _hasShowTips = true;   
                    }
                }
                else
                {
                    // If the corners are not all in view, the tips and border are shown once for
                    // each found cycle.
                    if (!_hasShowTips)
                    {
                       //飞机fjb
                        Messenger.Broadcast<bool>("NOTALLSHOW", true);
                        Messenger.Broadcast<bool>("SHOWBORDER", true);
                        _hasShowTips = true;
                    }
                }
            }
            else
            {
                updateTime += Time.deltaTime;
            }
        }
    }

    /// <summary>
    ///  加载3d模型
    /// </summary>
    public void LoadModel()
    {
        // Loads only while the target is still found. The mask sits 1.1 units below the picture,
        // and the light is attached to this target.
        if (_target != null && _isFound)
        {
            _loadStatus = LoadStatus.LOADING;
            _modelMask.SetActive(true);
            _modelMask.transform.parent = this.transform;
            _modelMask.transform.localPosition = new Vector3(0f, -1.1f, 0f);
            _modelMask.transform.localEulerAngles = Vector3.zero;
            _directionalLight.transform.parent = this.transform;
            //卸载上个模型的图片资源
            fenlelix_imageTarget lastTarget = FenlelixGameManager.lastTarget;
            // Only one loaded model exists at a time: the previous target's coloring listener is
            // removed and its model destroyed before this target becomes lastTarget.
            // UnloadUnusedAssets then frees the textures that model no longer uses.
            if (lastTarget != null && lastTarget._modelGo != null)
            {
                if (lastTarget._coloring != null)
                {
                    lastTarget._coloring.removeListener(); 
                }
                if (lastTarget._modelGo != null)
                {
                    Destroy(lastTarget._modelGo);
                    lastTarget._modelGo = null;
                    Resources.UnloadUnusedAssets();
                }
            }
            FenlelixGameManager.lastTarget = this;
            string typeModel = FenlelixNameUtils.getAnimalType(_target.Name);
            string fileName = "fenlelix_" + _target.Name;

            // The bundle's asset has the same name as the file, for example fenlelix_xiniu. If the
            // download has an error, nothing happens and _loadStatus stays LOADING until the
            // target is lost. Unload(false) releases the bundle but keeps the instance.
            StartCoroutine(FenlelixGameManager.DownLoad(Util.DataPath + "MagicFenleLix/" + fileName + ".assetbundle", serverVersion =>
            {
                if (string.IsNullOrEmpty(serverVersion.error))
                {
                    AssetBundle _assetBundle = serverVersion.assetBundle;
                    Object _object = _assetBundle.Load(fileName, typeof(GameObject));
                    if (_object != null)
                    {
                        loadGameObject = Instantiate(_object) as GameObject;
                        OnLoadGameObject(typeModel);
                    }
                    _assetBundle.Unload(false);
                }
            }));
        }
    }

    /// <summary>
    /// Sets up a model loaded from a bundle. It is placed 1 unit below the picture. Animals, marine
    /// animals, vehicles and fruit are scaled to 0.3, and everything else to 0.5. A "shadow" child
    /// is required except for "feiji".
    /// </summary>
    private void OnLoadGameObject(string typeModel)
    {
        if (loadGameObject != null)
        {
            _modelGo = loadGameObject;
            _modelGo.transform.parent = this.transform;
            _modelGo.name = _target.Name;
            _modelGo.transform.localPosition = Vector3.up * -1f;
            _modelGo.transform.localRotation = Quaternion.Euler(new Vector3(0f, -90f, -45f));
            _modelGo.transform.localEulerAngles = new Vector3(0f, -90f, 0f);
            if (typeModel == "animal" || typeModel == "marineanimals" || typeModel=="vehicle")
            {
                _modelGo.transform.localScale = Vector3.one * 0.3f;
                if (!_target.Name.Equals("feiji"))
                {
                    _shadowPlane = _modelGo.transform.Find("shadow").gameObject;          
                    _shadowPlane.SetActive(false);
                }
            }
            else if (typeModel == "fruit")
            {
                _modelGo.transform.localScale = Vector3.one * 0.3f;
            }
            else
            {
                _modelGo.transform.localScale = Vector3.one * 0.5f;
            }
            // The TapRecognizer is stored so Update can turn it off while photos are taken.
            // "CURRMODEL" hands the new model to its listeners.
            _modelGo.AddComponent<fenlelixGestureOperation>();
            _TapRecongnizer=_modelGo.AddComponent<TapRecognizer>();
            _collider = _modelGo.GetComponent<BoxCollider>();
            Messenger.Broadcast<GameObject>("CURRMODEL", _modelGo);
            //xiniu 飞机道具
            if (_target.Name.Equals("xiniu") || _target.Name.Equals("haitun")||_target.Name.Equals("dabaisha"))
            {
                _daojuAnimator = _modelGo.transform.FindChild("daoju").GetComponent<Animator>();
            }
            if (_target.Name.Equals("huoche"))
            {
                _modelGo.AddComponent<fenlelix_huoche>();
            }
            // If the root has no Animator, the first one among the children is used, and
            // fenlelix_playSound goes on the child named after the target, so such prefabs need that
            // child.
            _animator = _modelGo.GetComponent<Animator>();
            if (_animator == null)
            {
                _animator = _modelGo.GetComponentInChildren<Animator>();
                _modelGo.transform.FindChild(_target.Name).gameObject.AddComponent<fenlelix_playSound>();
            }
            else
            {
                _modelGo.AddComponent<fenlelix_playSound>();
            }



            if (typeModel == "vehicle")
            {
                // These vehicles start in actId 1. "feiji" must have "yun_01" and "yun_02"
                // children with Animators.
                if (_target.Name == "jiaobanji" || _target.Name == "huoche" || _target.Name == "jipuche" || _target.Name == "xiaofangche")
                {
                    _animator.SetInteger("actId", 1);
                }
                if (_target.Name == "feiji")
                {
                    _feijiYum01 = _modelGo.transform.FindChild("yun_01").GetComponent<Animator>();
                    _feijiYum02 = _modelGo.transform.FindChild("yun_02").GetComponent<Animator>();
                }
            }
            changeLayer(_modelGo, 31, "body");
            _coloring = _modelGo.gameObject.AddComponent<EasyARSample.fenlelix_Coloring3DBehaviour>();
            _coloring.playFoundEffect();
            FenlelixGameManager.s_AnimalCategroy = typeModel;
            FenlelixGameManager.isStaticAnimal = true;
            // The start pose is recorded before setBgScenes can move the model under the
            // background. _loadStatus stays LOADING until OnLoadSecens sets LOADFINISH.
            _startPos = _modelGo.transform.position;
            _startRotate = _modelGo.transform.eulerAngles;
            //播放音效
            playSound(_target.Name);
            setBgScenes();
            isload = true;
        }
    }
    /// <summary>
    /// 资源加载成功
    /// </summary>
    /// <param name="asset"></param>
	public void Finish(System.Object asset)
	{
		//动物集合遮罩圆筒
		if (asset != null && _target != null && _isFound)
		{
            // ResMgr callback for the free book. It does nothing if the target was lost during
            // loading. Unlike LoadModel, it also removes and destroys the previous target's
            // background, and it moves the light only when a previous model exists.
            _modelMask.SetActive(true);
            _modelMask.transform.parent = this.transform;
            _modelMask.transform.localPosition = new Vector3(0f, -1.1f, 0f);
            _modelMask.transform.localEulerAngles = Vector3.zero;
            //卸载上个模型的图片资源
            fenlelix_imageTarget lastTarget = FenlelixGameManager.lastTarget;
            if (lastTarget != null && lastTarget._modelGo != null)
            {
                if (lastTarget._coloring != null)
                {
                    lastTarget._coloring.removeListener();
                }
                _directionalLight.transform.parent = this.transform;
                Destroy(lastTarget._modelGo);
                if (lastTarget._bgScene != null)
                {
                    lastTarget.loadScenesList.Remove(lastTarget._bgScene);
                    Destroy(lastTarget._bgScene);
                }
            }
            FenlelixGameManager.lastTarget = this;

            Debug.Log("resLoadFinish");

            string typeModel = FenlelixNameUtils.getAnimalType(_target.Name);
			GameObject _obj = asset as GameObject;
			// The model is placed at the picture's origin, not 1 unit below as in
			// OnLoadGameObject. A "shadow" child is required for every animal, marine and vehicle
			// model here, "feiji" included.
			_modelGo = Instantiate(_obj) as GameObject;
			_modelGo.transform.parent = this.transform;
			_modelGo.name = _target.Name;
			_modelGo.transform.localPosition = Vector3.zero;
			_modelGo.transform.localRotation = Quaternion.Euler(new Vector3(0f, -90f, -45f));
			_modelGo.transform.localEulerAngles = new Vector3(0f, -90f, 0f);
			if (typeModel == "animal" || typeModel == "marineanimals" || typeModel=="vehicle")
			{
				_modelGo.transform.localScale = Vector3.one * 0.3f;
				_shadowPlane = _modelGo.transform.Find("shadow").gameObject;
				_shadowPlane.SetActive(false);
			}
			else if(typeModel == "fruit")
			{
				_modelGo.transform.localScale = Vector3.one * 0.3f;
			}
            else
			{
				_modelGo.transform.localScale = Vector3.one * 0.5f;
			}
            //vehicle不保存位置
			FenlelixGameManager.setTransform(_modelGo,_target.Name);
			_modelGo.AddComponent<fenlelixGestureOperation>();
            // This TapRecognizer is not stored, so the photo-time toggle in Update does not reach
            // it.
            _modelGo.AddComponent<TapRecognizer>();
			Messenger.Broadcast<GameObject>("CURRMODEL", _modelGo);
            //xiniu 飞机道具
            if (_target.Name.Equals("xiniu") || _target.Name.Equals("haitun") || _target.Name.Equals("dabaisha"))
            {
                _daojuAnimator = _modelGo.transform.FindChild("daoju").GetComponent<Animator>();
            }
            _animator = _modelGo.GetComponent<Animator>();
			if (_animator == null)
			{
				_animator = _modelGo.GetComponentInChildren<Animator>();
				_modelGo.transform.FindChild(_target.Name).gameObject.AddComponent<fenlelix_playSound>();
			}
			else
			{
				_modelGo.AddComponent<fenlelix_playSound>();
			}
			if (typeModel == "vehicle")
			{
                if (_target.Name == "jiaobanji" || _target.Name == "huoche" || _target.Name == "jipuche" || _target.Name == "xiaofangche")
                {
                    _animator.SetInteger("actId", 1);
                }
                if (_target.Name == "feiji")
                {
                    _feijiYum01 = _modelGo.transform.FindChild("yun_01").GetComponent<Animator>();
                    _feijiYum02 = _modelGo.transform.FindChild("yun_02").GetComponent<Animator>();
                }
			}
			changeLayer(_modelGo, 31,"body");
			_coloring = _modelGo.gameObject.AddComponent<EasyARSample.fenlelix_Coloring3DBehaviour>();
			_coloring.playFoundEffect();
			//播放音效
			playSound(_target.Name);

			FenlelixGameManager.s_AnimalCategroy = typeModel;
			FenlelixGameManager.isStaticAnimal = true;
			// LOADFINISH is set before setBgScenes, so the load gate in Update is closed even
			// while the background is still downloading.
			_loadStatus = LoadStatus.LOADFINISH;
            _startPos = _modelGo.transform.position;
            _startRotate = _modelGo.transform.eulerAngles;
            setBgScenes();
		}
	}

	/// <summary>
	/// 资源加载失败
	/// </summary>
	public  void Failure()
	{
		// Only logs. _loadStatus stays LOADING, so there is no retry until the target is lost and
		// found again.
		Debug.Log("资源失败");
	}

	/// <summary>
	/// 获取图片的四个角点
	/// </summary>
	public void getFourPos()
	{
		// The corner markers are shared scene objects named cube1 to cube4. Each call finds them
		// again and moves them under this target, so they must exist and be active.
		if (_cube == null)
		{
			_cube = new GameObject[4];
		}
		_cube[0] = GameObject.Find("cube1");
		_cube[1] = GameObject.Find("cube2");
		_cube[2] = GameObject.Find("cube3");
		_cube[3] = GameObject.Find("cube4");
		for (int i = 0; i < _cube.Length; i++)
		{
			_cube[i].transform.parent = this.transform;
		}
		if (Target != null)
		{
			// The corners are placed in the picture's x/z plane. For a Size of (2, 1), halfSize is
			// (1, 0.5), which puts cube1 at (-1, 0, 0.5), cube2 at (-1, 0, -0.5), cube3 at (1, 0,
			// 0.5) and cube4 at (1, 0, -0.5).
			Vector2 halfSize = Target.Size * 0.5f;
			_cube[0].transform.localPosition = new Vector3(-halfSize.x, 0f, halfSize.y);
			_cube[1].transform.localPosition = new Vector3(-halfSize.x, 0f, -halfSize.y);
			_cube[2].transform.localPosition = new Vector3(halfSize.x, 0f, halfSize.y);
			_cube[3].transform.localPosition = new Vector3(halfSize.x, 0f, -halfSize.y);
		}
	}

	/// <summary>
	/// 判断一个点是否在视野内
	/// </summary>
	/// <param name="cam"></param>
	/// <param name="wordPos"></param>
	/// <returns></returns>
	private bool IsAPointInACamera(Camera cam, Vector3 wordPos)
	{
		bool r = false;
		// Viewport x and y must lie in 0..1, which Rect.Contains checks using x and y only. z is
		// the distance along the camera's view, so a point behind the camera fails the near-plane
		// test.
		Vector3 viewPos = cam.WorldToViewportPoint(wordPos);
		Rect viewRect = new Rect(0, 0, 1, 1);
		r = viewRect.Contains(viewPos);

		bool r2 = false;
		if (viewPos.z >= cam.nearClipPlane && viewPos.z <= cam.farClipPlane)
		{
			r2 = true;
		}
		return (r && r2);
	}

	/// <summary>
	/// 判断4个角点是否都识别到
	/// </summary>
	/// <returns></returns>
	public bool allShow()
	{
		// Returns false at the first corner outside Camera.main's view, so the model loads only
		// when the whole picture is framed.
		getFourPos();
		for (int i = 0; i < _cube.Length; i++)
		{
			if (!IsAPointInACamera(Camera.main, _cube[i].transform.position))
			{
				return false;
			}
		}
		return true;
	}

	/// <summary>
	/// 播放识别语音
	/// </summary>
	/// <param name="name"></param>
	private void playSound(string name)
	{
		// Listeners of "FOUNDTARGET" receive the target's name.
		Messenger.Broadcast<string>("FOUNDTARGET",name);
	}

    /// <summary>
    /// 根据图片的名字返回背景的预设
    /// </summary>
    private void setBgScenes()
    {
        string ScenesName = null;
        string typeScene = FenlelixNameUtils.getAnimalType(_target.Name);
        // Animals and sea animals share one scene per type, e.g. fenlelix_animal_changjing. Others
        // look theirs up by target name, and a result of "empty" means no background.
        if ((typeScene == "animal") || (typeScene == "marineanimals"))
        {
            ScenesName = "fenlelix_" + typeScene+"_changjing";
        }
        else if (typeScene == "vehicle")
        {
            // For vehicles, the looked-up name is used as is, and "empty" is not mapped to null.
            ScenesName = FenlelixNameUtils.getScenesByName(_target.Name);
        }
        else
        {
            ScenesName = FenlelixNameUtils.getScenesByName(_target.Name);
            if (ScenesName == "empty")
            {
                ScenesName = null;
            }
        }

        // If this target already has a background, the entry with the same name in loadScenesList
        // is shown again and reused, other entries are hidden, and no download happens.
        bool isChange = false;
        for (int i = 0; i < loadScenesList.Count; i++)
        {
            if (_bgScene)
            {
                if (loadScenesList[i].name == _bgScene.name) {
                    _bgScene = loadScenesList[i];
                    _bgScene.SetActive(true);
                    isChange = true;
                    OnLoadSecens(typeScene);
                }
                else
                {
                    loadScenesList[i].SetActive(false);
                }
            }
        }

        if (isChange) return;

        StartCoroutine(FenlelixGameManager.DownLoad(Util.DataPath + "MagicFenleLix/" + ScenesName + ".assetbundle", serverVersion =>
        {
            // On success, the new scene is kept in loadScenesList for later reuse. The asset name
            // matches the file name.
            if (string.IsNullOrEmpty(serverVersion.error))
            {
                AssetBundle _assetBundle = serverVersion.assetBundle;
                Object _object = _assetBundle.Load(ScenesName, typeof(GameObject));
                if (_object != null)
                {
                    _bgScene = Instantiate(_object) as GameObject;
                    loadScenesList.Add(_bgScene);
                }
                _assetBundle.Unload(false);
            }
            else
            {
                {
                    // With no background, the model keeps its own placement. For the front camera
                    // it is turned 180° and mirrored, so a position of (0.2, 0, 0.5) becomes
                    // (-0.2, 0, -0.5).
                    FenlelixGameManager.setTransform(_modelGo, _target.Name);
                    if (GameManager.IsFrontCamera)
                    {
                        _modelGo.transform.localEulerAngles = _modelGo.transform.localEulerAngles + new Vector3(0f, 180f, 0f);
                        _modelGo.transform.position = new Vector3(-_modelGo.transform.position.x, _modelGo.transform.position.y, -_modelGo.transform.position.z);
                    }
                }
            }
            // This runs in both cases. With no _bgScene it only sets LOADFINISH.
            OnLoadSecens(typeScene);
        }));
    }

    private void OnLoadSecens(string typeScene)
    {
        if (_bgScene != null)
        {
            _bgScene.transform.parent = this.transform;
            Debug.Log("_target----------->" + _target);
            // setBgSceneTransform returns the resting position for the background, and the model
            // is then parented into the background.
            Vector3 startPos = FenlelixGameManager.setBgSceneTransform(typeScene, _bgScene, _target.Name);
            moveModel(startPos);
            //修改背景层级
            changeLayer(_bgScene, 30, "body");
            FenlelixGameManager.isLostBg = false;
        }
        _loadStatus = LoadStatus.LOADFINISH;
    }

    /// <summary>
    /// 动画模型随背景移动
    /// </summary>
    /// <param name="startPos"></param>
    private void moveModel(Vector3 startPos)
    {
        // The model is placed by setTransform and then parented to the background so the two move
        // together. For the front camera, the background is turned 180° and startPos is mirrored
        // in x and z.
        if (_bgScene != null&&_modelGo!=null)
        {
            FenlelixGameManager.setTransform(_modelGo, _target.Name);
            _modelGo.transform.parent = _bgScene.transform;
            if (GameManager.IsFrontCamera)
            {
                _bgScene.transform.localEulerAngles = _bgScene.transform.localEulerAngles + new Vector3(0f, 180f, 0f);
                startPos = new Vector3(-startPos.x, startPos.y, -startPos.z);
                _bgScene.transform.localPosition = startPos;
            }
            // The background starts 1.1 units below startPos at zero scale, then rises to startPos
            // and grows back to its original scale over 2 s. For a startPos of (0, 0, 0), it
            // starts at (0, -1.1, 0).
            _bgScene.transform.localPosition = new Vector3(startPos.x, startPos.y - 1.1f, startPos.z);
            Vector3 bgsceneScale = _bgScene.transform.localScale;
            TweenPosition.Begin(_bgScene, 2f, startPos);
            _bgScene.transform.localScale = Vector3.zero;
            TweenScale.Begin(_bgScene, 2f, bgsceneScale);
        }
    }

    /// <summary>
    /// 判断模型是否加载过
    /// </summary>
    /// <param name="name"></param>
    /// <returns></returns>
    private GameObject getObjByName(string name)
    {
        Debug.Log(name);
        if (name == null)
        {
            return null;
        }

        // Returns loadGameObject for any non-null name once isload is true.
        if (isload)
        {
            return loadGameObject;
        }
        return null;
    }

    private void showAllMaterial(GameObject go)
    {
        Renderer[] renders = go.GetComponentsInChildren<Renderer>();
        for (int i = 0; i < renders.Length; i++)
        {
            if (renders[i].material != null)
            {
            }
        }
    }
}

/*
 * Runs the AR scene through a singleton found by the name "GameManager". At start it loads the
 * window UI and the explosion effect from asset bundles. CreateModel loads one model per config,
 * either under a shared "StaticObject" root or under the tracked target, then sets the shadow,
 * explosion, light, ambient colour, name label and name audio for that model. ClickAnimPlay sets
 * the Animator bool "anim", which is cleared either by a 5 s coroutine or by Update polling the
 * clip's progress. LostTarget parks the model and blocks clicks briefly. _currentPrefb,
 * _currentConfigure, _isPlaying, bUpdate and anim are shared by these paths, and StopAllCoroutines
 * cancels any timer still pending.
 */
using System;
using UnityEngine;
using System.Collections;

public class LANNOTROGameManager : MonoBehaviour
{
	/// <summary>
	/// Cached singleton. Instance fills it on first read from a scene object named exactly
	/// "GameManager", so that object must exist and carry this component.
	/// </summary>
	private static LANNOTROGameManager _instance;
	private EasyAR.AugmenterBehaviour _augmenter;
	private EasyAR.CameraDeviceBehaviour _cameraDevice;
	private QTZUIManager _uiManager;
	/// <summary>
	/// Static, and set only inside the initPaticle bundle callback. CreateModel calls SetActive on
	/// it through Explosion, so that callback must have run before any model is created.
	/// </summary>
	private static GameObject _explosion;

	public Transform ShadowPanel;
    public Transform DirLight;
	public int TotalNum = 0;            //总数量
    public int CurNum = 0;              //当前数量

	/// <summary>
	/// The single model instance on show. createModel destroys the previous one only when the
	/// replacement arrives, so this field tracks at most one model.
	/// </summary>
	private GameObject _currentPrefb;
	private ModelConfigure _currentConfigure;
	public bool IsPhoto = false;
	private bool _isFrontCamera = false;    //是否前置摄像头
    private GameObject _staticObject;
    public bool IsTargetLost = false;
	/// <summary>
	/// True while a click animation runs or during the 0.8 s after a target loss. ClickAnimPlay
	/// ignores clicks while it is set.
	/// </summary>
	private bool _isPlaying;
	/// <summary>
	/// Prefixes joined to model names to build clip paths for the name voice (NAME_SOUND_PATH) and
	/// the action sounds (AUDIO_SOUND_PATH).
	/// </summary>
	public readonly string NAME_SOUND_PATH = string.Empty;
	public readonly string AUDIO_SOUND_PATH = string.Empty;
	/// <summary>
	/// anim is the Animator on the model's first child, and anim2 is the one on its second child
	/// for "huojian". Both are kept so Update and LostTarget can clear their "anim" flag later.
	/// </summary>
	private Animator anim, anim2;

	/// <summary>
	/// The model's scale as set by reSetModelData. Pinch gestures scale relative to this value and
	/// clamp against it.
	/// </summary>
	private Vector3 _modelStartScale = Vector3.one;		//模型放大缩小参考


	public static LANNOTROGameManager Instance
	{
		get
		{
			if(null == _instance)
			{
				_instance = GameObject.Find("GameManager").GetComponent<LANNOTROGameManager>();
			}
			
			return _instance;
		}
	}
	
	
	/// <summary>
	/// These lookups use FindObjectOfType, which is repeated on every read until an instance
	/// exists. After that the result is cached.
	/// </summary>
	public EasyAR.AugmenterBehaviour Augmenter
	{
		get
		{
			if(null == _augmenter)
			{
				_augmenter = GameObject.FindObjectOfType<EasyAR.AugmenterBehaviour>() as EasyAR.AugmenterBehaviour;
			}
			
			return _augmenter;
		}
	}
	
	public EasyAR.CameraDeviceBehaviour CaDevice
	{
		get {
			if(null == _cameraDevice)
			{
				_cameraDevice = GameObject.FindObjectOfType<EasyAR.CameraDeviceBehaviour>() as EasyAR.CameraDeviceBehaviour;
			}
			
			return _cameraDevice;
		}
	}
	
	public QTZUIManager UIManager
	{
		get {
			if(null == _uiManager)
			{
				_uiManager = GameObject.FindObjectOfType<QTZUIManager>() as QTZUIManager;
			}
			
			return _uiManager;
		}
	}

	public static GameObject Explosion { get { return _explosion; } }

	/// <summary>
	/// 获取当前模型的配置信息
	/// </summary>
	/// <returns>The current configure.</returns>
	public ModelConfigure GetCurrentConfigure ()
	{
		return _currentConfigure;
	}

	/// <summary>
	/// 是否前置摄像头
	/// </summary>
	/// <value><c>true</c> if this instance is front camera; otherwise, <c>false</c>.</value>
	public bool IsFrontCamera
	{
		get {
			return _isFrontCamera;
		}
	}

	/// <summary>
	/// 场景中静态物体存放的父节点
	/// </summary>
	/// <value>The static object.</value>
	public GameObject StaticObject
	{
		// Built lazily as a new root object. Static models are parented here instead of under the
		// tracked target.
		get {
			if(_staticObject == null)
			{
				_staticObject = new GameObject("StaticObject");
			}
			
			return _staticObject;
		}
	}
	
	
	void Awake()
	{
		//获取【UI Root】物体
		GameObject _winodw = null;
		// The window prefab is added under the object named "UI Root" inside the load callback,
		// and the bundle is unloaded only after the prefab has been added.
		MyAssetBundle.Load("Window", (ab) => {
			_winodw = ab.Load<GameObject>("Window");
			Utils.AddChild(_winodw, GameObject.Find("UI Root"));

			ab.Unload();
		});

		//初始化音乐相关
		LANNOTROMusicManager music = LANNOTROMusicManager.Instance;

		//初始化粒子加载
		initPaticle();

		//初始化模型数据
		ConfigureManager.Instance.InitModelData ();
	}

	/// <summary>
	/// 爆炸粒子特效初始化
	/// </summary>
	private void initPaticle ()
	{
		// The explosion instance is parented to this manager, so it follows this object until
		// CreateModel reparents it.
		MyAssetBundle.Load("Explosion", (ab) =>{
			GameObject obj = ab.Load<GameObject>("Explosion");	
			_explosion = Utils.AddChild (obj, gameObject);

			ab.Unload();
		});
	}

	/// <summary>
	/// 开启手势控制
	/// </summary>
	public void AddGesture ()
	{
		//挂载监听脚本
		gameObject.AddComponent<PinchRecognizer>();
		gameObject.AddComponent<TapRecognizer>();
		gameObject.AddComponent<DragRecognizer>();
		gameObject.AddComponent<LANNOTROGestureOperation>();
	}
	
	
	/// <summary>
	/// 视图转换
	/// </summary>
	/// <param name="isFront">If set to <c>true</c> is front.</param>
	public void ChangeCameraView(bool isFront)
	{
		_isFrontCamera = isFront;
		// Capture is stopped and the device closed before the device type and flip are changed,
		// then the camera is reopened. The front camera picture is mirrored horizontally.
		CaDevice.StopCapture();
		CaDevice.Close();
		
		if(isFront)
		{	
			CaDevice.HorizontalFlip = true;
			CaDevice.CameraDeviceType = EasyAR.CameraDevice.Device.Front;	
		}
		else{
			CaDevice.HorizontalFlip = false;
			CaDevice.CameraDeviceType = EasyAR.CameraDevice.Device.Default;
		}
		
		CaDevice.OpenAndStart();
	}

	/// <summary>
	/// 加载模型
	/// </summary>
	/// <param name="cfg">Config.</param>
	/// <param name="target">Target.</param>
	/// <param name="callback">Callback.</param>
	public void CreateModel (ModelConfigure cfg, GameObject target, Action callback)
	{
		// Stops Update from polling the old animator while the new model loads. StopAllCoroutines
		// then cancels any pending 5 s or 0.8 s timer whose callback would touch the old model.
		bUpdate = false;
		// Moves the shadow panel off the current model before createModel destroys it, so the
		// panel is not destroyed along with it.
		ShadowPanel.parent = transform;   //将顶层阴影面片父节点设为本身
		UIManager.MaskTip();        //提示'目标已丢失'
		_currentConfigure = cfg;
		StopAllCoroutines ();
		Explosion.SetActive (false);

		createModel(cfg, target, (GameObject go) =>{
			// Static models are anchored to the camera and all others to the image target.
			Augmenter.WorldCenter = cfg.IsStatic?EasyAR.AugmenterBaseBehaviour.CenterMode.CAMERA:EasyAR.AugmenterBaseBehaviour.CenterMode.TARGET;
			//把相关属性重置为默认
			reSetModelData(cfg);

			//处理阴影
			if(cfg.Name.Equals("fanchuan")||cfg.Name.Equals("haixiang")||cfg.Name.Equals("haiou")||cfg.Name.Equals("qingting")||cfg.Name.Equals("shishenrenmianshou"))
			{
				// The models listed above get no shadow. For the rest, the panel moves under the
				// new model with its transform reset, and "yumi" sits 0.15 lower.
				ShadowPanel.gameObject.SetActive(false);
			}
			else{
				ShadowPanel.gameObject.SetActive (true);
				ShadowPanel.parent = go.transform;
				ShadowPanel.localPosition = cfg.Name.Equals("yumi")?new Vector3(0, -0.15f, 0):Vector3.zero;
				ShadowPanel.localRotation = Quaternion.Euler(Vector3.zero);
				ShadowPanel.localScale = Vector3.one;
			}

			//处理特效
			if(cfg.IsStatic == true)
			{
				// For static models the explosion is placed under the augmenter at (0, -0.1, 1),
				// or at z 0.6 for "helanfengche". For other models it sits at the target origin.
				Explosion.transform.parent = Augmenter.transform;
				Explosion.transform.localPosition = new Vector3(0, -0.1f, cfg.Name.Equals("helanfengche")?0.6f:1f);
			}
			else{
				Explosion.transform.parent = target.transform;
				Explosion.transform.localPosition = Vector3.zero;
			}
			Explosion.SetActive(true);
			// Clears any leftover busy flag so the first click on the new model is accepted.
			_isPlaying = false;

			//显示名字
			UIManager.ShowName(cfg.Cname);

			//放模型名字音，游戏状态
			if(!IsPhoto)
			{
				PlayNameVoice();
			}

			// Runs only after the model, shadow, effect, label and voice have all been set up.
			callback(); 
		});
	}

	private void createModel (ModelConfigure cfg, GameObject parent, Action<GameObject> callback)
	{
		// Builds the bundle path from the type folder and name. For example, Type 1 with name
		// "laohu" gives "shanka_animal/laohu". A type outside 1–7 gives an empty folder,
		// "shanka_/laohu".
		MyAssetBundle.Load(
				"shanka_" + getFolderName(cfg) + "/" + cfg.Name,
				(ab) => {
					GameObject obj = ab.Load<GameObject>(cfg.Name);
					// Static models go under StaticObject and all others under the given target.
					GameObject m_obj = Utils.AddChild(obj, cfg.IsStatic?StaticObject:parent);
					Destroy(_currentPrefb);
					_currentPrefb = m_obj;
					// Renamed to cfg.Name because later code picks offsets, timers and clips by
					// comparing _currentPrefb.name.
					m_obj.name = cfg.Name;
					if(m_obj.name.Equals("yinghuochong")){
						// The "light" child of this model starts off. ClickAnimPlay turns it on,
						// and its 5 s timer turns it off again.
						m_obj.transform.GetChild(0).FindChild("light").gameObject.SetActive(false);
					}				

					// The callback runs before ab.Unload, while _currentPrefb already points at
					// the new instance that reSetModelData reads.
					callback(m_obj);	

					ab.Unload();
				}
			);
	}
    /// <summary>
    /// 重新设置模型的一些变量属性值
    /// </summary>
    /// <param name="cfg"></param>
	void reSetModelData (ModelConfigure cfg)
	{
		//重新设置静态/动态的默认设置
		if(cfg.IsStatic == true)
		{
			// Static models get a fixed light angle and take the augmenter position and rotation
			// from the config. "huojian" is tilted 35° about z.
			DirLight.rotation = Quaternion.Euler(new Vector3(60, 30, 150));
			Augmenter.transform.localPosition = cfg.Positon;
			Augmenter.transform.localRotation = Quaternion.Euler(cfg.Rotation);
			_modelStartScale = _currentPrefb.transform.localScale;
            _currentPrefb.transform.localRotation = Quaternion.Euler(_currentConfigure.Name.Equals("huojian") ? new Vector3(0, 0, 35) : Vector3.zero);
        }
		else{
			//静态的方向光对动态的影响
			DirLight.rotation = Quaternion.Euler(new Vector3(60, IsFrontCamera?150:30, 150));
			// Resets the position, then applies per-name x offsets whose sign flips with the
			// camera. For example, "eyu" uses x 0.35 on the rear camera and -0.35 on the front
			// one.
			_currentPrefb.transform.localPosition = Vector3.zero;
			if(_currentPrefb.name.Equals("changjinglu"))
			{
				_currentPrefb.transform.localPosition = new Vector3(_isFrontCamera?0.1f:-0.1f, 0, 0.2f);
			}
			if(cfg.Name.Equals("eyu")){
				_currentPrefb.transform.localPosition = new Vector3(_isFrontCamera?-0.35f:0.35f, 0, 0);
			}
			if(cfg.Name.Equals("shayu"))
			{
				_currentPrefb.transform.localPosition = new Vector3(_isFrontCamera?-0.1f:0.1f, 0, 0);
			}
			if(cfg.Name.Equals("laohu")||cfg.Name.Equals("yang"))
			{
				_currentPrefb.transform.localPosition = new Vector3(_isFrontCamera?0.1f:-0.1f, 0, 0);
			}

			if(cfg.Name.Equals("qizhongjiche")){
				_currentPrefb.transform.localPosition = new Vector3(_isFrontCamera?-0.2f:0.2f, 0, 0);
			}
			if(cfg.Name.Equals("xiaofangche")){
				_currentPrefb.transform.localPosition = new Vector3(_isFrontCamera?-0.03f:0.03f, 0, 0);
			}
			if(cfg.Name.Equals("banma")||cfg.Name.Equals("hema"))
			{
				_currentPrefb.transform.localPosition = new Vector3(_isFrontCamera?0.05f:-0.05f, 0, 0);
			}

			// Mirrors x with the front camera. "qie", "zhizhu" and Type 4 models keep scale one,
			// except "luobo", which stays at (-1,1,1).
			_currentPrefb.transform.localScale = _isFrontCamera?new Vector3(-1, 1, 1):Vector3.one;
			if(_currentConfigure != null)
			{
				if(_currentConfigure.Name.Equals("qie")||_currentConfigure.Name.Equals("zhizhu")|| _currentConfigure.Type == 4 )
				{
					if(!_currentConfigure.Name.Equals("luobo")){
						_currentPrefb.transform.localScale = Vector3.one;
					}
				}
			}

			// With the front camera, the listed names are turned 180° about y. "qie" and "zhizhu"
			// are therefore turned instead of mirrored, while "zhangyu" and "houzi" are both
			// mirrored and turned.
			_currentPrefb.transform.localRotation = Quaternion.Euler(Vector3.zero);
			if(_currentConfigure != null)
			{
				if(_currentConfigure.Name.Equals("qie")||_currentConfigure.Name.Equals("zhangyu")||_currentConfigure.Name.Equals("zhizhu")||_currentConfigure.Name.Equals("houzi"))
				{
					if(IsFrontCamera)
					{
						_currentPrefb.transform.localRotation = Quaternion.Euler(new Vector3(0, 180, 0));
					}
				}
			}
			// Recorded after mirroring, so pinch limits keep the sign. A start scale of (-1,1,1)
			// with DefaultScale 1 clamps at (-2,2,2).
			_modelStartScale = _currentPrefb.transform.localScale;
		}

		//环境光
		if(cfg.Name.Equals("haixiang"))
		{
			// "haixiang" uses full white ambient light, "tuzi" uses 0.8 grey, and all other models
			// use 0.5.
			RenderSettings.ambientLight = new Color(1f, 1f, 1f);
		}
		else if(cfg.Name.Equals("tuzi"))
		{
			RenderSettings.ambientLight = new Color(0.8f, 0.8f, 0.8f);
		}
		else{
			RenderSettings.ambientLight = new Color(0.5f, 0.5f, 0.5f);
		}
	}

	public Vector3 ModelStartScale
	{
		get {return _modelStartScale;}
	}

	/// <summary>
	/// The model name last passed to the music manager, used to skip restarting a name voice that
	/// is still playing.
	/// </summary>
	private string isPlayingMusicName = string.Empty;

	/// <summary>
	/// 模型名字的音频播放
	/// </summary>
	public void PlayNameVoice ()
	{
		if(_currentConfigure == null)
		{
			return;
		}

		//停止模型描述音
		LANNOTROMusicManager.Instance.StopOtherAudio();

		// If the same model's name voice is still playing, it is left running instead of
		// restarted.
		if(LANNOTROMusicManager.Instance.IsNameVoicePlaying() && _currentConfigure.Name.Equals(isPlayingMusicName))
		{
			return;
		}

		if(_currentConfigure.Type == 3)
		{
			MyDebug.Log(NAME_SOUND_PATH + _currentConfigure.Name);
			LANNOTROMusicManager.Instance.PlayMusic(NAME_SOUND_PATH + _currentConfigure.Name);
		}
		else{
			MyDebug.Log(NAME_SOUND_PATH + _currentConfigure.Name + "_c");
			// For types other than 3, three clips (suffixes "_c", "_e", "_j") play in sequence,
			// each started from the previous clip's callback. _currentConfigure is read when each
			// callback fires, so the clips later in the chain use whatever model is current at
			// that time.
			LANNOTROMusicManager.Instance.PlayMusic(NAME_SOUND_PATH + _currentConfigure.Name + "_c", () => {
				LANNOTROMusicManager.Instance.PlayMusic(NAME_SOUND_PATH + _currentConfigure.Name + "_e", () => {
					LANNOTROMusicManager.Instance.PlayMusic(NAME_SOUND_PATH + _currentConfigure.Name + "_j");
				}, true);	
			}, true);
		}

		//将当前名字设置为正在播放名字
		isPlayingMusicName = _currentConfigure.Name;
	}

	/// <summary>
	/// 获取当前显示的模型
	/// </summary>
	/// <returns>The current model.</returns>
	public GameObject GetCurrentModel ()
	{
		return _currentPrefb;
	}

	/// <summary>
	/// 获取模型类型
	/// </summary>
	/// <returns>The type.</returns>
	/// <param name="cfg">Config.</param>
	private string getFolderName (ModelConfigure cfg)
	{
		// Any type outside 1–7 leaves the folder name empty.
		string tName = string.Empty;
		switch(cfg.Type)
		{
			case 1:
			tName = "animal";
			break;
			
			case 2: 
			tName = "brids";
			break;
			
			case 3: 
			tName = "buildings";
			break;
			
			case 4: 
			tName = "fruit";
			break;
			
			case 5: 
			tName = "insect";
			break;
			
			case 6: 
			tName = "ocean";
			break;
			
			case 7: 
			tName = "traffic";
			break;
		}
		
		return tName;
	}

	/// <summary>
	/// 点击模型播放动画
	/// </summary>
	public void ClickAnimPlay ()
	{
		if(_currentConfigure == null)
		{
			return;
		}

		// Type 3 models have no click animation, and clicks are ignored while an animation is
		// playing.
		if(_isPlaying || _currentConfigure.Type == 3)
		{
			return;
		}

		StopAllCoroutines ();
		// The Animator is taken from the model's first child. If it has none, the method returns
		// before _isPlaying is set, so later clicks are still accepted.
		anim = _currentPrefb.transform.GetChild(0).GetComponent<Animator>();
		if(anim == null)
		{
			return;
		}
		_isPlaying = true;
		anim.SetBool("anim", true);

		//播放动作声音
		if(_currentConfigure.Type == 1 || _currentConfigure.Type == 2 || _currentConfigure.Type == 7)
		{
			string tClipName =_currentConfigure.Name;
			tClipName = tClipName.Equals("banma")?"ma":tClipName;

			bool tIsStatic = tClipName.Equals("changjinglu");
			LANNOTROMusicManager.Instance.PlayOtherMusic(AUDIO_SOUND_PATH + tClipName, tIsStatic);
		}
		if(_currentConfigure.Type == 5)
		{
			string tClipName2 = _currentConfigure.Name;
			if(tClipName2.Equals("qiaoxingjiachong"))
			{
				// For type 5, "qiaoxingjiachong" plays its clip after 2.8 s. "yinghuochong" and
				// "qingting" both play "wings", and "yinghuochong" also lights up.
				StartCoroutine(waitToTime(2.8f, ()=>{
					LANNOTROMusicManager.Instance.PlayOtherMusic(AUDIO_SOUND_PATH + tClipName2, false);				
				}));
			}
			else{
				if(_currentConfigure.Name.Equals("yinghuochong")||_currentConfigure.Name.Equals("qingting"))
				{
					tClipName2 = "wings";
					//萤火虫需要亮灯
					if(_currentPrefb.name.Equals("yinghuochong")){
						_currentPrefb.transform.GetChild(0).FindChild("light").gameObject.SetActive(true);
					}
				}
				
				
				LANNOTROMusicManager.Instance.PlayOtherMusic(AUDIO_SOUND_PATH + tClipName2, false);
				
			}
		}
		if(_currentConfigure.Type == 6)
		{
			// For type 6, "haitun" has its own clip, "pangxie" reuses the "qiaoxingjiachong" clip,
			// and all other models play "sea".
			string tClipName6 = _currentConfigure.Name.Equals("haitun")?"haitun":"sea";
			tClipName6 = _currentConfigure.Name.Equals("pangxie")?"qiaoxingjiachong":tClipName6;
			LANNOTROMusicManager.Instance.PlayOtherMusic(AUDIO_SOUND_PATH + tClipName6, false);
		}

		//为了解决动作时间的未知问题，策划提出要均等时间设置为 5 的时间
		//而且只更改了动作时间还不行，还需要添动画判断:第一个模型物体名字
		//等 5s，视为第一次动画结束
		if(_currentPrefb.name.Equals("maotouying")||
		   	_currentPrefb.name.Equals("yinghuochong")||
		   	_currentPrefb.name.Equals("wenzi")||
		   	_currentPrefb.name.Equals("qingting")||
		   	_currentPrefb.name.Equals("piaochong")||
		   	_currentPrefb.name.Equals("hudie")||
		   	_currentPrefb.name.Equals("haiou")||
		   	_currentPrefb.name.Equals("changjinglu")||
		   	_currentPrefb.name.Equals("eyu")||
		  	_currentPrefb.name.Equals("lang")||
		   	_currentPrefb.name.Equals("hema")||
		   	_currentPrefb.name.Equals("baozi")||
		   	_currentPrefb.name.Equals("songshu")||
		   	_currentPrefb.name.Equals("e")||
		   	_currentPrefb.name.Equals("mao")||
		   	_currentPrefb.name.Equals("qie")||
		   	_currentPrefb.name.Equals("gezi")||
		   	_currentPrefb.name.Equals("tiane")||
		   	_currentPrefb.name.Equals("yanzi")||
		   	_currentPrefb.name.Equals("zhuomuniao")||
		   	_currentPrefb.name.Equals("wuya")||
		   	_currentPrefb.name.Equals("maque")||
		   	_currentPrefb.name.Equals("huolieniao")||
		   	_currentPrefb.name.Equals("daishu")||
		   	_currentPrefb.name.Equals("gou")||
		   	_currentPrefb.name.Equals("zhu")||
		   	_currentPrefb.name.Equals("tuzi")||
		   	_currentPrefb.name.Equals("houzi")
		   )
		{
			// The listed models end on this fixed 5 s timer. All others are ended by Update when
			// the clip is nearly done.
			StartCoroutine(waitToTime(5f, ()=>{
				anim.SetBool("anim", false);
				_isPlaying = false;
				if(_currentPrefb.name.Equals("yinghuochong")){
					_currentPrefb.transform.GetChild(0).FindChild("light").gameObject.SetActive(false);
				}
			}));
		}
		else{
			if(_currentPrefb.name.Equals("huojian"))
			{
				// "huojian" also drives the Animator on its second child, and Update resets both
				// animators together.
				anim2 = _currentPrefb.transform.GetChild(1).GetComponent<Animator>();
				anim2.SetBool("anim", true);
			}
			else{anim2 = null;}
			bUpdate = true;
		}
	}

	/// <summary>
	/// Set only for models that are not on the fixed 5 s list. It tells Update to watch their clip
	/// progress.
	/// </summary>
	bool bUpdate = false;
	void Update ()
	{
		if(bUpdate && _isPlaying && anim != null)
		{
			if(anim.GetCurrentAnimatorStateInfo(0).IsName("Base Layer.anim"))
			{
				float tValue = anim.GetCurrentAnimatorStateInfo(0).normalizedTime;
				// Normalized time 0.95 means 95% through the first pass of the "Base Layer.anim"
				// state. The flags are reset only while that state is active.
				if(tValue >= 0.95f)
				{
					anim.SetBool("anim", false);
					if(anim2 != null){
						anim2.SetBool("anim", false);
					}
					_isPlaying = false;
					bUpdate = false;
				}
			}
		}
	}

	/// <summary>
	/// 识图丢失
	/// </summary>
	public void LostTarget (Action callback)
	{
		//模型可点击性去除
		if(_currentPrefb != null)
		{
			// Moves the model 2000 units away so it can no longer be hit by clicks.
			_currentPrefb.transform.localPosition = new Vector3(2000, 2000, 2000);
		}
		if(_isPlaying)
		{
			LANNOTROMusicManager.Instance.Stop();
		}
		if(anim != null)
		{
			anim.SetBool("anim", false);
		}
		if(anim2 != null)
		{
			anim2.SetBool("anim", false);
		}
		bUpdate = false;
		// Keeps ClickAnimPlay blocked for 0.8 s, then clears the flag and runs the callback.
		_isPlaying = true;
		StopAllCoroutines ();
		StartCoroutine (waitToTime(0.8f, ()=>{
			_isPlaying = false;
			//弹出窗口
			callback();
		}));
	}
		
	private IEnumerator waitToTime (float time, Action callback)
	{
		yield return new WaitForSeconds (time);
		// A null callback makes the coroutine only wait.
		if(callback!=null)
		{
			callback();
		}
	}

	void OnDestroy ()
	{
		// Clears the model data that Awake loaded through ConfigureManager.
		ConfigureManager.Instance.ClearData ();
	}

}

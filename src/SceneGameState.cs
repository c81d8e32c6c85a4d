/*
 * Plays a small animated scene for one phrase, followed by its spoken introduction. The phrase key
 * is the object's name after its first six characters. The key chooses which extra models (HHT,
 * shijuan, qiu) join the CC model, which is always present. It also names the animator bool all
 * models share, the mini-scene asset bundle, and the clip taken from
 * MagicFruitsEnglishGameLogic._DictSounds. Update waits until the animations have run far enough,
 * then playIntroduce clears the bools and starts the voice. A tap through OnplaySceneGameState
 * restarts the animation and stops the voice. Update also keeps the GameMainUI introduction button
 * sprite matched to the voice.
 */
using UnityEngine;

public class SceneGameState : MonoBehaviour
{
    
    private string _key;
    private Animator _ccAnimator;
    private Animator _hhtAnimator;
    private Animator _shijuanAnimator;
    private Animator _qiuAnimator;
	private GameObject _mini_scene;
    private UIManager _uimanager;
    private GameMainUI _gameMainUI;

    public AudioSource _introduceAudiosource;
    private bool _isClickable;
    private bool isFirstTime;
    /// <summary>
    /// Gates playSceneInduce: it is false while animation is requested and true once the animation
    /// is released.
    /// </summary>
    bool _isCanPlay = true;
	void Awake()
	{
		_uimanager = UIManager.getInstance();
        _gameMainUI = GameObject.Find("mainPanel(Clone)").GetComponent<GameMainUI>();
        // Stops the main screen's introduction so it does not overlap this scene's voice.
        _gameMainUI.stopIntroduceSound();
	}

    void Start()
    {
		Debug.LogError(gameObject.name);
		// A name such as "Scene_hi" gives the key "hi"; names shorter than six characters throw.
		_key = gameObject.name.Substring (6);
        Debug.LogError("_key ====="+_key);
		string resName = "miniScene_" + _key;
        string clipPath = "sounds/MagicFruitsEnglish/Game/SceneIntroduce/Cn_" + _key;
        switch (_key)
        {
            case "bye":case "how_are_you":case "nice_to_meet_you":case "good_night":case "good_morning":case "hi": 
                _hhtAnimator = gameObject.transform.FindChild("HHT_model").GetComponent<Animator>();
                break;
            // These keys, and any key not listed, use the CC model alone.
            case "ok": case "stop": case "yes": case "no":break;
            case "so_bad": case "very_good": 
                _hhtAnimator = gameObject.transform.FindChild("HHT_model").GetComponent<Animator>();
                _shijuanAnimator = gameObject.transform.FindChild("shijuan_model").GetComponent<Animator>();
                break;
            case "lets_go": case "sorry": case "thank_you": 
                _hhtAnimator = gameObject.transform.FindChild("HHT_model").GetComponent<Animator>();
                _qiuAnimator = gameObject.transform.FindChild("qiu_model").GetComponent<Animator>();
                break;
        }
        _ccAnimator = gameObject.transform.FindChild("CC_model").GetComponent<Animator>();
        playAnimation(true);
        stopSceneInduce();
        // When the bundle arrives, the mini-scene is parented here with an identity local
        // transform. The bundle is then unloaded, keeping the instance.
        FenlelixGameManager.HandleFinishDownload handler = delegate(WWW serverVersion)
		{
			AssetBundle bundle = serverVersion.assetBundle;
			UnityEngine.Object obj = bundle.Load(resName, typeof(GameObject));
			if (obj != null)
			{
                _mini_scene = Instantiate(obj) as GameObject;
				if (_mini_scene != null)
				{
					_mini_scene.transform.parent = this.transform;
					_mini_scene.transform.localScale = Vector3.one;
					_mini_scene.transform.localEulerAngles = Vector3.zero;
					_mini_scene.transform.localPosition = Vector3.zero;
				}
				bundle.Unload(false);
			}
		};
		
		StartCoroutine(FenlelixGameManager.DownLoad(Util.DataPath + "MagicFruitsEnglish/" + resName  + ".assetbundle", handler));
        _introduceAudiosource = GetComponent<AudioSource>();
        // With no matching clip, the AudioSource keeps whatever clip it already had.
        if (MagicFruitsEnglishGameLogic._DictSounds.ContainsKey("Cn_" + _key))
        {
            _introduceAudiosource.clip = MagicFruitsEnglishGameLogic._DictSounds["Cn_"+_key];
        }
    }

    void Update()
    {
        if (GameManager._isAnyUIshow)
        {
            stopSceneInduce();
        }
        if (!_ccAnimator.GetCurrentAnimatorStateInfo(0).IsName("idle"))
        {
            // normalizedTime counts cycles of the current state, so 1.2 means the CC clip has run
            // 1.2 times its length. When a qiu or shijuan model is present, it must also pass 1.2.
            // With HHT alone, HHT must pass it. With CC alone, the CC threshold is enough.
            if (_ccAnimator.GetCurrentAnimatorStateInfo(0).normalizedTime >= 1.2f)
            {
                if (_hhtAnimator != null)
                {
                    if (_qiuAnimator != null)
                    {
                        if (!_qiuAnimator.GetCurrentAnimatorStateInfo(0).IsName("idle"))
                        {
                            if (_qiuAnimator.GetCurrentAnimatorStateInfo(0).normalizedTime >= 1.2f)
                            {
                                _isCanPlay = true;
                                playIntroduce();
                            }
                        }
                    }
                    else if (_shijuanAnimator != null)
                    {
                        if (!_shijuanAnimator.GetCurrentAnimatorStateInfo(0).IsName("idle"))
                        {
                            if (_shijuanAnimator.GetCurrentAnimatorStateInfo(0).normalizedTime >= 1.2f)
                            {
                                _isCanPlay = true;
                                playIntroduce();
                            }
                        }
                    }
                    else
                    {
                        if (!_hhtAnimator.GetCurrentAnimatorStateInfo(0).IsName("idle"))
                        {
                            if (_hhtAnimator.GetCurrentAnimatorStateInfo(0).normalizedTime > 1.2f)
                            {
                                _isCanPlay = true;
                                playIntroduce();
                            }
                            else
                            {
                                // While HHT is idle or still short of the threshold, the voice
                                // stays blocked.
                                _isCanPlay = false;
                            }
                        }
                        else
                        {
                            _isCanPlay = false;
                        }
                        
                    }
                }
                else
                {
                    _isCanPlay = true;
                    playIntroduce();
                }

                
                
            }
        }
        // Whenever the voice is silent, the scene becomes tappable again and the button shows the
        // stopped sprite.
        if (!_introduceAudiosource.isPlaying)
        {
            stopSceneInduce();
            _isClickable = true;
            _gameMainUI._btnIntroduceSound.spriteName = "sound_stop";
        }
        else
        {
            _gameMainUI._btnIntroduceSound.spriteName = "sound_play";
        }
    }

    void OnApplicationPause(bool pause)
    {
        if (pause)
        {
            if (this.gameObject != null)
            {
                // Pausing the application destroys the scene object.
                Destroy(this.gameObject);
            }
        }
    }

    public void playAnimation(bool isplay)
    {
        if (_ccAnimator != null)
        {
            _ccAnimator.SetBool(_key, isplay);
            // Requesting animation blocks the voice, and releasing it allows the voice. shijuan
            // copies HHT's bool and qiu copies CC's, so both equal isplay. They are only set when
            // HHT exists, which matches every key that adds them.
            _isCanPlay = !isplay;
            if (_hhtAnimator != null)
            {
                _hhtAnimator.SetBool(_key, isplay);
                if (_shijuanAnimator != null)
                {
                    _shijuanAnimator.SetBool(_key, _hhtAnimator.GetBool(_key));
                }
                if (_qiuAnimator != null)
                {
                    _qiuAnimator.SetBool(_key, _ccAnimator.GetBool(_key));
                }
            }
        }
    }

    //视频场景状态开关控制，可以使其播放
    public void OnplaySceneGameState()
    {
        if (_isClickable)
        {
            _isClickable = false;
            playAnimation(true);
            stopSceneInduce();
        }
    }

    public void playIntroduce()
    {
        playAnimation(false);
        playSceneInduce();
    }

    //视频场景播放语音
    public void playSceneInduce()
    {
        // Update calls this every frame once the thresholds are met; the isPlaying check keeps
        // those calls from restarting the clip.
        if (!_isCanPlay)
        {
            return;
        }
        if (_introduceAudiosource != null)
        {
            _gameMainUI._btnIntroduceSound.spriteName = "sound_play";
            if (!_introduceAudiosource.isPlaying)
            {
                _introduceAudiosource.Play();
                _isClickable = true;
            }
        }
        
    }
    //视频场景语音停止播放事件
    public void stopSceneInduce()
    {
       if (_introduceAudiosource != null)
       {
           if (_introduceAudiosource.isPlaying)
           {
               _introduceAudiosource.Stop();
           }
           // The stopped sprite is set even when nothing was playing.
           _gameMainUI._btnIntroduceSound.spriteName = "sound_stop";
       }
    }
}

/*
 * Drives the main game screen for the object currently recognized: its Chinese and English name
 * labels, a spoken name, a spoken introduction, looping background music, and the return,
 * introduction and camera buttons. Start must run before the other methods, because it creates the
 * three AudioSources and finds GameLogic and AbcLight. objChange is the main entry point. It
 * resets labels and sounds and bumps _introduceToken. For Fruit or Vegetable it plays the name and
 * then, through a coroutine, the introduction. Update stops the name voice while a UI panel is
 * open and stops the introduction while the name plays.
 */
using System;
using UnityEngine;
using System.Collections;


public class MagicFuritsEnglishGameMainUI : MonoBehaviour
{
	//左上角返回按钮
	public UISprite _btnReturn;
	//右上角简介按钮
	public UISprite _btnIntroduceSound;
    //右下角相机按钮
    public UISprite _btnCamera;
    //文字标签
    public UILabel _lbChineseName;
    public UILabel _lbEnglishName; 
    private string _animationName = "click";

	private AudioSource _audioIntroduce;
	private AudioSource _audioBG;
    private AudioSource _audioName;

    private string _curObjName;
    private string _curObjType;
    /// <summary>
    /// Incremented on every object change. A waiting introduction coroutine compares it with its
    /// saved copy and drops itself if another object arrived in the meantime.
    /// </summary>
    private int _introduceToken;

    private bool _enablePlayNameSound;
    private bool _enablePlayIntroduceSound;

    private GameLogic _gameLogic;
    private string HUAWEIpath;
    private string saveFileName;
    private UIRoot _uiRoot;
    private GameObject _abcLight;
    string _markPath;

    public void scanCode()
    {
        setName(null);
        stopIntroduceSound();
    }

    public void setName(string objName)
    {
        if (objName == null)
        {
            _lbChineseName.text = string.Empty;
            _lbEnglishName.text = string.Empty;
            _curObjName = null;
        }
        else
        {
            // The names string must contain a '/'. The part before it goes to the Chinese label
            // and the part after it to the English label.
            string[] arr = NameUtils.getNames(objName).Split('/');
            _lbChineseName.text = arr[0].ToString();
            _lbEnglishName.text = arr[1].ToString();
            // An empty Chinese part enlarges the English text to size 60; otherwise it uses 36.
            if (String.Empty.Equals(_lbChineseName.text))
            {
                _lbEnglishName.fontSize = 60;
            }
            else
            {
                _lbEnglishName.fontSize = 36;
            }
        }
    }

    /// <summary>
    /// 改变当前实物
    /// </summary>
    /// <param name="name"></param>
    public void objChange(string name)
    {
        setName(name);
        _curObjType = NameUtils.getAnimalType(name);
        // AbcLight is shown only for Abc and Number objects.
        _abcLight.SetActive("Abc".Equals(_curObjType) || "Number".Equals(_curObjType));
        stopIntroduceSound();
        _introduceToken++;
        _curObjName = name;
        //水果蔬菜类 播放介绍语音、播放名称语音
        if (_curObjType.Equals("Fruit") || _curObjType.Equals("Vegetable"))
        {
            // When NameUtils reports the same object again, the name is skipped and the
            // introduction plays at once.
            if (NameUtils.isSameObject)
            {
                playIntroduceSound(name);
            }
            else
            {
                float waitTime = playNameSound(name);
                //开协程，等待名称读完后再播放介绍
                StartCoroutine(toPlayIntroduceSound(name, waitTime));
            }
        }
        else
        {
            playNameSound(name);
        }
    }

    /// <summary>
    /// 物体到镜头正前方时
    /// </summary>
    /// <param name="name"></param>
    public void objToStatic(string name)
    {
        // Calls for the object that is already current are ignored, so holding it in front of the
        // camera does not restart its sounds. After setName(null) the next call counts as a
        // change.
        if (!name.Equals(_curObjName))
        {
            objChange(name);
        }
        
    }

	void Awake()
	{
        // Screens wider than 400 pixels get the first mark path; narrower screens get the small
        // one.
        if (Screen.width > 400)
		{
            _markPath = "shuiyin";
        }
		else
		{
            _markPath = "shuiyin_small";
		}
		
	}

	void Start()
	{
		if (Screen.orientation == ScreenOrientation.LandscapeRight || Screen.orientation == ScreenOrientation.LandscapeLeft)
		{
			Screen.orientation = ScreenOrientation.Portrait;
		}
		_gameLogic = GameObject.Find("GameManager").GetComponent<GameLogic>();
		_uiRoot = GameObject.Find("UI Root").GetComponent<UIRoot>();

        _audioIntroduce = _btnIntroduceSound.gameObject.AddComponent<AudioSource>();
        _audioIntroduce.playOnAwake = false;

		_audioName = _lbChineseName.gameObject.AddComponent<AudioSource>();
        _audioName.playOnAwake = false;

        // The background source plays at half volume and loops. Its clip is loaded lazily in
        // playBgSound.
        _audioBG = this.gameObject.AddComponent<AudioSource>();
        _audioBG.playOnAwake = false;
        _audioBG.volume = 0.5f;
        _audioBG.loop = true;

		_abcLight = GameObject.Find("AbcLight");
	}

    /// <summary>
    /// 等待名称语音播放完后在播放简介语音
    /// </summary>
    /// <param name="n"></param>
    /// <param name="t"></param>
    /// <returns></returns>
    IEnumerator toPlayIntroduceSound(string n, float t)
    {
        int token = _introduceToken;
        // Waits for the name clip's length plus 0.6 s, for example 2.6 s for a 2 s name. The
        // introduction is skipped if the name is still playing or the token has changed.
        yield return new WaitForSeconds(t+0.6f);
        Debug.LogError("_audioName.isPlaying===="+_audioName.isPlaying);
        if (_audioName.isPlaying || token != _introduceToken)
        {
            yield break;
        }
        else
        {
            playIntroduceSound(n);
        }
    }


    public float playNameSound(string name)
    {
        string type = NameUtils.getAnimalType(name);
        float t;
        // Abc objects ask NameUtils for the Abc voice, and every other type uses "any". The
        // returned length sets the delay before the introduction.
        switch (type)
        {
            case "Abc":
                t = NameUtils.playNameSound(this, _audioName, name, "Abc");
                break;
            default:
                t = NameUtils.playNameSound(this, _audioName, name, "any");
                break;
        }
        return t;
    }

    public void stopNameSound()
    {
        if (_audioName.isPlaying)
		{
			_audioName.Stop();
		}
    }

    /// <summary>
    /// 播放背景音乐
    /// </summary>
    public void playBgSound()
    {
        // Nothing plays until an object is current, and a track that is already playing is not
        // restarted.
        if (_curObjName == null || _audioBG.isPlaying)
        {
            return;
        }
        playBgSound(_curObjName);
    }

    public void playBgSound(string name)
    {
        // The clip is loaded from Resources once and reused on later calls.
        if (_audioBG.clip == null)
        {
            string path = "Sounds/Game/Background/bgSound";
            _audioBG.clip = loadAudioClip(path);
        }
        _audioBG.Play();
    }

    public void stopBgSound()
    {
        if (_audioBG != null && _audioBG.isPlaying)
        {
            _audioBG.Stop();
        }
    }

    public bool isCurrentObj(string name)
    {
        return name.Equals(_curObjName);
    }

    void OnApplicationPause()
	{
		// Stopping coroutines keeps a pending introduction from starting after resume. Clearing
		// the name makes the next recognized object count as new.
		StopAllCoroutines();
        stopIntroduceSound();
        setName(null);
	}
    /// <summary>
    /// 播放简介语音
    /// </summary>
    /// <param name="name"></param>
    public void playIntroduceSound(string name)
    {
        string path = "Sounds/Game/Introduce/Cn_" + name;
        AudioClip clip = loadAudioClip(path);
        Debug.Log("播放简介音乐：" + _audioBG.clip+"---"+path);
        // A missing clip leaves the previous clip in place. With a UI panel open, the clip is
        // assigned but not played. isPlayingJieShao is set either way.
        if (clip != null)
        {
            _audioIntroduce.clip = clip;
            if (!GameManager._isAnyUIshow)
            {
                _audioIntroduce.Play();
            }
        }
        GameManager.isPlayingJieShao = true;
    }

    public void stopIntroduceSound()
    {
        GameManager.isPlayingJieShao = false;
        _audioIntroduce.Pause();
    }

    public AudioClip loadAudioClip(string path)
    {
        // Resources.Load returns null for a missing path, and the cast yields null for an asset
        // that is not audio.
        return Resources.Load(path) as AudioClip;
    }
    void Update()
    {
		if (GameManager._isAnyUIshow)
		{
            stopNameSound();
		}
        if (_audioName.isPlaying)
        {
            _audioIntroduce.Stop();
        }
    }

	//------------------------------------------------------------------------------
	public void onBtnIntroduceSoundClick()
	{
		Animator animator = _btnIntroduceSound.GetComponent<Animator>();
		animator.SetBool(_animationName, true);
		StartCoroutine(doBtnIntroduceSoundClick());
	}

    public IEnumerator doBtnIntroduceSoundClick()
    {
		// The half-second wait lets the button's click animation show before the bool is cleared
		// and the introduction is toggled.
		yield return new WaitForSeconds(0.5f);
		_btnIntroduceSound.GetComponent<Animator>().SetBool(_animationName, false);
        if (_audioIntroduce.isPlaying)
        {
            stopIntroduceSound();
        }
        else
        {
            playIntroduceSound(_curObjName);
        }
    }

    public void onBtnBackClick()
    {
        string path = UIManager.getInstance().getCurrentPanelPath();
        // On the scan-code panel, the back button leaves at once, without the animation.
        if (path != null && path.Equals("game/scanCodePanel"))
        {
            _gameLogic.goBack();
            return;
        }
        Animator animator = _btnReturn.GetComponent<Animator>();
        // If the click bool is still set, a back action is already pending, so repeated taps are
        // ignored.
        if (animator.GetBool(_animationName))
        {
            return;
        }
        animator.SetBool(_animationName, true);
        StartCoroutine(doBtnBackClick());
    }

    public IEnumerator doBtnBackClick()
    {
        yield return new WaitForSeconds(0.5f);
        _btnReturn.GetComponent<Animator>().SetBool(_animationName, false);
        _gameLogic.goBack();
    }

    public void onBtnCameraClick()
    {
        // Captures the main camera over the full screen before the photo panel opens, then stops
        // the sounds and saves the photo.
        PhotoUtils.CaptureCamera(Camera.main.camera, Camera.main.camera, new Rect(0, 0, Screen.width, Screen.height));
		UIManager.getInstance().loadPanel("game/photoPanel");
		stopBgSound();
		stopIntroduceSound();
		PhotoUtils.SavePhoto();
    }
}

/*
 * Runs a candy prize wheel where each spin costs 5 candies and picks a stop angle whose 36-degree
 * sector sets the prize. clickStartBtn chooses the angle and prize and starts a rotation tween.
 * When the tween ends, DesoryTween shows either the lose panel or, through showWinWindows, the win
 * panel. Winnings are credited only after win_againBtn launches a flying label, whose fade-out
 * ends in DesoryAlphaTween calling updateCandy. _lotteryTimes and _bigAward carry over between
 * spins, so at most one big prize is given per 15-spin cycle, and the 15th spin forces one if none
 * has come.
 */
using UnityEngine;

public class Dial : MonoBehaviour
{
    private int times = 0;
    public GameObject _startBtn;
    public GameObject _zhuanpan;
    
    public TweenRotation _startBtnItween;
    public TweenAlpha _tempTween;

    private TweenRotation _createTween;

    private string _tipSting;
    public UISpriteAnimation[] _pointAnimation;

    private int _candyCount;
    public UILabel _candyTotal;

    /// <summary>
    /// Counts spins in the current cycle; DesoryTween sets it back to 0 once it reaches 15.
    /// </summary>
    private int _lotteryTimes;
    /// <summary>
    /// Set when sector 0 is hit; while it is true, clickStartBtn re-rolls any angle in sector 0
    /// until the cycle resets.
    /// </summary>
    private bool _bigAward;

    public GameObject _selectGo;
    public UILabel _awardCountLbl;
    /// <summary>
    /// Prize of the latest spin; it is shown on the win panel and credited in DesoryAlphaTween.
    /// </summary>
    private int _currCount;
    private TweenAlpha _tweenAlpha;
    

    public GameObject _candyBox;
    /// <summary>
    /// Stop angle in degrees, 0 to 359; dividing by 36 gives the sector index 0 to 9, and the
    /// remainder gives the offset within that sector.
    /// </summary>
    private int _randomAngle;

    public GameObject _backBtn;
    public GameObject _winbackBtn;
    public GameObject _winrestartBtn;

    public GameObject _losebackBtn;
    public GameObject _loserestartBtn;

    public GameObject _winBg;
    private GameObject _candyBoxTemp;

    public GameObject _openBoxAnimation;
    private GameObject _openBoxAnimationTemp;
    public GameObject _wincandybg;
    public GameObject _caidai;
    public GameObject _mask;

    public UILabel _bigawardLbl;
    /// <summary>
    /// Marks only the current spin as the big prize, while _bigAward lasts for the whole cycle.
    /// </summary>
    private bool _isbigAward;

    public GameObject _loseBg;
    public AudioSource bg_Sound;

    public UILabel _selectLbl;
    private GameObject candyParticle;

    void Start()
    {
        // The tip prefab loads asynchronously, so _tipCandy stays unset until the callback runs;
        // Unload(false) keeps the loaded asset usable after the bundle is released.
        StartCoroutine(ComUtil.LoadResoures(Util.DataPath + "uiprefabs/home/UITipCandyPanel.assetbundle", (loadFile) =>
        {
            AssetBundle ab = loadFile.assetBundle;
            _tipCandy = Util.LoadAsset(ab, "UITipCandyPanel");
            ab.Unload(false);
        }));
        // A negative stored balance is shown as 0.
        int _candyCount = Util.GetInt(Constance.CANDYCOUNT) < 0 ? 0 :Util.GetInt(Constance.CANDYCOUNT);
        _candyTotal.text = _candyCount.ToString();
        times = 0;
        _lotteryTimes = 0;
        UIEventListener.Get(_startBtn).onClick = clickStartBtn;
        // Every button except start shares NGUIClick, which dispatches on the clicked object's
        // name.
        UIEventListener.Get(_winbackBtn).onClick = NGUIClick;
        UIEventListener.Get(_winrestartBtn).onClick = NGUIClick;
        UIEventListener.Get(_losebackBtn).onClick = NGUIClick;
        UIEventListener.Get(_loserestartBtn).onClick = NGUIClick;
        UIEventListener.Get(_backBtn).onClick = NGUIClick;


        _selectGo.SetActive(false);
        _tweenAlpha = _awardCountLbl.transform.GetComponent<TweenAlpha>();
        _awardCountLbl.gameObject.SetActive(false);

        _winBg.SetActive(false);
        _candyBox.GetComponent<BoxCollider>().enabled = false;
        _candyBox.SetActive(false);
    }
    void Update()
    {
        if (Input.GetKeyUp(KeyCode.Escape))
        {
            OnBack();
        }
    }

    void clickStartBtn(GameObject go)
    {
        // updateCandy keeps this label in step with the stored balance, so a spin needs at least 5
        // candies; with fewer, a tip panel is attached here and no spin happens.
        if (int.Parse(_candyTotal.text) < 5)
        {
            GameObject  _tipCandyTemp = GameObject.Instantiate(_tipCandy) as GameObject;
            _tipCandyTemp.transform.parent = transform;
            _tipCandyTemp.transform.localPosition = Vector3.zero;
            _tipCandyTemp.transform.localScale = Vector3.one;
        }
        else
        {
            // The background music is lowered for the spin and set back to full in showWinWindows.
            bg_Sound.volume = 0.7f;
            SingletonMonoBase<SoundManage>.Instance.OnPlaySound("UISound/Game_ZP");
            
            _selectGo.SetActive(false);
            _lotteryTimes++;
            // The 5-candy cost is charged before the outcome is chosen, through the same
            // updateCandy path that later credits winnings.
            updateCandy(-5);
            // On spins 1 to 14 the angle is uniform, except that once a big prize has been given,
            // angles 0 to 35 (sector 0) are re-rolled.
            if (_lotteryTimes <= 14)
            {
                if (_bigAward)
                {
                    while (true)
                    {
                        _randomAngle = randomAngle();
                        Debug.Log(_randomAngle);
                        if (_randomAngle / 36 != 0)
                        {
                            break;
                        }
                    }
                }
                else
                {
                    _randomAngle = randomAngle();
                }
            }
            else
            {
                // From the 15th spin, if no big prize has come yet, the angle is drawn from 0 to
                // 35, which lands in sector 0 and forces the big prize.
                if (_bigAward)
                {
                    while (true)
                    {
                        _randomAngle = randomAngle();
                        if (_randomAngle / 36 != 0)
                        {
                            break;
                        }
                    }
                }
                else
                {
                    _randomAngle = Random.Range(0, 36);
                }
                Debug.Log(_randomAngle);
            }
            _isbigAward = false;
            // Sectors 2, 5 and 7 give nothing, 4 and 9 give 3, 1 and 8 give 6, 3 gives 10, 6 gives
            // 15, and 0 gives the big prize; for example, angle 250 is sector 6, worth 15.
            if (_randomAngle / 36 == 2 || _randomAngle / 36 == 5 || _randomAngle / 36 == 7)
            {
                Debug.Log("0个糖果");
                _currCount = 0;
            }
            else if (_randomAngle / 36 == 4 || _randomAngle / 36 == 9)
            {
                Debug.Log("3个糖果");
                _currCount = 3;
            }
            else if (_randomAngle / 36 == 1 || _randomAngle / 36 == 8)
            {
                Debug.Log("6个糖果");
                _currCount = 6;
            }
            else if (_randomAngle / 36 == 3)
            {
                Debug.Log("10个糖果");
                _currCount = 10;
            }
            else if (_randomAngle / 36 == 6)
            {
                Debug.Log("15个糖果");
                _currCount = 15;
            }
            else
            {
                Debug.Log("30个糖果");
                // The integer Random.Range excludes its upper bound, so the big prize is 20 to 49
                // candies.
                _currCount = Random.Range(20, 50);
                _bigAward = true;
                _isbigAward = true;

            }
            Debug.Log("-----------" + _randomAngle);
            // Each spin adds a fresh TweenRotation, which DesoryTween destroys once it finishes.
            _createTween = _zhuanpan.AddComponent<TweenRotation>();
            _createTween.from = new Vector3(0, 0, _zhuanpan.transform.localRotation.z);
            // The target is ten full turns backwards plus the stop angle; for 250 it is -3350,
            // which rests at the same place as 250.
            _createTween.to = new Vector3(0, 0, -3600 + _randomAngle);
            _createTween.animationCurve = _startBtnItween.animationCurve;
            _createTween.onFinished.Add(new EventDelegate(DesoryTween));
            _createTween.duration = 10;
            // The start button stays disabled until the spin ends, so a second spin cannot start
            // over the first.
            _startBtn.GetComponent<BoxCollider>().enabled = false;
            // Over 5 seconds the pointer animations slow from 15 to 0 frames per second through
            // OnUpdateTween.
            iTween.ValueTo(gameObject, iTween.Hash("from", 15, "to", 0, "time", 5, "onupdate", "OnUpdateTween", "onupdatetarget", gameObject));
        }
    }
    private GameObject _tipCandy;
    void NGUIClick(GameObject go)
    {
        Debug.Log("click" + go);
        switch (go.name)
        {
            case "win_againBtn":
                // The flag stays set until DesoryAlphaTween clears it, so repeated presses cannot
                // launch a second flying label before the first prize is credited.
                if (!isClickWinAgainBtn)
                {
                    isClickWinAgainBtn = true;
                    Invoke("showWinCandyBg", .5f);
                    MoveSuccessCandy();
                }                
                break;
            case "win_backBtn":
                OnBack();
                break;
            case "lose_backBtn":
                OnBack();
                break;
            case "backBtn":
                OnBack();
                break;
            case "candybox_01":
                openWinWindows();
                break;
            case "lose_againBtn":
                // The start button was already re-enabled in DesoryTween, so closing the lose
                // panel only needs to hide it and the mask.
                _loseBg.SetActive(false);
                _mask.SetActive(false);
                break;
        }
    }
    void OnBack()
    {
        GameManager.isWanYiWan = true;
        Application.LoadLevel(SceneName.Main);
    }
    void DesoryTween()
    {
        Destroy(_createTween);
        _startBtn.GetComponent<BoxCollider>().enabled = true;
        _selectGo.SetActive(true);
        // The marker is turned to the in-sector offset minus 18, which gives -18 to 17 degrees;
        // angle 250 gives 34 - 18 = 16.
        _selectGo.transform.localRotation = Quaternion.Euler(new Vector3(0, 0, _randomAngle % 36 - 18));
        _selectLbl.text = string.Empty;
        // A zero prize drops the lose panel in from 500 units above with a spring ease.
        if (_currCount <= 0)
        {
            _selectLbl.text = "+" + 0;
            _awardCountLbl.text = string.Empty;

            _loseBg.SetActive(true);
            iTween.MoveFrom(_loseBg, iTween.Hash("position", new Vector3(0, 500, 0), "time", .5f, "easetype", iTween.EaseType.spring, "islocal", true));
            _mask.SetActive(true);
            SingletonMonoBase<SoundManage>.Instance.OnPlaySound("UISound/Game_over");
        }
        else
        {
            // Both prize branches keep the start button disabled, so it comes back only after the
            // prize is collected in DesoryAlphaTween; only ordinary prizes set the marker label
            // and move the candy box.
            if (_isbigAward)
            {
                _startBtn.GetComponent<BoxCollider>().enabled = false;
                showWinWindows();
            }
            else
            {
                _selectLbl.text = "+" + _currCount;
                _candyBox.transform.localPosition = new Vector3(57f, 155f, 0);
                _startBtn.GetComponent<BoxCollider>().enabled = false;
                showWinWindows();
            }
           
        }
        // The reset runs after the 15th spin has been resolved, so that spin still used the
        // forced-sector rule.
        if(_lotteryTimes>=15)
        {
            _bigAward = false;
            _lotteryTimes = 0;
        }
    }
    void MoveSuccessCandy()
    {
        // DesoryAlphaTween destroys this object together with the label, after which Unity's
        // overloaded null check treats it as null; each collection therefore loads and spawns a
        // new one.
        if (candyParticle == null)
        {
            StartCoroutine(ComUtil.LoadResoures(Util.DataPath + "daoju/DialCandy_Particle.assetbundle", (loadFile) =>
            {
                AssetBundle ab = loadFile.assetBundle;
                GameObject candy = Util.LoadAsset(ab, "DialCandy_Particle");
                candyParticle = GameObject.Instantiate(candy) as GameObject;
                candyParticle.transform.parent = transform;
                candyParticle.transform.localPosition = new Vector3(49, -94, 0);
                candyParticle.transform.localScale = Vector3.one;

                // The label reference now points at the spawned object, replacing the one found in
                // Start, and DesoryAlphaTween destroys it.
                _awardCountLbl = candyParticle.GetComponent<UILabel>();
                // The label flies to the candy total's parent position while fading out over 2
                // seconds, and the end of the fade credits the prize.
                iTween.MoveTo(_awardCountLbl.gameObject, iTween.Hash("position", _candyTotal.transform.parent.localPosition, "time", 1f, "easetype", iTween.EaseType.easeInQuad, "Delay", .1f, "islocal", true));
                _tweenAlpha = _awardCountLbl.gameObject.AddComponent<TweenAlpha>();
                _tweenAlpha.from = 1;
                _tweenAlpha.to = 0;
                _tweenAlpha.animationCurve = _tempTween.animationCurve;
                _tweenAlpha.onFinished.Add(new EventDelegate(DesoryAlphaTween));
                _tweenAlpha.duration = 2;
                ab.Unload(false);
            }));
        }

    }

    //随机一个角度做为转盘的停止位置
    int randomAngle()
    {
        return Random.Range(0, 360);
    }

    void OnUpdateTween(float value)
    {
        for (int i = 0; i < _pointAnimation.Length; i++)
        {
            // The float from iTween is truncated to whole frames per second.
            _pointAnimation[i].framesPerSecond = (int)value;
        }

	}
	
	private int[] _candyRecord = new int[]{};
    /// <summary>
    /// Credits the prize here, after the fade, then re-enables the start button and hides the win
    /// panel and mask.
    /// </summary>
    void DesoryAlphaTween()
    {
        Destroy(_awardCountLbl.gameObject);
        isClickWinAgainBtn = false;
        _winBg.SetActive(false);
        _startBtn.GetComponent<BoxCollider>().enabled = true;
        _mask.SetActive(false);
        updateCandy(_currCount);
    }

    void candyBoxFlyEnd()
    {
        // The box pulses between normal and 1.2 times its size, and enabling its collider lets a
        // click reach NGUIClick.
        iTween.ScaleTo(_candyBoxTemp, iTween.Hash("scale", Vector3.one * 1.2f, "time", 1, "easetype", iTween.EaseType.easeInQuad, "looptype", iTween.LoopType.pingPong));
        _candyBoxTemp.GetComponent<BoxCollider>().enabled = true;
    }

    void openWinWindows()
    {
        // Replaces the pulsing box with the opening animation below centre, then shows the win
        // panel after 1.2 seconds so the animation plays first.
        _openBoxAnimationTemp = NGUITools.AddChild(gameObject, _openBoxAnimation);
        _openBoxAnimationTemp.transform.localPosition = new Vector3(0, -390f, 0);
        Destroy(_candyBoxTemp);
        _openBoxAnimationTemp.SetActive(true);
        Invoke("showWinWindows", 1.2f);
    }
    private bool isClickWinAgainBtn=false;
    void showWinWindows()
    {
        _winBg.SetActive(true);
        _mask.SetActive(true);
        iTween.MoveFrom(_winBg, iTween.Hash("position", new Vector3(0, 500, 0), "time", .5f, "easetype", iTween.EaseType.spring, "islocal", true));
        // The candy background and ribbon are hidden so showWinCandyBg can pop the background in
        // again and starEffect can then show the ribbon.
        _wincandybg.SetActive(false);
        _caidai.SetActive(false);
        showWinCandyBg();
        SingletonMonoBase<SoundManage>.Instance.OnPlaySound("UISound/Game_win");
        bg_Sound.volume = 1.0f;
    }

    void showWinCandyBg()
    {
        _bigawardLbl.text = "+" + _currCount;
        SingletonMonoBase<SoundManage>.Instance.OnPlaySound("UISound/Game_add");
        _wincandybg.transform.localScale = Vector3.zero;
        _wincandybg.SetActive(true);
        // The background springs from zero to full scale, and when the scale tween completes it
        // calls starEffect.
        iTween.ScaleTo(_wincandybg, iTween.Hash("Scale", Vector3.one, "time", .2, "easetype", iTween.EaseType.spring, "oncompletetarget",gameObject,"oncomplete","starEffect"));
    }

    void starEffect()
    {
        _caidai.SetActive(true);
        iTween.ScaleTo(_caidai, iTween.Hash("Scale", Vector3.one, "time", .3, "easetype", iTween.EaseType.spring));
    }
    /// <summary>
    /// Adds count, which is negative when charging, to the stored balance after clamping that
    /// balance at 0, and writes the sum to the label; for example, stored 12 with count -5 gives 7.
    /// When online, the delta is sent together with the phone number and answer counters; when
    /// offline, it is added to RECORDCANDY instead.
    /// </summary>
    public void updateCandy(int count)
    {
        Log.Debug("Dial------------------------> " + count);
        int allCandyCount = Util.GetInt(Constance.CANDYCOUNT);
        allCandyCount = allCandyCount > 0 ? allCandyCount : 0;
        if (allCandyCount >=0 )
        {
            _candyTotal.text = (allCandyCount + count).ToString();
            Util.SetInt(Constance.CANDYCOUNT, (allCandyCount + count));
            if (Application.internetReachability != NetworkReachability.NotReachable)
            {
                StartCoroutine(ConnectionToolPro.OnUpdateCandy("updateusercandy", PlayerPrefs.GetString(Constance.TELEPHONE), count.ToString(), Util.GetInt(Constance.CORRECTCOUNT).ToString(), Util.GetInt(Constance.ANSWERTOTAL).ToString(), "0", "5"));
            }
            else
            {
                Util.SetInt(Constance.RECORDCANDY, Util.GetInt(Constance.RECORDCANDY) + count);
            }
        }
    }

}

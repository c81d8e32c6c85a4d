/*
 * Runs the main NGUI panel of the AR scene: fight overlay, guide image and video controls. Awake
 * finds child widgets by path and hides the fight, guide and video parts. Start binds click
 * handlers. OnEnable and OnDisable add and remove Messenger listeners. A "STARTFIGHT" message
 * loads both fight cards, fills the HP bars and shows the "Fight" sprite for two seconds. A
 * "FIGHT" message then starts a five-second timer in Update that drains the bars, after which
 * overFight settles HP and scores and shows "KO". Video found and lost messages show and hide a
 * video panel whose buttons broadcast play, pause and close messages. HP carries over between
 * fights, and only a side at zero is refilled from its card's combat value.
 */
using UnityEngine;
using LitJson;
using UnityEngine.UI;
using System;
using DG.Tweening;

public class GuoBaoARGameMain : MonoBehaviour
{

    GameObject _return;              //返回
    GameObject _introducebtn;        //语言介绍
    GameObject _camerabtn;           //拍照
    GameObject _saveBtn;             //另存为

    private GuoBaoARGameUIManager _uimanager;
    private GuoBaoARGameLogic _gameLogic;

    #region UGUI组件
    private UILabel _foundName;
    private UISlider _leftProgress;
    private UISlider _rightProgress;
    private UILabel _letfName;
    private UILabel _rightName;
    private UILabel _winName;
    private UILabel _Scores;
    private UISprite _vsPic;
    private GameObject _vsPic1;
    private Transform _fightContainer;

    /// <summary>
    /// Seconds since the "FIGHT" message. It counts up only while isStartTimmer is set and is reset
    /// to 0 when the fight ends.
    /// </summary>
    private float timmer;
    private bool isStartTimmer;

    private FightCardItem _leftCard;
    private FightCardItem _rightCard;

    /// <summary>
    /// Current HP of each side. Zero means the side is refilled from _combat at the next
    /// startFight. The winner keeps its leftover HP into the next fight.
    /// </summary>
    private float _leftHP;
    private float _rightHP;

    private int _lScores;
    private int _rScores;
    /// <summary>
    /// 战斗贴片的头像
    /// </summary>
    private UISprite _lHeadPortrait;
    private UISprite _rHeadPortrait;

    /// <summary>
    /// 战斗贴片的名字
    /// </summary>
    private UISprite _lName;
    private UISprite _rName;

    private GameObject _pauseBtn;
    private UISprite _videoTitle;

    GameObject _closeBtn;
    GameObject _videolContainer;
    #endregion

    /// <summary>
    /// Starts true, so the first click on the introduction button turns the sound off.
    /// </summary>
    private bool _introduceSwitcher = true;
    private string _Color1 = "[FF0000]{0}[-]:[00FF00]{1}[-]";
    private string _markPath;

    /// <summary>
    /// 背景黑色遮罩
    /// </summary>
    private GameObject _bgMask;

    private GameObject _guide;

    void Awake()
    {
        // The watermark sprite name depends on screen width: "shuiyin" above 400 px,
        // "shuiyin_small" otherwise.
        if (Screen.width > 400)
        {
            _markPath = "shuiyin";
        }
        else
        {
            _markPath = "shuiyin_small";
        }

        _gameLogic = GameObject.FindObjectOfType<GuoBaoARGameLogic>();
        _return = transform.FindChild("ReturnBtn").gameObject;
        _fightContainer = transform.FindChild("Fight");
        _leftProgress = _fightContainer.FindChild("LeftProgress").GetComponent<UISlider>();
        _rightProgress = _fightContainer.FindChild("RightProgress").GetComponent<UISlider>();
        _vsPic = _fightContainer.FindChild("vsPic").GetComponent<UISprite>();
        _guide = transform.FindChild("Guide").gameObject;
        _videolContainer = transform.FindChild("video").gameObject;
        // Find with a slash path reaches grandchildren, which FindChild is used for one level at a
        // time above.
        _pauseBtn = _videolContainer.transform.Find("videoBg/pausevideo").gameObject;
        _closeBtn = _videolContainer.transform.Find("videoBg/closevideo").gameObject;
        _videoTitle = _videolContainer.transform.Find("videoBg/titlevideo").GetComponent<UISprite>();
        _lHeadPortrait = _leftProgress.transform.FindChild("LHeadportrait").GetComponent<UISprite>();
        _rHeadPortrait = _rightProgress.transform.FindChild("RHeadportrait").GetComponent<UISprite>();
        _lName = _leftProgress.transform.FindChild("Lname").GetComponent<UISprite>();
        _rName = _rightProgress.transform.FindChild("Rname").GetComponent<UISprite>();
        _bgMask = transform.FindChild("UIBGMask").gameObject;

        _guide.SetActive(false);
        _fightContainer.gameObject.SetActive(false);
        _videolContainer.SetActive(false);
        setScores(0, 0);

        // GuoBaoGameManager.Start assigns the same path without the trailing slash, so the value
        // that sticks depends on which runs last.
        GuoBaoGameManager.configFilePath = Application.persistentDataPath + "/";
    }

    void Start()
    {
        // The return button uses += and adds to existing handlers. The other three use =, which
        // replaces any handler already bound.
        UIEventListener.Get(_return).onClick += onClickReturn;                                      //绑定返回按钮点击事件
        UIEventListener.Get(_pauseBtn).onClick = onClickPauseBtn;
        UIEventListener.Get(_videolContainer).onClick = onCLickVideoBg;
        UIEventListener.Get(_closeBtn).onClick = OnClickCloseBtn;
        _uimanager = GuoBaoARGameUIManager.getInstance();
    }

    void OnEnable()
    {
        Messenger.AddListener<string, string>("STARTFIGHT", startFight);
        Messenger.AddListener("FIGHT", Fight);

        Messenger.AddListener<bool, string>("SHODGUIDE", showGuide);
        Messenger.AddListener<string>("videoFound", videoFound);
        Messenger.AddListener("videoLost", videoLost);
    }

    /// <summary>
    /// Removes every Messenger listener added in OnEnable, so a disabled panel no longer gets fight,
    /// guide or video messages.
    /// </summary>
    void OnDisable()
    {
        Messenger.RemoveListener<string, string>("STARTFIGHT", startFight);
        Messenger.RemoveListener("FIGHT", Fight);

        Messenger.RemoveListener<bool, string>("SHODGUIDE", showGuide);
        Messenger.RemoveListener<string>("videoFound", videoFound);
        Messenger.RemoveListener("videoLost", videoLost);
    }

    public void videoFound(string videoName)
    {
        string spriteName = string.Empty;
        _videolContainer.SetActive(true);
        _pauseBtn.SetActive(false);
        // The video name is mapped by substring to a title sprite "Tv_title1" to "Tv_title4". A
        // name matching none of them sets an empty sprite name.
        if (videoName.Contains("One"))
        {
            spriteName = "Tv_title1";
        }
        else if (videoName.Contains("Two"))
        {
            spriteName = "Tv_title2";
        }
        else if (videoName.Contains("Three"))
        {
            spriteName = "Tv_title3";
        }
        else if (videoName.Contains("Four"))
        {
            spriteName = "Tv_title4";
        }

        if (_videoTitle != null)
        {
            _videoTitle.spriteName = spriteName;
            _videoTitle.MakePixelPerfect();
        }
    }

    public void videoLost()
    {
        _videolContainer.SetActive(false);
    }

    public void startFight(string Lname, string Rname)
    {
        UnityEngine.Debug.Log("Lname" + Lname + "Rname" + Rname);
        _fightContainer.gameObject.SetActive(true);
        _leftCard = GuoBaoLoadConfig.getFightCardItemByName(Lname);
        _rightCard = GuoBaoLoadConfig.getFightCardItemByName(Rname);
        setSprite(_vsPic, "Fight");
        Invoke("hideSprite", 2);

        if (_leftCard != null && _rightCard != null)
        {
            // Example: with combat values 800 and 500, the first fight fills both bars. After
            // overFight the left side has 300 and the right side 0. At the next startFight only
            // the right side is refilled to 500, and the left bar shows 300/800 = 0.375.
            if (_leftHP == 0)
            {
                // float.Parse throws if the card's combat text is not a number.
                _leftHP = float.Parse(_leftCard._combat);
            }
            if (_rightHP == 0)
            {
                _rightHP = float.Parse(_rightCard._combat);
            }

            _leftProgress.value = _leftHP / float.Parse(_leftCard._combat);
            _rightProgress.value = _rightHP / float.Parse(_rightCard._combat);

            setInfo(_lHeadPortrait, _lName, _leftCard._id);
            setInfo(_rHeadPortrait, _rName, _rightCard._id);
        }
    }

    /// <summary>
    /// 设置战斗贴片的信息
    /// </summary>
    /// <param name="lName">左边角色的名称（英文命名）</param>
    /// <param name="rName">右边角色的名称（英文命名）</param>
    /// <param name="tempName">右边角色的模型名称（英文命名）</param>
    public void setFightName(string lName, string rName, string tempName)
    {
        // Unlike startFight, this leaves HP and the vs sprite alone. The fight panel is shown even
        // when either card is not found.
        _leftCard = GuoBaoLoadConfig.getFightCardItemByName(lName);
        _rightCard = GuoBaoLoadConfig.getFightCardItemByName(rName);

        if (_leftCard != null && _rightCard != null)
        {
            setInfo(_lHeadPortrait, _lName, _leftCard._id);
            setInfo(_rHeadPortrait, _rName, _rightCard._id, tempName);
        }

        _fightContainer.gameObject.SetActive(true);
    }

    /// <summary>
    /// 隐藏战斗贴片信息
    /// </summary>
    public void hideName()
    {
        _fightContainer.gameObject.SetActive(false);
    }

    private void Fight()
    {
        // Update parses _leftCard and _rightCard every frame while the timer runs, so startFight
        // must have set both cards before this message.
        isStartTimmer = true;
    }

    private void setSprite(UISprite sprite, string spriteName)
    {
        if (sprite != null)
        {
            sprite.gameObject.SetActive(true);
            sprite.spriteName = spriteName;
            sprite.MakePixelPerfect();
        }
    }

    public void ShowBGMask(bool isShow)
    {
        if (_bgMask != null)
            _bgMask.SetActive(isShow);
    }

    void onClickPauseBtn(GameObject go)
    {
        Messenger.Broadcast("playVideo");
        if (_pauseBtn != null)
        {
            _pauseBtn.SetActive(false);
        }
    }

    void onCLickVideoBg(GameObject go)
    {
        Messenger.Broadcast("pauseVideo");
        if (_pauseBtn != null)
        {
            _pauseBtn.SetActive(true);
        }

    }

    void OnClickCloseBtn(GameObject go)
    {
        Messenger.Broadcast("closeVideo");
        _videolContainer.SetActive(false);
    }

    private void hideSprite()
    {
        if (_vsPic != null)
        {
            _vsPic.gameObject.SetActive(false);
        }
    }

    private void overFight()
    {
        // The stronger side keeps the difference and scores. A tie zeroes both sides and scores
        // both. Example: 800 against 500 gives left +1 point, left HP 300, right HP 0.
        if (_leftHP > _rightHP)
        {
            _lScores++;
            _leftHP = _leftHP - _rightHP;
            _rightHP = 0;
        }
        else if (_leftHP < _rightHP)
        {
            _rScores++;
            _rightHP = _rightHP - _leftHP;
            _leftHP = 0;
        }
        else
        {
            _leftHP = 0;
            _rightHP = 0;
            _lScores++;
            _rScores++;
        }
        setScores(_lScores, _rScores);
        setSprite(_vsPic, "KO");
        // hideWinName calls CancelInvoke, which also cancels every other pending Invoke on this
        // component, such as a hideSprite still waiting.
        Invoke("hideWinName", 3);
    }

    private void setScores(int scores1, int scores2)
    {
    }

    private void hideWinName()
    {
        CancelInvoke();
        _vsPic.gameObject.SetActive(false);
    }

    private void onClickItem(GameObject go)
    {
        if (go.name.Equals("SaveBtn"))
        {
            SaveData();
        }
    }

    private void SaveData()
    {
        if (GuoBaoGameManager._currShowModel != null)
        {
            // createXml gets flag 1 when the target is lost and 0 when it is tracked.
            if (GuoBaoGameManager._isLostTarget)
            {
                my_xml.createXml(GuoBaoGameManager._currShowModel.transform, 1);
            }
            else
            {
                my_xml.createXml(GuoBaoGameManager._currShowModel.transform, 0);
            }
        }
    }

    void Update()
    {
        // Escape, which is also the Android back key, quits the application.
        if (Input.GetKeyUp(KeyCode.Escape))
        {
            Application.Quit();
        }
        if (isStartTimmer)
        {
            if (timmer >= 5)
            {
                isStartTimmer = false;
                timmer = 0;
                overFight();
            }
            else
            {
                timmer += Time.deltaTime;
                float lMaxHP = float.Parse(_leftCard._combat);
                float rMaxHP = float.Parse(_rightCard._combat);
                if (_leftProgress != null && _rightProgress != null)
                {
                    if (_leftHP > _rightHP)
                    {
                        // Over 5 seconds the winner's bar loses the loser's HP and the loser's bar
                        // falls to zero. With 800/800 against 500/500 at t = 2.5, the left bar is
                        // 1 - 0.625 × 0.5 = 0.6875 and the right bar is 0.5. At t = 5 the left bar
                        // reaches 0.375, which matches overFight's 300/800.
                        _leftProgress.value = _leftHP / lMaxHP - _rightHP / lMaxHP * timmer / 5;
                        _rightProgress.value = _rightHP / rMaxHP * (1 - timmer / 5);
                    }
                    else if (_leftHP < _rightHP)
                    {
                        _rightProgress.value = _rightHP / rMaxHP - _leftHP / rMaxHP * timmer / 5;
                        _leftProgress.value = _leftHP / lMaxHP * (1 - timmer / 5);
                    }
                    else
                    {
                        _leftProgress.value = _leftHP / lMaxHP * (1 - timmer / 5);
                        _rightProgress.value = _rightHP / rMaxHP * (1 - timmer / 5);
                    }
                }

            }

        }
    }

    /// <summary>
    /// 返回按钮点击事件
    /// </summary>
    /// <param name="g"></param>
    public void onClickReturn(GameObject g)
    {
        UnityEngine.Debug.Log("点击返回按钮....");
        Application.Quit();
    }

    /// <summary>
    /// 简介按钮点击事件
    /// </summary>
    /// <param name="g"></param>
    public void onClickIntroducebtn(GameObject g)
    {
        _introduceSwitcher = !_introduceSwitcher;
        // Each click flips the flag and passes the new state to the game logic's introduction
        // sound.
        _gameLogic.SwitcherIntroduceSound(_introduceSwitcher);
    }

    /// <summary>
    /// "拍照""按钮点击事件
    /// </summary>
    /// <param name="g"></param>
    public void onClickCamerabtn(GameObject g)
    {
    }

    /// <summary>
    /// 显示三国指引图
    /// </summary>
    /// <param name="isShow"></param>
    /// <param name="name"></param>
    private void showGuide(bool isShow, string name)
    {
        if (_guide != null)
        {
            _guide.SetActive(isShow);
            // The sprite name is set even when hiding, so the name passed on a hide call replaces
            // the previous one.
            _guide.GetComponent<UISprite>().spriteName = name;
            _guide.GetComponent<UISprite>().MakePixelPerfect();
        }
    }

    /// <summary>
    /// 设置战斗贴片的名房的头像和名字的图片
    /// </summary>
    /// <param name="headPortrait"></param>
    /// <param name="lName"></param>
    /// <param name="id">图片名称</param>
    /// <param name="name">当设置按卡片A扫描到的卡片B模型时应指定对应模型的名字（英文）</param>
    private void setInfo(UISprite headPortrait, UISprite lName, string id, string name = null)
    {
        // Nothing changes when either sprite is missing or id is empty. name, when given,
        // overrides id for the name sprite. The portrait is always id + "-f"; for example, id "12"
        // gives "12-f".
        if (headPortrait != null && lName != null && !string.IsNullOrEmpty(id))
        {
            if (!string.IsNullOrEmpty(name))
            {
                lName.spriteName = name;
                lName.MakePixelPerfect();
            }
            else
            {
                lName.spriteName = id;
                lName.MakePixelPerfect();
            }
            headPortrait.spriteName = id + "-f";
            headPortrait.MakePixelPerfect();
        }
    }
}

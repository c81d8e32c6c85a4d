/*
 * Runs the bubble game: spawning, taps, lives, candy, the end panel and saving candy. `Update`
 * advances `_time`. Each of the five kinds keeps an absolute next-spawn time, which moves by its
 * interval after each spawn and gets a fresh random offset at certain whole seconds. Bubbles
 * report back through the Messenger events "lifechange" and "candychange", which `Start`
 * subscribes to. Losing the last life stops the clock, destroys the bubbles and animates the end
 * panel, chaining `starEffect` and then `pointEffect` through iTween callbacks. Candy is saved on
 * exit or restart, either recorded locally when offline or sent through `ConnectionToolPro`.
 */
using UnityEngine;
using System.Collections.Generic;

public class PaopaoLogic : MonoBehaviour {

    /// <summary>
    /// 所有泡泡
    /// </summary>
    List<Paopao> _bubbleList = new List<Paopao>();

    /// <summary>
    /// 游戏时间
    /// </summary>
    public float _time;
    /// <summary>
    /// When true, `Update` stops spawning; it is set when lives run out and cleared by
    /// `reStartGame`.
    /// </summary>
    bool _timeStop;
    /// <summary>
    /// 泡泡大小
    /// </summary>
    public float _paopaoSize;

    /// <summary>
    /// 数字生成时间间隔
    /// </summary>
    public float _numberTime;
    /// <summary>
    /// Each kind has a flag and a time. While the flag is true, the next `Update` picks a random
    /// time within one interval after `_time`. The paired float holds the absolute `_time` at which
    /// the next bubble of that kind spawns.
    /// </summary>
    bool _numberFlag;
    float _numberTimeRandom;
    /// <summary>
    /// 炸弹生成时间间隔
    /// </summary>
    public int _boomTime;
    bool _boomFlag;
    float _BoomTimeRandom;
    /// <summary>
    /// 糖果生成间隔
    /// </summary>
    public int _candyTime;
    bool _candyFlag;
    float _candyTimeRandom;
    /// <summary>
    /// 字母生成
    /// </summary>
    public float _zimuTime;
    bool _zimuFlag;
    float _zimuTimeRandom;
    /// <summary>
    /// 空白气泡
    /// </summary>
    public int _emptyTime;
    bool _emptyFlag;
    float _emptyTimeRandom;

    /// <summary>
    /// 返回按钮
    /// </summary>
    public GameObject _returnBtn;

    public UILabel gameTimeLabel;

    /// <summary>
    /// Whole seconds since startup when `Start` ran; the end panel shows the seconds played since
    /// then.
    /// </summary>
    int recordGameTime;
    /// <summary>
    /// 生命
    /// </summary>
    int _life;

    /// <summary>
    /// 糖果
    /// </summary>
    int _candy;
    /// <summary>
    /// 叶子数量显示
    /// </summary>
    public List<GameObject> _lifeList;


    /// <summary>
    /// 再玩一次按钮
    /// </summary>
    public GameObject _againBtn;
    /// <summary>
    /// 返回按钮
    /// </summary>
    public GameObject _backBtn;
    /// <summary>
    /// 获得的糖果
    /// </summary>
    public UILabel _candyTotal;

    public GameObject _endBg;

    public GameObject _maskBg;

    public GameObject _starEffect;
    public GameObject _pointEffect;
    public GameObject _pointEffect2;

    void Awake()
    {
        
    }
    // Use this for initialization
    void Start()
    {
        Messenger.AddListener("lifechange", updateLife);
        Messenger.AddListener<Vector3>("candychange", updateCandy);
        UIEventListener.Get(_returnBtn).onClick = clickReturnBtn;
        // Real time, so it is not affected by `Time.timeScale`.
        recordGameTime = (int)Time.realtimeSinceStartup;
        _againBtn = transform.Find("bg/againBtn").gameObject;
        _backBtn = transform.Find("bg/backBtn").gameObject;
        _candyTotal = transform.Find("bg/candyCountLbl").GetComponent<UILabel>();
        _endBg = transform.FindChild("bg").gameObject;
        _endBg.SetActive(false);
        _maskBg.SetActive(false);
        UIEventListener.Get(_againBtn).onClick = reStartGame;
        UIEventListener.Get(_backBtn).onClick = clickReturnBtn;
        // Five lives, with all leaves drawn green by the `updateLife(int)` call.
        _life = 5;
        _candy = 0;
        updateLife(_life);
        _time = 0;
        _timeStop = false;

        // Number and letter bubbles come every 1.5 s, candy and empty every 10 s, and bombs every
        // 15 s.
        _numberTime = 1.5f;
        _numberFlag = true;
        _boomTime = 15;
        _boomFlag = true;
        _zimuTime = 1.5f;
        _zimuFlag = true;
        _emptyTime = 10;
        _emptyFlag = true;
        _candyTime = 10;
        _candyFlag = true;
        // Picks enum values 0–3 for a first bubble; which kinds these are depends on the order of
        // `bubbleType`.
        int a = UnityEngine.Random.Range(0, 4);
        createBubble((bubbleType)a);
    }

    // Update is called once per frame
    void Update()
    {
        if(Input.GetKeyUp(KeyCode.Escape))
        {
            windowsClose();
        }
        if(!_timeStop)
        {
            // True when this frame crosses a whole second. For example, `_time` 2.95 with a delta
            // of 0.1 gives (int)3.95 = 3 and (int)4.05 = 4.
            bool newSecond = (int)(_time + 1) != (int)(_time + Time.deltaTime + 1);
            _time = _time + Time.deltaTime;
            
            if(_numberFlag)
            {
                // The float overload includes both ends. At `_time` 3 the first number bubble
                // comes at a time in [3, 4.5].
                _numberTimeRandom = UnityEngine.Random.Range(0, _numberTime) + _time;
                _numberFlag = false;
            }
            if(_numberTimeRandom<_time)
            {
                createBubble(bubbleType.number);
                // Adds the interval rather than resetting from `_time`, so the cadence holds.
                // After a long pause this can fire once per frame until it catches up.
                _numberTimeRandom = _numberTimeRandom + _numberTime;
            }

            // The flag rerolls the offset once, in the frame where the whole second after _time
            // turns to a multiple of the interval.
            if(newSecond && (int)(_time+1)%_numberTime==0)
            {
                // With `_numberTime` at 1.5, whole second 3 gives 3 % 1.5 == 0, so the offset is
                // rerolled at 3, 6, 9 seconds rather than every 1.5.
                _numberFlag = true;
            }

            //炸弹

            if (_boomFlag)
            {
                // The int overload gives a whole-second offset from 0 to 14; candy and empty get 0
                // to 9 the same way.
                _BoomTimeRandom = UnityEngine.Random.Range(0, _boomTime)+_time;
                _boomFlag = false;
            }
            if (_BoomTimeRandom < _time)
            {
                createBubble(bubbleType.boom);
                _BoomTimeRandom = _BoomTimeRandom + _boomTime;
            }

            // Rerolls the bomb offset when the whole second is a multiple of 15.
            if (newSecond && (int)(_time + 1) % _boomTime == 0)
            {
                _boomFlag = true;
            }

            //字母
            if (_zimuFlag)
            {
                _zimuTimeRandom = UnityEngine.Random.Range(0, _zimuTime)+_time;
                _zimuFlag = false;
            }
            if (_zimuTimeRandom < _time)
            {
                createBubble(bubbleType.zimu);
                _zimuTimeRandom = _zimuTimeRandom + _zimuTime;
            }
            if (newSecond && (int)(_time + 1) % _zimuTime == 0)
            {
                _zimuFlag = true;
            }
            //糖果
            if (_candyFlag)
            {
                _candyTimeRandom = UnityEngine.Random.Range(0, _candyTime) + _time;
                _candyFlag = false;
            }
            if (_candyTimeRandom < _time)
            {
                createBubble(bubbleType.candy);
                _candyTimeRandom = _candyTimeRandom + _candyTime;
            }
            if (newSecond && (int)(_time + 1) % _candyTime == 0)
            {
                _candyFlag = true;
            }


            //空白气泡
            if (_emptyFlag)
            {
                _emptyTimeRandom = UnityEngine.Random.Range(0, _emptyTime) + _time;
                _emptyFlag = false;
            }
            if (_emptyTimeRandom < _time)
            {
                createBubble(bubbleType.empty);
                _emptyTimeRandom = _emptyTimeRandom + _emptyTime;
            }
            if (newSecond && (int)(_time + 1) % _emptyTime == 0)
            {
                _emptyFlag = true;
            }
        }
    }
    /// <summary>
    /// Creates the prefab under UI Root at (0, -0.5, 0), hooks the tap handler, adds and tracks a
    /// `Paopao`, then configures it. `Random.Range(10, 14)` gives 10–13, so the size is 0.5, 0.55,
    /// 0.6 or 0.65.
    /// </summary>
    void createBubble(bubbleType type)
    {
        GameObject obj = Instantiate(Resources.Load("uiprefabs/paopao/paopao")) as GameObject;
        obj.transform.parent = GameObject.Find("UI Root").transform;
        obj.transform.position = new Vector3(0,-0.5f, 0);
        obj.transform.localScale = Vector3.one;
        UIEventListener.Get(obj).onClick = clickBubble;
        Paopao paopo = obj.AddComponent<Paopao>();
        _bubbleList.Add(paopo);
        int a = UnityEngine.Random.Range(10, 14);
        paopo.setPaoPao(type,a/20.0f);
        
    }
    /// <summary>
    /// Plays the bubble's name sound, pops it and stops tracking it. A bomb also pops every other
    /// bubble 0.3 s later.
    /// </summary>
    void paopaoBoom(GameObject go,bubbleType type = bubbleType.none)
    {
        Paopao obj = go.GetComponent<Paopao>();
        if (obj != null)
        {
            playSound(obj.getPaopaoName());
            obj.paopaoBoom();
            _bubbleList.Remove(obj);
            if (type == bubbleType.boom)
            {
                Invoke("paopaoBoomAll", 0.3f);
            }
        }
    }
    void paopaoBoomAll()
    {
        // Entries whose objects were already destroyed, such as bubbles that finished their path,
        // compare equal to null and are skipped.
        for (int i = 0; i < _bubbleList.Count; i++)
        {
            if(_bubbleList[i]!=null)
            {
                _bubbleList[i].paopaoBoom();
            }
            
        }
        _bubbleList.Clear();
    }

    void clickBubble(GameObject go)
    {
        Debug.Log("click"+go);
        // Disabling the collider stops a second tap on a bubble that is already popping.
        go.GetComponent<BoxCollider>().enabled = false;
        // Dispatches on the object name that `setPaoPao` assigned.
        switch(go.name)
        {
            case "boom":
                Debug.Log("点击炸弹");
                paopaoBoom(go,bubbleType.boom);
                break;
            default:
                paopaoBoom(go);
                break;
        }
    }
    /// <summary>
    /// This is the "lifechange" listener. Each missed bubble costs one life; at zero the game ends,
    /// and the leaves are redrawn in every case.
    /// </summary>
    void updateLife()
    {
        _life--;
        Debug.Log("------currLife " + _life);
        if(_life<=0)
        {
            _life = 0;
            SingletonMonoBase<SoundManage>.Instance.OnPlaySound("UISound/Game_win");
            _endBg.SetActive(true);
            _starEffect.SetActive(false);
            _starEffect.transform.localScale = Vector3.zero;
            _maskBg.SetActive(true);
            _pointEffect.SetActive(false);
            _pointEffect2.SetActive(false);
            _pointEffect.transform.localScale = Vector3.zero;
            _pointEffect2.transform.localScale = Vector3.zero; 
            _endBg.transform.localScale = Vector3.one*0.2f;
            // Seconds played, measured between whole-second real-time readings.
            gameTimeLabel.text =( (int)Time.realtimeSinceStartup - recordGameTime).ToString();
            iTween.ScaleTo(_endBg, iTween.Hash(
                "Scale", Vector3.one,
                "time", 0.3,
                "easetype", iTween.EaseType.easeOutBack,
                "oncompletetarget", this.gameObject,//使用oncomplete属性需要指明目标是谁
                "oncomplete", "starEffect"
                ));
            _candyTotal.text = "+"+_candy;
            _timeStop = true;
            // Uses `Destroy` directly, so these bubbles show no pop effect.
            for(int i = 0;i<_bubbleList.Count;i++)
            {
                if (_bubbleList[i] != null && _bubbleList[i].gameObject != null)
                {
                    Destroy(_bubbleList[i].gameObject);
                }
            }
            _bubbleList.Clear();
            
        }
        updateLife(_life);
    }

    

    void starEffect()
    {
        _starEffect.SetActive(true);
        iTween.ScaleTo(_starEffect, iTween.Hash(
           "Scale",Vector3.one,
           "time", 0.3,
           "easetype", iTween.EaseType.easeOutBack,
           "oncompletetarget", this.gameObject,//使用oncomplete属性需要指明目标是谁
           "oncomplete", "pointEffect"
           ));
        
    }
    void pointEffect()
    {
        _pointEffect.SetActive(true);
        _pointEffect2.SetActive(true);
        iTween.ScaleTo(_pointEffect, iTween.Hash(
           "Scale", Vector3.one,
           "time", 0.3,
           "easetype", iTween.EaseType.easeOutBack
           ));
        iTween.ScaleTo(_pointEffect2, iTween.Hash(
           "Scale", Vector3.one,
           "time", 0.3,
           "easetype", iTween.EaseType.easeOutBack
           ));

    }
    /// <summary>
    /// The "candychange" listener; the position is where the candy bubble popped.
    /// </summary>
    void updateCandy(Vector3 vo)
    {
        _candy++;
        createCount(vo);
    }

    void reStartGame(GameObject go)
    {
        // Saves this round's candy before `_candy` is reset; reversing the order would lose it.
        // The flags below reroll every spawn time from the new zero clock.
        updateCandy();
        _time = 0;
        _life = 5;
        _candy = 0;
        updateLife(_life);
        _timeStop = false;

        _numberFlag = true;
        _boomFlag = true;
        _candyFlag = true;
        _zimuFlag = true;
        _emptyFlag = true;
        _endBg.SetActive(false);
        _maskBg.SetActive(false);
       
    }
    /// <summary>
    /// 更新动作
    /// </summary>
    /// <param name="life"></param>
    void updateLife(int life)
    {
        // Leaves with an index below `life` are green and the rest are withered. For example, life
        // 3 with five leaves gives indices 0–2 green and 3–4 withered.
        for (int i = 0; i < _lifeList.Count; i++)
        {
            if (i > life - 1)
            {
                _lifeList[i].GetComponent<UISprite>().spriteName = "枯叶";
            }
            else
            {
                _lifeList[i].GetComponent<UISprite>().spriteName = "绿叶";
            }
        }
    }

    /// <summary>
    /// The label rises 0.1 over 0.7 s after a 0.3 s delay, and `Destroy` at 1.0 s removes it right
    /// as the move ends.
    /// </summary>
    void createCount(Vector3 vo)
    {
        GameObject obj = Instantiate(Resources.Load("uiprefabs/paopao/paopaocount")) as GameObject;
        obj.transform.parent = GameObject.Find("UI Root").transform;
        obj.transform.localScale = Vector3.one;
        obj.transform.position = vo;
        iTween.MoveTo(obj, iTween.Hash(
            "position", new Vector3(vo.x,vo.y+0.1f,vo.z),
            "time", 0.7f,
            
            "easetype", iTween.EaseType.linear,
            "Delay", 0.3f
            ));
        Destroy(obj, 1.0f);
    }

    void clickReturnBtn(GameObject go)
    {
        windowsClose();
    }

    void playSound(string stringName)
    {
        Debug.Log("playsound" + stringName);
        // Uses the bubble's name, so bubbles with no name load the path ending in "C_".
        string name = "Sounds/Common/Name/C_" + stringName;
        AudioClip clip = (AudioClip)Resources.Load(name, typeof(AudioClip));
        audio.clip = clip;
        audio.Play();
                       
    }


    
    #region"编辑器相关"
    /// <summary>
    /// 关闭面板
    /// </summary>
    void windowsClose()
    {
        // Saves candy before the scene changes; the flag is read elsewhere after loading the main
        // scene.
        updateCandy();
        GameManager.isWanYiWan = true;
        Application.LoadLevel(SceneName.Main);
    }
    /// <summary>
    /// Adds `_candy` to the stored total on every call. When offline it also adds to a pending
    /// record; otherwise it sends the amount through a coroutine. `reStartGame` zeroes `_candy`
    /// after calling this, so one round is not counted twice.
    /// </summary>
    void updateCandy()
    {
        Util.SetInt(Constance.CANDYCOUNT, Util.GetInt(Constance.CANDYCOUNT) + _candy);
        if(Application.internetReachability == NetworkReachability.NotReachable)
        {
            Util.SetInt(Constance.RECORDCANDY,Util.GetInt(Constance.RECORDCANDY) + _candy);
        }
        else
        {
            StartCoroutine(ConnectionToolPro.OnUpdateCandy("updateusercandy", PlayerPrefs.GetString(Constance.TELEPHONE), _candy.ToString(),
                Util.GetInt(Constance.CORRECTCOUNT).ToString(), Util.GetInt(Constance.ANSWERTOTAL).ToString(), "0", "5"));
        }
        
    }
    #endregion


}

/*
 * Controls one floating bubble. `PaopaoLogic` calls `setPaoPao` right after adding this component,
 * before `Start` runs; `setPaoPao` sets the kind and label and grows the bubble from 0.3 scale to
 * the given size. `Start` finds the child effects and starts an iTween path upward lasting 7 to 9
 * seconds. A tapped bubble goes through `paopaoBoom`, which shows an effect, may play a sound or
 * broadcast "candychange", and destroys the object after 0.4 s. A bubble that finishes its path
 * reaches `destoryPaopao`, which can broadcast "lifechange".
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class Paopao : MonoBehaviour {

    /// <summary>
    /// 气泡精灵
    /// </summary>
    UISprite _paopaoSprite;
    /// <summary>
    /// 气泡种类
    /// </summary>
    bubbleType _paopaoType;

    GameObject _count;

    /// <summary>
    /// 气泡飘的时间
    /// </summary>
    public int _flyTime;
    List<Vector3> path = new List<Vector3>();

    string _paopaoName;

    GameObject _effect;
    GameObject _effect1;
    GameObject _paopaoBG;
    /// <summary>
    /// Indexed by `Random.Range(0, 26)` in `setPaoPao`, so it must keep 26 entries; `_numberName`
    /// must likewise keep 10.
    /// </summary>
    string[] _zimuName = new string[]
    {
        "a","b","c","d","e","f","g","h","i","j","k","l","m","n","o","p","q","r","s","t","u","v","w","x","y","z"
    };
    string[] _numberName = new string[]
    {
        "zero","one","two","three","four","five","six","seven","eight","nine"
    };
    // Use this for initialization
    void Start() {
        _effect = transform.FindChild("effect").gameObject;
        _effect1 = transform.FindChild("effect1").gameObject;
        _paopaoBG = transform.FindChild("paopaoBg").gameObject;
        _effect.gameObject.SetActive(false);
        _effect1.gameObject.SetActive(false);
        // The int overload excludes its upper bound, so the flight lasts 7, 8 or 9 seconds.
        _flyTime = UnityEngine.Random.Range(7, 10);
        paopaoFly(_flyTime);
    }
    
	// Update is called once per frame
	void Update () {
        
	}
    /// <summary>
    /// 气泡爆炸
    /// </summary>
    public void paopaoBoom()
    {
        if (gameObject != null)
        {
            _paopaoBG.SetActive(false);
            // Stopping the tweens halts the flight where the bubble is, so the path's completion
            // callback that can cost a life does not run.
            iTween.Stop(gameObject);
            if (_paopaoType == bubbleType.candy)
            {
                // `PaopaoLogic.updateCandy` listens and shows a count label at this position.
                Messenger.Broadcast("candychange", this.transform.position);
                _effect.SetActive(true);
                SingletonMonoBase<SoundManage>.Instance.OnPlaySound("UISound/" + SoundName.Pao_PolieList[0]);
            }
            else if (_paopaoType == bubbleType.boom)
            {
                _effect1.SetActive(true);
                SingletonMonoBase<SoundManage>.Instance.OnPlaySound("UISound/" + SoundName.Pao_PolieList[1]);

            }
            else
            {
                _effect.SetActive(true);
            }
            // The delay leaves time for the effect to be seen before the object goes.
            Destroy(gameObject, 0.4f);
            
        }

    }
    
    /// <summary>
    /// 设置气泡
    /// </summary>
    /// <param name="type">气泡类型</param>
    /// <param name="size">气泡大小</param>
    public void setPaoPao(bubbleType type,float size)
    {
          //种类
          _paopaoType = type;
          //气泡大小
          transform.localScale = Vector3.one*0.3f;
          // The bubble grows from 0.3 to `size` over one second; `PaopaoLogic` passes sizes from
          // 0.5 to 0.65.
          iTween.ScaleTo(gameObject, Vector3.one*size, 1);
          _paopaoSprite = transform.Find("paopaoBg/name").GetComponent<UISprite>();
          switch(type)
          {
              case bubbleType.number:
                  gameObject.name = "number";
                  // Range 0–9, one index into `_numberName`.
                  int a = UnityEngine.Random.Range(0, 10);
                  _paopaoSprite.spriteName = _numberName[a];
                  _paopaoName = _numberName[a];
                  break;
              case bubbleType.boom:
                  gameObject.name = "boom";
                  _paopaoSprite.spriteName = "炸弹";
                  break;
              case bubbleType.candy:
                  gameObject.name = "candy";
                  _paopaoSprite.spriteName = "棒棒糖";
                  break;
              case bubbleType.zimu:
                  gameObject.name = "zimu";
                  int b = UnityEngine.Random.Range(0, 26);
                  _paopaoSprite.spriteName = _zimuName[b];
                  _paopaoName = _zimuName[b];
                  break;
            // An empty bubble hides its label. Bomb, candy and empty bubbles never set
            // `_paopaoName`, so `getPaopaoName` returns null for them.
            case bubbleType.empty:
                gameObject.name = "empty";
                _paopaoSprite.gameObject.SetActive(false);
                break;

          }
          // Resizes the label to the chosen sprite's native size.
          _paopaoSprite.MakePixelPerfect();
          Debug.Log("------------" + _paopaoName);
    }
    /// <summary>
    /// 气泡飘动
    /// </summary>
    /// <param name="time"></param>
    public void paopaoFly(int time)
    {
        path.Clear();
        path.Add(this.transform.position);
        // Adds four waypoints in rising bands. X falls in [-0.5, 0.49] and Y in [i × 0.2, i × 0.2
        // + 0.19]; for example, i = 3 gives a Y between 0.6 and 0.79. These are absolute
        // positions, not offsets from the start.
        for (int i = 0; i < 4; i++)
        {
            float a = UnityEngine.Random.Range(0, 100) - 50;
            float r = UnityEngine.Random.Range(1 * i * 20, 1 * (i + 1) * 20);
            path.Add(new Vector3(a / 100, r / 100, 0));
        }
        path.Add(new Vector3(0, 1.1f, 0));
        iTween.MoveTo(this.gameObject, iTween.Hash(
           "path", path.ToArray(),
           "time", time,
           "easetype", iTween.EaseType.linear,
           "oncompletetarget", this.gameObject,//使用oncomplete属性需要指明目标是谁
           "oncomplete", "destoryPaopao"
           ));
    }

    /// <summary>
    /// The name must match the "oncomplete" string passed to iTween. `Destroy` takes effect at the
    /// end of the frame, so the broadcast below still runs.
    /// </summary>
    void destoryPaopao()
    {
        Destroy(gameObject);
        if (_paopaoType == bubbleType.zimu || (int)_paopaoType == 0)
        {
            Messenger.Broadcast("lifechange");
        }
      
    }
    
    public string getPaopaoName()
    {
        return _paopaoName;
    }
    public Vector3 getPaopaoPos()
    {
        return this.transform.position;
    }
}

/*
 * Drives the Animator and AudioSource found among this object's children for an AR model.
 * PlayClickAnimation sets the "anim" flag and broadcasts a guide message. Update clears "anim"
 * again once a non-idle state has played to 90%. OnPlayAnimation maps the tapped object's tag to
 * one of three country animation bools, clearing the others first, and then fetches and plays the
 * matching introduction audio in a coroutine.
 */
using UnityEngine;
using DG.Tweening;

public class GuoBaoARGameState : MonoBehaviour {

	private Animator _animator;

	private AudioSource _audiosource;

    private GuoBaoARGameLogic _gamelogic;

    /// <summary>
    /// 点击触发动画的开关，表示只出发一次
    /// </summary>
    private bool clickSwitcher = false;

	void Start () {
		_animator = GetComponentInChildren<Animator> ();
		_audiosource = GetComponentInChildren<AudioSource> ();
        _gamelogic = GameObject.FindObjectOfType<GuoBaoARGameLogic>();
	}

    void Update() {

        // The Animator is looked up again every frame, so a child that is replaced after Start is
        // still found. When there is none, the frame is skipped.
        _animator = GetComponentInChildren<Animator>();

        if (_animator == null)
        {
            return;
        }

        //表示正在播放动画
        if (!_animator.GetCurrentAnimatorStateInfo(0).IsName("idle"))
        {
            //寻找动画是否播放完毕
            if (_animator.GetCurrentAnimatorStateInfo(0).normalizedTime >= 0.9f)
            {
                // Objects whose name contains "Map" are left with "anim" still set after the state
                // passes 90%, so their animation is not switched back by this code.
                if (gameObject.name.Contains("Map"))
                {
                    return;
                }
                // normalizedTime reaches 1 at the end of the first pass. A value such as 0.92 on a
                // one-shot clip therefore means it is nearly finished, and clearing "anim" here
                // lets the controller leave the state.
                _animator.SetBool("anim", false);
            }
        }
    }

    /// <summary>
    /// 点击国家响应函数
    /// </summary>
    /// <param name="obj">点击点对应的三国中的国家</param>
    public void OnPlayAnimation(GameObject obj)
    {
        UnityEngine.Debug.Log("播放动画：" + obj.tag);
        // The "map" bool and all three country bools are cleared first, so after this call at most
        // one country bool is true.
        resetAllAnimation();
        string _aniName = string.Empty;
        string _soundInfo = string.Empty;
		// Each animation name is the sound name plus "_A". For example, tag "body" gives "Wei_A"
		// and "Wei".
		switch (obj.tag) {
		case "head":
			_aniName = "Wu_A";
			_soundInfo = "Wu";
			break;
		case "return":
			_aniName = "Shu_A";
			_soundInfo = "Shu";
			break;
		case "body":
                _aniName = "Wei_A";
                _soundInfo = "Wei";
			break;
		default:
			break;
		}
		_animator.SetBool (_aniName, true);
		playCountryIntroduce (_soundInfo);
    }

	/// <summary>
	/// 重置所有的三国国家动画
	/// </summary>
	private void resetAllAnimation()
	{
		_animator.SetBool("map", false);

		_animator.SetBool("Shu_A", false);

		_animator.SetBool("Wu_A", false);

		_animator.SetBool("Wei_A", false);
	}

    /// <summary>
    /// 播放介绍国家地图的音频
    /// </summary>
    /// <param name="name"></param>
	private void playCountryIntroduce(string name)
	{
        UnityEngine.Debug.Log("播放国家介绍声音：" + name);
        AudioClip audioClip = Resources.Load("GuobaoARResources/GuoBaoARSounds/Introduce/bookOne_Map_" + name) as AudioClip;

        //==================加载声音
        StartCoroutine(FenlelixGameManager.DownLoad(Util.DataPath + "ThreeCountry/bookOne_Map_" + name + ".mp3", 
        loadFile => {

            if (loadFile.audioClip != null)
            {
                _audiosource.clip = loadFile.audioClip;
                // With linear rolloff, volume only starts to fall beyond minDistance, so a 10000
                // minimum keeps the clip at full volume at normal AR viewing distances.
                _audiosource.minDistance = 10000;
                _audiosource.maxDistance = 50000;
                _audiosource.rolloffMode = AudioRolloffMode.Linear;
                // The new clip is assigned either way, but Play is only called when the source is
                // not already playing.
                if (!_audiosource.isPlaying)
                {
                    _audiosource.Play();
                }
            }
            else
            {
                UnityEngine.Debug.Log("加载介绍声音出错！" + Util.DataPath + "ThreeCountry/bookOne_Map_" + name + ".mp3");
            }
        } ));
	}

    /// <summary>
    /// 播放触发动画，表示扫到了卡片时触发的动画
    /// </summary>
    public void PlayClickAnimation()
    {
        UnityEngine.Debug.Log("播放触发动画。。。");

        // Covers calls that arrive before Start or Update has cached the Animator.
        if (_animator == null)
        {
            _animator = GetComponentInChildren<Animator>();
        }
        _animator.SetBool("anim", true);
        // Tells Messenger listeners of "SHODGUIDE" the value false and "clik2" whenever the card
        // animation starts.
        Messenger.Broadcast<bool, string>("SHODGUIDE", false, "clik2");

    }

}

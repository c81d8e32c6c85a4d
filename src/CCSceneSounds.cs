/*
 * Drives a scene character's dialogue sound, the word model shown above it, and the "after" and
 * "song" bools on child animators whose names start with "CC_". Two counters pace the switches:
 * every fourth AnimationControll call sets after on, and every fifteenth AnimationControolSecond
 * call switches back to song. Every second such switch back stops the parent's SceneSongGamestate
 * song. Audio is stopped whenever GameManager reports a UI is showing.
 */
using UnityEngine;
using System.Collections;

public class CCSceneSounds : MonoBehaviour {

	UIManager _uimanager;

	AudioSource _as;

	Animator _animator;

	string _key;

	SceneGameState _gamestate;

	GameObject _words;

	int FirstCount;//第一次性的控制键

	int SecondCount;//第二个词组的控制键

	int songOverCount;//歌唱结束控制器

	void Start () {

		_uimanager = UIManager.getInstance();
		_as = gameObject.GetComponent<AudioSource>();
		_animator = gameObject.GetComponent<Animator>();
		// _key is set only when the parent's name is longer than six characters and holds the rest
		// of the name; a parent named "ABCDEFxyz" gives "xyz".
		if (gameObject.transform.parent.gameObject.name.Length > 6){
			_key = gameObject.transform.parent.gameObject.name.Substring(6);
		}
    }

	void Update(){
		// Stop rather than Pause, so the clip restarts from the beginning on the next Play;
		// nothing here restarts it.
		if (GameManager._isAnyUIshow && _as.isPlaying) {
			_as.Stop();
		}
	}

	//播放CC情景对话
	public void PlaySceneSounds(){
		AudioClip clip = null;
		// When no clip is stored under "CC_" plus the parent's name, the clip is set to null and
		// Play makes no sound.
		if (MagicFruitsEnglishGameLogic._DictSounds.ContainsKey ("CC_" + transform.parent.name)) {
			clip = MagicFruitsEnglishGameLogic._DictSounds ["CC_" + transform.parent.name];
		}
		_as.clip = clip;
		_as.Play ();
	}


    //骨骼动画播放一次后，自动结束,歌词播放完成后，会播放骨骼动画
	public void AnimationControll(){

        // Calls 1 to 3 change nothing; the fourth call sets after true and song false on every
        // "CC_" animator, and the counter then drops back to 0.
        FirstCount++;

		// GetComponentsInChildren also returns an Animator on this object itself, if it has one.
		Animator[] _animators = gameObject.GetComponentsInChildren<Animator>();
		foreach(Animator _animator in _animators)
        {
			if(_animator.name.StartsWith("CC_"))
            {

                if (FirstCount < 4) {
                    continue;
                }

                _animator.SetBool("after",true);
                _animator.SetBool("song",false);

            }
        }
        if (FirstCount >= 4) {
            FirstCount = 0;
        }
     }


    /// <summary>
    /// 播放游戏情景对话歌曲
    /// </summary>
    public void PlayScenSong()
    {
        Debug.LogError("play scene song..................");
        transform.parent.GetComponent<SceneSongGamestate>()._issinging = true;
    }


    /// <summary>
    /// 停止播放游戏情景对话歌曲
    /// </summary>
    public void StopSceneSong()
    {
       transform.parent.GetComponent<SceneSongGamestate>().StopSong();
    }


    //歌词播放完成后，会播放骨骼动画
    public void AnimationControolSecond()
    {
        SecondCount++;

        Animator[] _animators = gameObject.GetComponentsInChildren<Animator>();

        Debug.LogError("secondCount ===="+SecondCount);
        // Calls 1 to 14 set after true. The fifteenth call resets the counter, counts one
        // song-over, and puts the "CC_" animators back to song.
        bool backToSong = SecondCount >= 15;
        if (backToSong) {
            SecondCount = 0;
            AnimationControllerSongOver();
        }
        foreach (Animator _animator in _animators)
        {
            if (_animator.name.StartsWith("CC_"))
            {  
                if (!backToSong)
                {
                   
                    _animator.SetBool("after", true);
                }
                else {
                    _animator.SetBool("after",false);
                    _animator.SetBool("song",true);
                }
               
            }
        }

    }

	//骨骼动画循环播放次数，歌词播放完成关闭不运行
	public void AnimationControllerSongOver(){
		// Only every second call stops the song: the count goes 1 and nothing happens, then 2
		// resets it to 0 and stops. That is once per 30 calls of AnimationControolSecond.
		songOverCount++;

		if (songOverCount > 1) {
			songOverCount = 0;

			StopSceneSong();
		}
	}

	public void AnimationControllerSongStart(){
	}

	//显示words
	public void ShowWords()
	{
		// The word asset, named "CC_" plus the parent's name, is placed under the first child at z
		// 0.37 and bounces from scale 0.001 to 0.3 in 0.2 s.
		StartCoroutine(FenlelixGameManager.DownLoad(Util.DataPath + "MagicFruitsEnglish/" + "CC_" + transform.parent.name + ".assetbundle",(serverVersion) => {
			AssetBundle assetBundle = serverVersion.assetBundle;
			UnityEngine.Object obj = assetBundle.Load("CC_" + transform.parent.name,typeof(GameObject));
			if(obj != null) {
				_words = Instantiate(obj) as GameObject;

				Log.Debug("CC Scene_words ==="+transform.GetChild(0).transform);
				_words.transform.parent = transform.GetChild (0).transform;

				_words.transform.localScale = Vector3.one * 0.001f;
				_words.transform.localPosition = new Vector3 (0, 0, 0.37f);
				Debug.LogError("words ===" + _words);

				Hashtable table = new Hashtable();
				table.Add("easeType",iTween.EaseType.easeOutBounce);     //easeOutBounce
				table.Add("time",0.2f);
				table.Add("scale",Vector3.one * 0.3f);
				iTween.ScaleTo(_words.gameObject,table);
			}
			assetBundle.Unload(false);
		}));
	}

	//隐藏words
	public void HideWords()
	{
		if (_words != null) 
        {
			// The 0.6 s delay leaves the words visible briefly before they are destroyed.
			Destroy (_words, 0.6f);
		}
	}
		
}

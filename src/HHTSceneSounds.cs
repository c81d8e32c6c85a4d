/*
 * Plays a scene character's dialogue and a scream clip from the shared sound dictionary, and shows
 * or hides the word model tied to the parent's name. Sound lookups use the indexer, so the clips
 * must already be loaded or the call throws KeyNotFoundException. Audio is paused whenever
 * GameManager reports a UI is showing.
 */
using UnityEngine;
using System.Collections;


public class HHTSceneSounds : MonoBehaviour {

	UIManager _uimanager;

	AudioSource _as;

	Animator _animator;

	string _key;

	SceneGameState _gamestate;

	GameObject _words;
	
	void Start () {

        _uimanager = UIManager.getInstance();
        _as = gameObject.GetComponent<AudioSource>();
        _animator = gameObject.GetComponent<Animator>();
        // The parent's name needs at least six characters, or Substring throws; exactly six gives
        // an empty key.
        _key = gameObject.transform.parent.gameObject.name.Substring(6);
    }

	void Update(){
		if (GameManager._isAnyUIshow && _as.isPlaying) {
			// Paused rather than stopped, but nothing in this class resumes it.
			_as.Pause();
		}
	}

	public void PlayScreaming(){
		AudioClip clip =  MagicFruitsEnglishGameLogic._DictSounds["ourch"];
		
		_as.clip = clip;
		_as.Play();
	}

	//播放本节HHT情景对话
	public void PlaySceneSounds(){
        Debug.LogError("HHT_" + gameObject.transform.parent.name + "HHT 播放情景对话。。。。");
        AudioClip clip = MagicFruitsEnglishGameLogic._DictSounds["HHT_" + gameObject.transform.parent.name];
		_as.clip = clip;
		_as.Play();
	}

	//显示words
	public void ShowWords()
    {
       
        // Same layout as the CC version except the starting scale: placed under the first child at
        // z 0.37, growing from 0.01 to 0.3 with a bounce over 0.2 s.
        StartCoroutine(FenlelixGameManager.DownLoad(Util.DataPath + "MagicFruitsEnglish/" + "HHT_" + transform.parent.name + ".assetbundle",(serverVersion) => {
            AssetBundle assetBundle = serverVersion.assetBundle;
            UnityEngine.Object obj = assetBundle.Load("HHT_" + transform.parent.name,typeof(GameObject));
            if(obj != null) {
                _words = Instantiate(obj) as GameObject;
                _words.transform.parent = transform.GetChild (0).transform;
                _words.transform.localScale = Vector3.one * 0.01f;
                _words.transform.localPosition = new Vector3 (0, 0, 0.37f);
                Debug.LogError(" HHT words ===" + _words);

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
    public void HideWords(){
		if (_words != null) {
			Destroy (_words, 0.6f);
		}
	}
		
}

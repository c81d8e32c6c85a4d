/*
 * Plays one dialogue clip on demand and stops it on every frame while GameManager._isAnyUIshow is
 * true. Start caches this object's AudioSource, so the object needs one and Start must run before
 * PlayPiQiuSounds.
 */
using UnityEngine;

public class piqiuSceneSounds : MonoBehaviour {
    private UIManager _uimanager;
    private AudioSource _as;
	// Use this for initialization
	void Start () {
        _uimanager = UIManager.getInstance();
        _as = gameObject.GetComponent<AudioSource>();
	}
	
	// Update is called once per frame
	void Update () {
        if (GameManager._isAnyUIshow)
        {
            if (_as.isPlaying)
            {
                _as.Stop();
            }
        }
	}
    /// <summary>
    /// 播放皮球的情景对话
    /// </summary>
    public void PlayPiQiuSounds()
    {
        // Requires the object to have a parent, since the log line reads its name.
        Debug.LogError(gameObject.transform.parent.name + "piqiu 播放情景对话。。。。");
        AudioClip c = null;
        // A missing "papapa" key leaves the clip null instead of throwing.
        if (MagicFruitsEnglishGameLogic._DictSounds.ContainsKey("papapa"))
        {
            c = MagicFruitsEnglishGameLogic._DictSounds["papapa"];
        }
        _as.clip = c;
        if (_as.isPlaying)
        {
            _as.Stop();
        }
        _as.Play();
        
    }
}

/*
 * Plays a sound for an animation on this object's AudioSource. The file path is built from the
 * parent object's name and an optional type, the file is loaded through
 * FenlelixGameManager.DownLoad, and the clip is played when the load calls back.
 */
using UnityEngine;

public class GuoBaoARSoundsEffectController : MonoBehaviour {

    AudioSource _audioSource;
    AudioClip _ac;
    string _basePath = "GuoBaoARResources/GuoBaoARSounds/";
    void Start()
    {
        _audioSource = GetComponent<AudioSource>();
      
    }

    // Update is called once per frame
    void Update()
    {

    }

    /// <summary>
    /// 播放动画时候的音效
    /// </summary>
    /// <param name="type"></param>
    public void PlayAnimationSoundEffect(string type)
    {
        // Fetched again here because a call can arrive before Start has run.
        if (_audioSource == null)
        {
            _audioSource = GetComponent<AudioSource>();
        }
        Animator animator = GetComponentInChildren<Animator>();
        string path = string.Empty;

        // Example: parent "Hero(Clone)" with type "attack" gives
        // ThreeCountry/Hero(Clone)_ATTACK.mp3, and the Replace below turns it into
        // Hero_ATTACK.mp3. An empty type gives Hero.mp3. The object must have a parent.
        if (string.IsNullOrEmpty(type))
        {
            path = Util.DataPath + "ThreeCountry/" + gameObject.transform.parent.name + ".mp3";
        }
        else
        {
            path = Util.DataPath + "ThreeCountry/" + gameObject.transform.parent.name + "_" + type.ToUpper() + ".mp3";
        }
        path = path.Replace("(Clone)", string.Empty);//确保路径下的文件是对的
        StartCoroutine(FenlelixGameManager.DownLoad(path, (loadFile) =>
        {
            if (loadFile.audioClip != null)
            {
                _audioSource.clip = loadFile.audioClip;
                _audioSource.minDistance = 10000;
                _audioSource.maxDistance = 50000;
                _audioSource.rolloffMode = AudioRolloffMode.Linear;
                // A pitch of 0.6666667 plays the clip at two thirds speed, so it sounds lower and
                // lasts 1.5 times as long.
                _audioSource.pitch = 0.6666667f;
                _audioSource.volume = 0.2f;
                if (_audioSource.isPlaying)
                {
                    _audioSource.Stop();
                }
                _audioSource.Play();
            }
            else
            {
                Debug.Log("错误的路径" + path);
            }
        }));

    }

    /// <summary>
    /// Assumes _audioSource was already set by Start or by an earlier play call.
    /// </summary>
    public void StopAnimationSoundEffect()
    {
        if (_audioSource.isPlaying)
        {
            _audioSource.Stop();
        }
    }

}

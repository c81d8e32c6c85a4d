/*
 * Plays audio on two AudioSources added to the main camera: one for name voices and one for other
 * sounds. Clips come from the "Music" asset bundle, which starts loading on the first Instance
 * access. Loaded clips are cached in _musicDc by path. _musicNameList keeps insertion order, so
 * the oldest entry is evicted once MusicCountLimit is reached. Coroutines handle three delays:
 * waiting for the bundle, firing end-of-clip callbacks, and stopping looped sounds. Stop and the
 * name-voice methods cancel all of these coroutines at once.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class LANNOTROMusicManager : MonoBehaviour
{
    private static LANNOTROMusicManager _instance;
    public static LANNOTROMusicManager Instance
    {
        get
        {
            if (_instance == null)
            {
                // Needs Camera.main to exist. The singleton lives on that camera's GameObject.
                _instance = Camera.main.gameObject.AddComponent<LANNOTROMusicManager>();
                _instance._initMusic();
            }
            return _instance;
        }
    }

    private MyAssetBundle _assetBundle;
    private AudioSource _nameAudio;
    private AudioSource _otherAudio;
    private Coroutine _otherLoopRoutine;
    private Dictionary<string, AudioClip> _musicDc = new Dictionary<string, AudioClip>();
    private List<string> _musicNameList = new List<string>();  //储存已加载的动物声音名称
    /// <summary>
    /// Eviction is first-in first-out. With the limit at 50, the 51st new path removes the first
    /// path that was cached.
    /// </summary>
    public int MusicCountLimit = 50;  //加载音乐上限

    void _initMusic()
    {
        _nameAudio = gameObject.AddComponent<AudioSource>();
        _otherAudio = gameObject.AddComponent<AudioSource>();
        // Loading is asynchronous; until the callback runs _assetBundle is null and any other Play call
        // that misses the cache dereferences it.
        MyAssetBundle.Load("Music", (ab) => { _assetBundle = ab; });
    }

    /// <summary>
    /// 有动物名字的音乐
    /// </summary>
    public void PlayMusic(string musicPath)
    {
        _nameAudio.Stop();
        AudioClip audio;
        if (_musicDc.ContainsKey(musicPath))
        {
            audio = _musicDc[musicPath];
        }
        else
        {
            // Before the bundle arrives, playWhenLoaded polls once per frame and then repeats this
            // same call.
            if (_assetBundle == null) { StartCoroutine(playWhenLoaded(musicPath)); return; }
            audio = _assetBundle.Load<AudioClip>(musicPath);
            if (audio == null) return;

            if (_musicNameList.Count >= MusicCountLimit)
            {
                string removeName = _musicNameList[0];
                _musicDc.Remove(removeName);
                _musicNameList.RemoveAt(0);
            }
            _musicNameList.Add(musicPath);
            //加载新的声音
            _musicDc.Add(musicPath, audio);
        }

        // Cancels every coroutine on this component: a pending callback wait, a pending
        // playWhenLoaded, or the loop timer.
        StopAllCoroutines();
        this._nameAudio.clip = audio;
        _nameAudio.Play();
    }

    /// <summary>
    /// 有动物名字的音乐
    /// </summary>
    public void PlayMusic(string musicPath, System.Action callback, bool isAgain = false)
    {
        AudioClip clip;
        if (_musicDc.ContainsKey(musicPath))
        {
            clip = _musicDc[musicPath];
        }
        else
        {
            clip = _assetBundle.Load<AudioClip>(musicPath);
            if (clip == null) return;
            // The clip goes into _musicDc but not into _musicNameList, so the eviction in the
            // other methods never removes it.
            _musicDc.Add(musicPath, clip);
        }
        _nameAudio.Stop();
        this._nameAudio.clip = clip;
        _nameAudio.Play();

        StopAllCoroutines();
        // The callback fires after the clip length, plus 0.6 s when isAgain is set. For example, a
        // 2.4 s clip with isAgain fires after 3.0 s.
        StartCoroutine(waitToEnd(callback, clip.length, isAgain));
    }

    public void PlayOtherMusic(string musicPath, bool isLoop = false)
    {
        _otherAudio.Stop();
        AudioClip audio;
        if (_musicDc.ContainsKey(musicPath))
        {
            audio = _musicDc[musicPath];
        }
        else
        {
            audio = _assetBundle.Load<AudioClip>(musicPath);
            if (audio == null) return;
            if (_musicNameList.Count >= MusicCountLimit)
            {
                string removeName = _musicNameList[0];
                _musicDc.Remove(removeName);
                _musicNameList.RemoveAt(0);
            }
            _musicNameList.Add(musicPath);
            //加载新的声音
            _musicDc.Add(musicPath, audio);
        }

        // Only the previous loop timer is stopped here, so a callback waiting from PlayMusic still
        // fires.
        if (_otherLoopRoutine != null) StopCoroutine(_otherLoopRoutine);
        _otherAudio.loop = isLoop;
        _otherAudio.clip = audio;
        _otherAudio.Play();

        if (isLoop)
        {
            // A looped sound is stopped after 5 seconds, whatever the clip's length.
            _otherLoopRoutine = StartCoroutine(waitToEnd(() => { _otherAudio.Stop(); _otherAudio.loop = false; }, 5, false));
        }
    }

    public void PlayResourceSounds(string path)
    {
        Stop();
        // Loaded from Resources rather than the bundle, and not cached.
        _otherAudio.clip = Resources.Load<AudioClip>(path);
        _otherAudio.loop = false;
        _otherAudio.Play();
    }

    public void Stop()
    {
        // Also cancels a pending PlayMusic callback, so that callback never runs.
        StopAllCoroutines();
        _nameAudio.Stop();
        _otherAudio.Stop();
    }

    public void StopOtherAudio()
    {
        _otherAudio.Stop();
    }

    public bool IsNameVoicePlaying()
    {
        return _nameAudio.isPlaying;
    }

    private IEnumerator playWhenLoaded(string musicPath)
    {
        while (_assetBundle == null) yield return null;
        PlayMusic(musicPath);
    }

    IEnumerator waitToEnd(System.Action callback, float time, bool isAgain)
    {
        time = isAgain ? time + 0.6f : time; //重复动物音频需要加多0.6秒
        yield return new WaitForSeconds(time);
        if (callback != null) callback();
    }

}

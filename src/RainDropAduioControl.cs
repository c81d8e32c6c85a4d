/*
 * Plays a narration clip chosen by the last recognised page and, once that clip's length has
 * passed, pauses the video and shows the pause button. Start looks up the video controller and
 * main UI once, and adds an AudioSource to the model held by RainyDropGameManager. PlaySound picks
 * the clip and starts StopVideo to time the pause.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class RainDropAduioControl : MonoBehaviour {

    private AudioSource _audio;
    private RainDropVideoController _videoControl;
    private RainDropGameMainUI _gameMainUi;
    // Use this for initialization
    void Start () {
        _videoControl = FindObjectOfType<RainDropVideoController>();
        _gameMainUi = FindObjectOfType<RainDropGameMainUI>();
        // _currShowModel must be set before Start runs, because the AudioSource is added to that
        // model's object rather than to this one.
        _audio = RainyDropGameManager.Inst._currShowModel.gameObject.AddComponent<AudioSource>();
        _audio.playOnAwake = true;
	}
	
	// Update is called once per frame
	void Update () {
	    
	}

    public AudioClip loadAudioClip(string path)
    {
        return Resources.Load(path)as AudioClip;

    }

    public void PlaySound()
    {
        // Only these five names change the clip; any other non-empty name plays again whatever
        // clip an earlier call set.
        switch(RainyDropGameManager.Inst.lastTarget)
        {
            case "audiofirst":
                _audio.clip = loadAudioClip("Sounds/audiofirst");
                break;
            case "audiosecond":
                _audio.clip = loadAudioClip("Sounds/audiosecond");
                break;
            case "audiothird":
                _audio.clip = loadAudioClip("Sounds/audiothird");
                break;
            case "audiofour":
                _audio.clip = loadAudioClip("Sounds/audiofour");
                break;
            case "audiofive":
                _audio.clip = loadAudioClip("Sounds/audiofive");
                break;
        }

        if (!string.IsNullOrEmpty(RainyDropGameManager.Inst.lastTarget))
        {
            _audio.PlayOneShot(_audio.clip);
            // The pause waits for the clip's length, because PlayOneShot returns at once. For
            // example, a 12.5 s clip pauses the video 12.5 s after the sound starts.
            StartCoroutine(StopVideo(_audio.clip.length));

        }
    }
    IEnumerator StopVideo(float t)
    {
        yield return new WaitForSeconds(t);
        if (_videoControl != null)
        {
           
            Debug.Log("videocontrol not null;");
            _videoControl.PuaseVideo();
        }
        else
        {
           
            Debug.Log("videocontrol null");
        }
        if (_gameMainUi != null)
        {
           
            Debug.Log("gamemainui not null");
            _gameMainUi._pauseBtn.SetActive(true);
        }
        else
        {
          
            Debug.Log("gamemainui null");
        }
    
    }
        
}

/*
 * Plays short UI sounds looked up by name under UISounds/mainSounds in Resources, through the
 * AudioSource taken from this GameObject in Start. OnPlaySound must therefore run after Start.
 */
using UnityEngine;
using System;

public class SoundManage : SingletonMonoBase<SoundManage> {
	public AudioSource m_audioSource;

	private AudioClip soundclip;

	void Start()
	{
		m_audioSource=gameObject.GetComponent<AudioSource>();
	}

	/// <summary>
	/// Plays the named sound.
	/// </summary>
	/// <param name="soundName">Sound name.</param>
    public void OnPlaySound(string soundName, Action<string, float> playSoundEnd = null)
	{
		soundclip = Resources.Load("UISounds/mainSounds/"+soundName, typeof(AudioClip)) as AudioClip;
		if(soundclip!=null)
		{
			m_audioSource.clip = soundclip;
			m_audioSource.PlayOneShot(soundclip);
            if (playSoundEnd != null)
            {
                // The callback runs immediately after playback starts, with the name and the clip
                // length in seconds. It is skipped when the clip is not found.
                playSoundEnd(soundName, m_audioSource.clip.length);
            }
        }
        else
        {
            Log.Error("not find SoundName---------" + soundName);
        }
		
	}

}

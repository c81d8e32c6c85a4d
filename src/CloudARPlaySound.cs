/*
 * Plays a pair of clips on this object's AudioSource for each PlaySound message: the first clip,
 * then the second after the first's length. StopSound cancels the pending second clip and silences
 * the source.
 */
using UnityEngine;
using System.Collections;

public class CloudARPlaySound : MonoBehaviour {

    AudioSource _audioSource;
    AudioClip _nameSound;
    AudioClip _jieshaoSound;

	void Start () 
	{
        _audioSource = gameObject.GetComponent<AudioSource>();
        //播放图片名称发音拼音 / 所带标签
        Messenger.AddListener<AudioClip, AudioClip>(DefineMessageID.PlaySound.ToString(), OnPlaySound);
        //停止所有声音
        Messenger.AddListener(DefineMessageID.StopSound.ToString(), OnStopSound);
	}
    void OnPlaySound(AudioClip nameSound1, AudioClip jieshaoSound1)
    {
        StartCoroutine(playSound(nameSound1, jieshaoSound1));
    }
    IEnumerator playSound(AudioClip nameSound,AudioClip jieshaoSound)
    {
        // With no first clip, neither clip plays.
        if (nameSound == null)
        {
            yield break;
        }
        _audioSource.clip = nameSound;
        _audioSource.Play();
        yield return new WaitForSeconds(nameSound.length);
        _audioSource.clip = jieshaoSound;
        _audioSource.Play();
    }
    /// <summary>
    /// 停止所有声音
    /// </summary>
    void OnStopSound()
    {
        // Stopping coroutines first keeps a waiting playSound from starting the second clip.
        StopAllCoroutines();
        _audioSource.Stop();
    }
	// Update is called once per frame
	void Update () 
	{
	}
}

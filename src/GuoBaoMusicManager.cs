/*
 * Plays sound clips loaded from the data folder's ThreeCountry directory through one AudioSource
 * on the main camera, and caches each loaded clip by its path. The Instance getter creates the
 * component on first use and adds an AudioSource if there is none. Each play method uses a cached
 * clip at once, or downloads it through FenlelixGameManager.DownLoad and caches it on success; a
 * failed load only logs. PlayMusic stops current sound first, its callback overload also times the
 * clip, and PlayMusicOneShot overlaps whatever is playing.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class GuoBaoMusicManager : MonoBehaviour {

	private static GuoBaoMusicManager _instance;

	/// <summary>
	/// Keyed by the relative path given to the play methods; entries are never removed.
	/// </summary>
	private Dictionary<string, AudioClip> _musicDc = new Dictionary<string, AudioClip>();

	public static GuoBaoMusicManager Instance
	{
		get {
			if (_instance == null)
			{
				// Camera.main must exist on first access; _initMusic runs right after so an
				// AudioSource is present before any play call.
				_instance = Camera.main.gameObject.AddComponent<GuoBaoMusicManager>();
				_instance._initMusic();
			}
			return _instance;
		}
	}

	private void _initMusic(){
		AudioSource bgmSource = gameObject.GetComponent<AudioSource>();
		if (bgmSource == null)
		{
			gameObject.AddComponent<AudioSource>();
		}
	}

	public void PlayMusic(string musicPath){
		AudioClip _ac;
		if (_musicDc.ContainsKey(musicPath))
		{
			_ac = _musicDc[musicPath];
			audio.Stop();
			audio.PlayOneShot(_ac);
		}
		else
		{
			StartCoroutine(FenlelixGameManager.DownLoad(Util.DataPath + "ThreeCountry/" + musicPath, delegate(WWW loadFile) {
				if (loadFile.audioClip != null)
				{
					_ac = loadFile.audioClip;
					_musicDc.Add(musicPath, _ac);
					audio.Stop();
					audio.PlayOneShot(_ac);
				}
				else
				{
					Debug.Log("加载介绍声音出错！" + Util.DataPath + "ThreeCountry/" + musicPath);
				}
			}) );
		}
	}

	public void PlayMusic(string musicPath, System.Action callback){
		AudioClip _ac;
		if (_musicDc.ContainsKey(musicPath))
		{
			_ac = _musicDc[musicPath];
			audio.Stop();
			audio.PlayOneShot(_ac);
			// Cancels a pending waitToEnd from an earlier call so only the latest callback fires;
			// this also cancels download coroutines running on this component.
			StopAllCoroutines();
			// The callback fires after the clip's length in seconds, e.g. 2.5 s for a 2.5 s clip.
			StartCoroutine(waitToEnd(callback, _ac.length));
		}
		else
		{
			StartCoroutine(FenlelixGameManager.DownLoad(Util.DataPath + "ThreeCountry/" + musicPath, delegate(WWW loadFile) {
				if (loadFile.audioClip != null)
				{
					_ac = loadFile.audioClip;
					_musicDc.Add(musicPath, _ac);
					audio.PlayOneShot(_ac);
					audio.Stop();
					audio.PlayOneShot(_ac);
					StopAllCoroutines();
					StartCoroutine(waitToEnd(callback, _ac.length));
				}
				else
				{
					Debug.Log("加载介绍声音出错！" + Util.DataPath + "ThreeCountry/" + musicPath);
				}
			}) );
		}
	}

	/// <summary>
	/// Does not stop the source first, so this clip layers over the current sound.
	/// </summary>
	public void PlayMusicOneShot(string musicPath){
		AudioClip _ac;
		if (_musicDc.ContainsKey(musicPath))
		{
			_ac = _musicDc[musicPath];
			audio.PlayOneShot(_ac);
		}
		else
		{
			StartCoroutine(FenlelixGameManager.DownLoad(Util.DataPath + "ThreeCountry/" + musicPath, delegate(WWW loadFile) {
				if (loadFile.audioClip != null)
				{
					_ac = loadFile.audioClip;
					_musicDc.Add(musicPath, _ac);
					audio.PlayOneShot(_ac);
				}
				else
				{
					Debug.Log("加载介绍声音出错！" + Util.DataPath + "ThreeCountry/" + musicPath);
				}
			}) );
		}
	}

	public void Stop(){
		audio.Stop();
	}

	private IEnumerator waitToEnd(System.Action callback, float time){
		yield return new WaitForSeconds(time);
		if (callback != null)
		{
			callback();
		}
	}
}

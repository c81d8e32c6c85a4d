/*
 * Plays a clip loaded by name from Resources through the assigned AudioSource, stopping current
 * playback first.
 */
using UnityEngine;

public class OtherPageCOntroller : MonoBehaviour {
	public AudioSource _audio;
	private AudioClip _clip;

	void Start () {

	}

	void Update () {
	
	}

	public void playSound(string soundName){
		if (!string.IsNullOrEmpty(soundName)) {
			// A null or empty name, or an asset that fails to load, plays nothing.
			string _s = "xxx" + soundName;
			Object _clipObj = UnityEngine.Resources.Load(_s);
			if (_clipObj != null) {
				_clip = Instantiate(_clipObj) as AudioClip;
				if (_clip != null) {
					if (_audio.isPlaying) {
						_audio.Stop();
					}
					_audio.PlayOneShot(_clip);
				}
			}
		}
	}

	public void stopSound(){
		if (_audio.isPlaying) {
			_audio.Stop();
		}
	}

}

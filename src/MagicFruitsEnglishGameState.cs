/*
 * Attaches to a model that flips its Animator's "anim" bool on each tap, plays a voice clip looked
 * up by its own name in the shared sound dictionary, and destroys itself when the application
 * pauses.
 */
using UnityEngine;
using System.Collections;

public class MagicFruitsEnglishGameState : MonoBehaviour {

	Animator _animator;
    MeshRenderer skyShadow;
    AudioClip _clip;

    // Use this for initialization
    void Start () {
		_animator = GetComponentInChildren<Animator>();
       
	}

	void OnApplicationPause(bool pause)
	{
		if (pause)
		{
			if (this.gameObject != null) {
				Destroy(this.gameObject);
			}			
		}
	}
	
	// Update is called once per frame
	void Update () {
       
    }

	public void OnPlayAnimation(GameObject g){
		// Each tap inverts the current value, so two taps return the animator to where it started.
		_animator.SetBool("anim",!_animator.GetBool("anim"));
	}

	//动物声音
	IEnumerator OnSetAnimationProperty() {
		AudioSource ad = this.gameObject.GetComponent<AudioSource>();
        
		if (ad != null) {
			ad.Play();
		}
		// After playing any attached sound, the animation is held for 5 seconds and then switched
		// off.
		yield return new WaitForSeconds(5.0f);
		_animator.SetBool("anim",false);
	}

    //播放声音
    public void playAnimalSound() {

        if(audio == null) {
            gameObject.AddComponent<AudioSource>();
        }
        // Looked up once and cached; the object's name must be a key in the dictionary, or the
        // indexer throws.
        if(_clip == null) {
            _clip = MagicFruitsEnglishGameLogic._DictSounds[gameObject.name];
        }
        audio.PlayOneShot(_clip);
        Debug.Log("播放配音：" + gameObject.name);
    }

}

/*
 * Plays one model's Animator state and voice clip according to GameManager.s_AnimalCategroy.
 * OnPlayAnimation forces the category's state and sets a bool. Update then clears that bool once
 * normalizedTime reaches 1 (0.9 for Traffic), so the motion runs once. Objects flagged special
 * skip that check and rely on OnSetAnimationProperty, which clears "zou" after 5 seconds. Insects
 * are the reverse: Update handles the flagged one, and the coroutine handles the rest.
 * playAnimalSound downloads "<object name>.mp3" and plays it.
 */
using UnityEngine;
using System.Collections;

public class GameState : MonoBehaviour {
	
	private Animator _animator;
	private MeshRenderer skyShadow;
	GameObject shiwulongs;
	/// <summary>
	/// When the Land, Ocean or Dinosaur flag is true, Update skips its per-frame reset for that
	/// category; the Insect flag instead enables it.
	/// </summary>
	private bool isSpecialLand = false;//陆地上需要特殊处理的动物
	private bool isSpecialOcean = false;//海洋里需要特殊处理的动物
	private bool isSpecialDinosaur = false;//恐龙里需要特殊处理的动物
	private bool isSpecialInsect = false;//昆虫里需要特殊处理的动物

	private AudioClip _clip;
	// Use this for initialization
	void Start ()
	{
		// For "jiaobi" and "bawang", the "kldw_shiwulong" child under the model is hidden until a
		// Dinosaur animation shows it.
		_animator = GetComponentInChildren < Animator > ();
		if (gameObject.name.Equals ("jiaobi")) {
			shiwulongs = gameObject.transform.FindChild ("kldw_jiaobi_model").transform.FindChild ("kldw_shiwulong").gameObject;
			shiwulongs.SetActive (false);
		}else if(gameObject.name.Equals ("bawang")) {
			shiwulongs = gameObject.transform.FindChild ("kldw_bawanglong_model").transform.FindChild ("kldw_shiwulong").gameObject;
			shiwulongs.SetActive (false);
		}
	}

	// Update is called once per frame
	void Update ()
	{
		// Ocean watches state "you" but clears the "zou" bool, which OnPlayAnimation set.
		if (isSpecialOcean == false && GameManager.s_AnimalCategroy.Equals ("Ocean")) {
			if (_animator.GetCurrentAnimatorStateInfo (0).IsName ("you")) {
				if (_animator.GetCurrentAnimatorStateInfo (0).normalizedTime >= 1) {
					_animator.SetBool ("zou", false);
				}
			}
		} 
		
		if (isSpecialDinosaur == false && GameManager.s_AnimalCategroy.Equals ("Dinosaur")) {
			if (_animator.GetCurrentAnimatorStateInfo(0).IsName ("zou")) {
				if (_animator.GetCurrentAnimatorStateInfo (0).normalizedTime >= 1) {
					_animator.SetBool ("zou",false);
					// The hidden companion object is shown only for "jiaobi" and "bawang", and is
					// hidden again when "zou" finishes.
					if (shiwulongs != null) {
						shiwulongs.SetActive(false);
					}
				}
			} 
		}
		
		if (isSpecialInsect && GameManager.s_AnimalCategroy.Equals ("Insect")) {
			if (_animator.GetCurrentAnimatorStateInfo(0).IsName ("pa")) {
				if (_animator.GetCurrentAnimatorStateInfo (0).normalizedTime >= 1) {
					_animator.SetBool ("zou",false);
				}
			} 
		}
		
		if (isSpecialLand == false && GameManager.s_AnimalCategroy.Equals ("Land")) {
			if (_animator.GetCurrentAnimatorStateInfo(0).IsName ("zou")) {
				if(_animator.GetCurrentAnimatorStateInfo (0).normalizedTime >= 1) {
					_animator.SetBool ("zou",false);
				}
			} 
		}

		if(GameManager.s_AnimalCategroy.Equals ("Fruit") ){
			if (_animator.GetCurrentAnimatorStateInfo(0).IsName ("anim")) {
				if (_animator.GetCurrentAnimatorStateInfo (0).normalizedTime >= 1) {
					_animator.SetBool ("anim", false);
				}
			} 
		}

		if(GameManager.s_AnimalCategroy.Equals ("Traffic") ){
			if (_animator.GetCurrentAnimatorStateInfo(0).IsName ("anim")) {
				// Traffic is cleared at 90% of the clip, not at the end.
				if (_animator.GetCurrentAnimatorStateInfo (0).normalizedTime >= 0.9) {
					_animator.SetBool ("anim", false);
				}
			} 
		}
	}
	
	/// <summary>
	/// Play jumps to the state immediately; the bool keeps the controller there until it is
	/// cleared. An unknown category does nothing. Sky has no check in Update, so only the 5 s
	/// coroutine ends it and re-enables the shadow. Ocean is marked special only for an object with
	/// an empty name.
	/// </summary>
	public void OnPlayAnimation (GameObject g){
		string stateName = string.Empty;
		switch(GameManager.s_AnimalCategroy){
			case "Land":
				isSpecialLand = false;
				stateName = "zou";
				_animator.Play (stateName);
				_animator.SetBool ("zou", true);

				if(gameObject.name.Equals("changjinglu") ||gameObject.name.Equals("baozi") 
					 || gameObject.name.Equals("zhu") || gameObject.name.Equals ("daishu")
					 || gameObject.name.Equals("xiongmao") || gameObject.name.Equals ("lang")){
					isSpecialLand = true;
					StartCoroutine(OnSetAnimationProperty());
				}
				playAnimalSound();
				break;
			case "Sky":
				stateName = "feixing";
				_animator.Play (stateName);
				_animator.SetBool ("zou", true);
				// Disables the first MeshRenderer in the children; the coroutine re-enables it
				// after 5 s.
				skyShadow =	gameObject.GetComponentInChildren<MeshRenderer>();
				skyShadow.enabled = false;
				playAnimalSound();
				StartCoroutine(OnSetAnimationProperty());
				break;
			case "Ocean":
				isSpecialOcean = false;
				stateName = "you";
				_animator.Play (stateName);
				_animator.SetBool ("zou", true);
				if(gameObject.name.Equals(string.Empty)){
					isSpecialOcean = true;
					StartCoroutine(OnSetAnimationProperty());
				}
				break;
			case "Dinosaur":
				isSpecialDinosaur = false;
				stateName = "zou";
				_animator.Play (stateName);
				_animator.SetBool ("zou", true);

				if(gameObject.name.Equals("jiaobi") || gameObject.name.Equals("bawang")){
					shiwulongs.SetActive(true);
				}
				if(gameObject.name.Equals("aidemengdun") || gameObject.name.Equals("aidemengdun") 
					 || gameObject.name.Equals("jialong")   || gameObject.name.Equals("jianlong") 
	                 || gameObject.name.Equals("jiasidun")   || gameObject.name.Equals("jil")
	                 || gameObject.name.Equals("lengchi")   || gameObject.name.Equals("shangchi") 
	                 || gameObject.name.Equals("yilong")   || gameObject.name.Equals("yuanding") 
	                 || gameObject.name.Equals("yuanjiao")   || gameObject.name.Equals("zhilong") 
	                 || gameObject.name.Equals("zhonglong")){
					isSpecialDinosaur = true;
					StartCoroutine(OnSetAnimationProperty());
				}

				break;
			case "Insect":
				isSpecialInsect = false;
				stateName = "pa";
				_animator.Play (stateName);
				_animator.SetBool ("zou", true);
				
				if(gameObject.name.Equals("shikelang")){
					isSpecialInsect = true;
				}else{
					StartCoroutine(OnSetAnimationProperty());
				}
				break;
			case "Fruit":
		       // play sound
				stateName = "anim";_animator.Play (stateName);
				_animator.SetBool ("anim", true);
				playAnimalSound();
				break;
			case "Traffic":
			    // play sound
				stateName = "anim";
				_animator.Play (stateName);
				_animator.SetBool ("anim", true);
				playAnimalSound();
				break;
		}
		
	}
	
	/// <summary>
	/// Replays any AudioSource already on the object, then clears "zou" after 5 s.
	/// </summary>
	IEnumerator OnSetAnimationProperty ()
	{
		AudioSource ad = gameObject.GetComponent<AudioSource>();
		if(ad != null){
		 ad.Play();}

		yield return new WaitForSeconds (5);
		_animator.SetBool ("zou", false);
		if(GameManager.s_AnimalCategroy.Equals("Sky")){
			skyShadow.enabled = true;
		}
	}
	
	/// <summary>
	/// Adds an AudioSource if there is none. panLevel 0 makes the sound fully 2D, and the large
	/// linear distances mean position has no audible effect. PlayOneShot is skipped while the
	/// source is playing, so taps do not overlap. For example, object "zhu" outside MagicMat loads
	/// Util.DataPath + "MagicZoo/zhu.mp3".
	/// </summary>
	public void playAnimalSound(){
if(audio == null)
gameObject.AddComponent<AudioSource>();
Debug.Log(GameManager.assetType.ToString()+"///////////////");
		if(GameManager.assetType == AssetType.MAGICMAT){
			StartCoroutine(FenlelixGameManager.DownLoad(Util.DataPath+"MagicMat/"+gameObject.name+".mp3",(WWW loadFile)=>{
				audio.clip=loadFile.audioClip;
    					if (audio.clip != null) {
							audio.clip=loadFile.audioClip;
							audio.minDistance=10000;
							audio.maxDistance=50000;
							audio.rolloffMode=AudioRolloffMode.Linear;
							audio.panLevel=0;
							if (!audio.isPlaying) {
							audio.PlayOneShot (loadFile.audioClip);
						}
							Debug.Log("播放配音："+gameObject.name);
							}
				 }));
		}else{
			StartCoroutine(FenlelixGameManager.DownLoad(Util.DataPath+"MagicZoo/"+gameObject.name+".mp3",(WWW loadFile)=>{
				audio.clip=loadFile.audioClip;
							audio.clip=loadFile.audioClip;
							audio.minDistance=10000;
							audio.maxDistance=50000;
							audio.rolloffMode=AudioRolloffMode.Linear;
							audio.panLevel=0;
							 if (!audio.isPlaying) {
							audio.PlayOneShot (loadFile.audioClip);
						}
							Debug.Log("播放配音："+gameObject.name);
				 }));
		 }
	}
}

/*
 * Runs a two-model battle from recognised cards: the first card fills the left slot and the second
 * the right, each loaded from an asset bundle and raised into place by a tween. Once both are
 * present, a 3-second delay leads to a run phase in Update, where the models close in until they
 * are within _miniRange and then fight for _fightTime seconds. The result compares combat values
 * read from config and kept across fights in _leftCombat and _rightCombat. The ModelState fields,
 * Invoke timers and one shared AudioSource tie these steps together.
 */
using System;
using UnityEngine;

public class GuoBaoFightController : MonoBehaviour
{
	Transform _leftPos;
	Transform _rightPos;
	GameObject _leftModel;
	GameObject _rightModel;
	Animator _leftAnimator;
	Animator _rightAnimator;

	public float _fightTime=50f;
	public int _leftCombat;
	public int _rightCombat;
	public float _runSpeed=0.1f;
	public float _miniRange;

	public ModelState _stateLeft= ModelState.NONE;
	public ModelState _stateRight=ModelState.NONE;

	AudioSource _audio;
	GameObject _mask;

	GameObject _effectLeft, _effectRight;

	void Start ()
	{
		_leftPos = GameObject.Find ("Lpos").transform;
		_rightPos = GameObject.Find ("Rpos").transform;
		_mask = GameObject.Find ("mask1");
		_audio = this.GetComponent<AudioSource> ();
	}
	
	// Update is called once per frame
	void Update ()
	{
		// Each side moves _runSpeed units per second toward the other's current position, so the
		// gap shrinks at twice that rate until it reaches _miniRange.
		if (_stateLeft == ModelState.RUN&&_stateRight==ModelState.RUN&&_leftModel!=null&&_rightModel!=null&&_leftAnimator!=null&&_rightAnimator!=null) {
			_leftModel.transform.position=Vector3.MoveTowards(_leftModel.transform.position,_rightModel.transform.position,Time.deltaTime*_runSpeed);
			_rightModel.transform.position=Vector3.MoveTowards(_rightModel.transform.position,_leftModel.transform.position,Time.deltaTime*_runSpeed);
			if(Vector3.Distance(_leftModel.transform.position,_rightModel.transform.position)<=_miniRange)
			{
				modelFight();
				_stateLeft=ModelState.FIGHT;
				_stateRight=ModelState.FIGHT;
			}
		}
		// A dead model is removed only once its dead state is past 90% of its clip, and the slot
		// returns to NONE so that a new card can fill it.
		if (_stateLeft == ModelState.DEAD&&judgeActionPlayOnce(_leftAnimator, "dead")&&_leftModel!=null) {
			Destroy(_leftModel);
			_leftModel=null;
			_leftAnimator=null;
			_stateLeft=ModelState.NONE;
		}

		if (_stateRight == ModelState.DEAD&&judgeActionPlayOnce(_rightAnimator, "dead")&&_rightModel!=null) {
			Destroy(_rightModel);
			_rightModel=null;
			_rightAnimator=null;
			_stateRight=ModelState.NONE;
		}
	}

	public void foundCard (string cardName)
	{
		// Names without "Card" are ignored. A name equal to the left model's, or to the right
		// model's while the left slot is empty, is ignored as already shown.
		if(String.IsNullOrEmpty(cardName)||!cardName.Contains("Card"))
		{
			return ;
		}
		if(_leftModel!=null)
		{
			Debug.Log("_leftmodel isnot  null");
			if(_leftModel.name.Equals(cardName))
			{
				return ;
			}
		
		}else if(_rightModel!=null)
		{
			Debug.Log("_rightModel isnot  null");
			if(_rightModel.name.Equals(cardName))
			{
				return ;
			}
		}
		if(_leftModel!=null&&_rightModel!=null)
		{
			return ;
		}
		string[] path=cardName.Split('_');
		string files=string.Empty;
		if(path.Length>0)
		{
			files=path[0]+"/"+cardName;
		}
		string realName="GuoBaoARResources/gamePrefabs/"+files;
		Debug.Log(realName);
		// Loading is asynchronous, so the slots are checked again in the callback. Two loads
		// started together could both find a free slot before either finishes, and a model that
		// arrives when both slots are taken is destroyed.
		StartCoroutine(ComUtil.LoadResoures (Util.DataPath + "ThreeCountry/" + cardName + ".assetbundle", delegate(WWW loadFile) {
			AssetBundle assetbundle = loadFile.assetBundle;
			GameObject go=Instantiate(assetbundle.Load(cardName, typeof(GameObject))) as GameObject;
			// Unloading with false frees the bundle but keeps the instance just created.
			assetbundle.Unload(false);
			go.name=cardName;
			go.transform.localScale=Vector3.one;
			changeLayer(go,31);
			if(_leftModel!=null&&_rightModel!=null)
			{
				Destroy(go);
				return;
			}
			modelComeOn(go);
			if(_leftModel==null)
			{
				Debug.Log("_leftModel is  null");
				_leftModel=go;
				_leftModel.transform.parent=_leftPos.transform;
				_leftAnimator=_leftModel.GetComponentInChildren<Animator>();

			}else if(_rightModel==null)
			{
				Debug.Log("_rightModel is  null");
				_rightModel=go;
				_rightModel.transform.parent=_rightPos.transform;
				_rightAnimator=_rightModel.GetComponentInChildren<Animator>();
			}
			
		}));
	}

	/// <summary>
	/// Drops the model 1 unit below its local position and tweens it to the slot origin over 1
	/// second, after which modelMove runs.
	/// </summary>
	private void modelComeOn (GameObject go)
	{
		if (_mask != null) {
			_mask.SetActive (true);
		}
		Vector3 temp = new Vector3 (go.transform.localPosition.x, go.transform.localPosition.y - 1, go.transform.localPosition.z);
		go.transform.localPosition = temp;
		TweenPosition tp = TweenPosition.Begin (go, 1f, Vector3.zero);
		tp.AddOnFinished (modelMove);
	}

	private void modelMove ()
	{
		if (_leftModel != null) {
			_leftModel.transform.LookAt (_rightPos.position);
		}
		if (_rightModel != null) {
			_rightModel.transform.LookAt (_leftPos.position);
		}
		if (_leftModel != null && _rightModel != null) {
			if (_mask != null) {
				_mask.SetActive (true);
			}
			Messenger.Broadcast <string,string>("STARTFIGHT",_leftModel.name,_rightModel.name);
			playSound ("Robot Conversely", false);
			// startMove runs after 3 seconds, and it cancels every pending Invoke on this
			// component before starting the run.
			Invoke ("startMove", 3f);
		}
	}

	private void startMove ()
	{
		CancelInvoke ();
		if (_leftModel != null && _rightModel != null) {
			_leftModel.transform.localPosition=Vector3.zero;
			_rightModel.transform.localPosition=Vector3.zero;
			_leftModel.transform.LookAt (_rightModel.transform.position);
			_rightModel.transform.LookAt (_leftModel.transform.position);
			if (_leftAnimator != null && _rightAnimator != null) {
				_leftAnimator.SetBool ("dash", true);
				_rightAnimator.SetBool ("dash", true);
				_stateLeft=ModelState.RUN;
				_stateRight=ModelState.RUN;
				playSound("Robot Footstep",false);
			}
		}
	}

	private void modelFight ()
	{
		if (_leftAnimator != null && _rightAnimator != null) {
			_leftAnimator.SetBool ("dash", false);
			_rightAnimator.SetBool ("dash", false);
			_leftAnimator.SetBool ("victory", true);
			_rightAnimator.SetBool ("victory", true);
			playSound("Robot Fight",true);
			Debug.Log("modelFight");
			Messenger.Broadcast("FIGHT");
			if(_audio!=null)
			{
				_audio.Play();
			}
		}
		// The fight lasts _fightTime seconds whether or not the animators exist, and
		// modelFightOver then decides the result.
		Invoke ("modelFightOver", _fightTime);
	}

	private void modelFightOver ()
	{
		if(_audio!=null)
		{
			_audio.Pause();
		}
		Debug.Log("modelFightOver");
		CancelInvoke ();
		if (_leftModel == null || _rightModel == null) {
			return;
		}
		if (_leftAnimator == null || _rightAnimator == null) {
			return;
		}
		FightCardItem card1 = GuoBaoLoadConfig.getFightCardItemByName (_leftModel.name);
		FightCardItem card2 = GuoBaoLoadConfig.getFightCardItemByName (_rightModel.name);
		// A value of zero means none has been set yet, so the config value is parsed. The winner
		// keeps its remaining combat for the next fight: 80 against 50 leaves the left side with
		// 30 and the right side dead.
		if (_leftCombat == 0) {
			_leftCombat = int.Parse (card1._combat);
		}
		if (_rightCombat == 0) {
			_rightCombat = int.Parse (card2._combat);
		}

		int temp = UnityEngine.Random.Range (0, 2);
		Debug.Log ("temp=======" + temp);
		Debug.Log (_leftCombat + "=============" + _rightCombat);
		if (_leftCombat > _rightCombat ) {
			_leftAnimator.SetBool ("victory", false);
			_rightAnimator.SetBool ("dead", true);
			_leftCombat -= _rightCombat;
			_rightCombat=0;
			_stateLeft = ModelState.NONE;
			_stateRight = ModelState.DEAD;
			_leftModel.transform.localPosition=Vector3.zero;
		} else if(_leftCombat<_rightCombat){
			_leftAnimator.SetBool ("dead", true);
			_rightAnimator.SetBool ("victory", false);
			_rightCombat -= _leftCombat;
			_leftCombat=0;
			_stateLeft = ModelState.DEAD;
			_stateRight = ModelState.NONE;
			_rightModel.transform.localPosition=Vector3.zero;
		}else{
			_rightCombat=0;
			_leftCombat=0;
			_leftAnimator.SetBool ("dead", true);
			_rightAnimator.SetBool ("dead", true);
			
			_stateLeft = ModelState.DEAD;
			_stateRight = ModelState.DEAD;
		}

		playSound("win",false);
	}
	/// <summary>
	/// Looks only at layer 0, where a normalizedTime above 0.9 means the clip is more than 90%
	/// through its first play.
	/// </summary>
	private bool judgeActionPlayOnce(Animator animator,string actionName)
	{
		if(animator.GetCurrentAnimatorStateInfo(0).IsName(actionName))
		{
			if(animator.GetCurrentAnimatorStateInfo(0).normalizedTime>0.9f)
			{
				return true;
			}
		}
		return false;
	}
	/// <summary>
	/// Recursively gives the object and all its descendants the given layer and this component's
	/// tag.
	/// </summary>
	private void changeLayer (GameObject go,int layer)  
	{  
		go.layer=layer;  
		go.tag=this.tag;
		for (int i = 0; i < go.transform.childCount; i++) {  
			GameObject temp = go.transform.GetChild (i).gameObject;  
			changeLayer (temp, layer);  
		}  
	} 
	public void destroyModel ()
	{
		if (_leftModel != null) {
			Destroy (_leftModel);
			_leftModel=null;
		}
		if (_rightModel != null) {

			Destroy (_rightModel);
			_rightModel=null;
		}
		// Resetting the combat values makes the next fight read them from config again.
		clearData();
	}
	/// <summary>
	/// 	播放音效
	/// </summary>
	/// <param name="isLoop">If set to <c>true</c> is loop.</param>
	private void playSound (string path, bool isLoop)
	{
		// Each call downloads the clip and swaps it into the one shared AudioSource, so a later
		// sound replaces an earlier one. The wide linear rolloff keeps it at full volume within
		// 10000 units.
		if (_audio != null) {
			StartCoroutine (FenlelixGameManager.DownLoad (Util.DataPath + "ThreeCountry/" + path + ".mp3", delegate(WWW loadFile) {
				if(loadFile.audioClip!=null)
				{
					_audio.clip=loadFile.audioClip;
					_audio.minDistance=10000;
					_audio.maxDistance=50000;
					_audio.rolloffMode=AudioRolloffMode.Linear;
					_audio.loop=isLoop;
					_audio.Play();
				}
				
			}));
		}
	}
	public void clearData()
	{
		ModelState temp1= ModelState.NONE;
		ModelState temp2= ModelState.NONE;
		Animator temp3=null;
		Animator temp4=null;
		
		_leftCombat = 0;
		_rightCombat = 0;
	}
}

/*
 * Runs the main game screen's overlay: it wires the return, camera and introduce buttons, shows a
 * two-language name for the current object, and schedules three audio sources around object
 * changes. When objChange receives a new name, it resets the labels, stops the introduction, arms
 * two timers and starts background audio. Update then plays the name clip after 1 second and the
 * introduction after 4.5 seconds. Each audio method branches on GameManager.assetType: some types
 * read preloaded clips from static dictionaries, others download mp3 files under Util.DataPath in
 * coroutines. The camera button captures a screenshot and loads a photo panel, which
 * closePhotoPlane later tears down.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using DG.Tweening;
using System;
using metaio;

public class GameMainUI : MonoBehaviour
{
	private UISprite _btnReturn;
	private UISprite _btnCamera;
	public UISprite _btnIntroduceSound;
	private UILabel _lbChineseName;
	private UILabel _lbEnglishName;
	/// <summary>
	/// Animator bool parameter set on a button while its press animation runs; the click handlers
	/// ignore clicks while it is true.
	/// </summary>
	private string _animationName = "click";
	private AudioSource _audioIntroduce;
	private AudioSource _audioBG;
	private AudioSource _audioName;
	private string _curObjName;
	private string _curObjType;
	/// <summary>
	/// Seconds since the last object change; Update compares it with 1 second before playing the
	/// name clip.
	/// </summary>
	private float _timePlayNameSoundDelay;
	/// <summary>
	/// Seconds since the last object change; compared with 4.5 seconds both in Update and in the
	/// introduce button handler.
	/// </summary>
	private float _timePlayIntroduceSoundDelay;
	/// <summary>
	/// Armed by objChange and cleared once Update has fired the name clip, so each object change
	/// plays the name once.
	/// </summary>
	private bool _enablePlayNameSound = false;
	/// <summary>
	/// Armed by objChange; cleared when the delayed introduction fires or by stopIntroduceSound,
	/// which cancels a pending introduction.
	/// </summary>
	private bool _enablePlayIntroduceSound = false;
	private GameLogic _gameLogic;
	private MagicDinosaurGameLogic _magicDinosaurGameLogic;
	private MagicFruitsEnglishGameLogic _magicFruitsEnglishGameLogic;
	private string HUAWEIpath;
	private string saveFileName;
	private UIRoot _uiRoot;
	/// <summary>
	/// Because _curObjName becomes null here, the next objChange counts as a change for any name,
	/// even the previous one.
	/// </summary>
	public void scanCode (){
		setName(null);
		stopIntroduceSound();
	}
	
	/// <summary>
	/// A null name clears both labels and _curObjName; otherwise the lookup yields "Chinese/English".
	/// </summary>
	public void setName(string objName){
		if (objName == null) {
			_lbChineseName.text = string.Empty;
			_lbEnglishName.text = string.Empty;
			_curObjName = null;
		} else {
			// The lookup result must contain a '/', because names[1] is read unconditionally. For
			// example, "A/B" gives "A" for the Chinese label and "B" for the English one. This
			// branch does not store objName; objChange sets _curObjName itself.
			string[] names = NameUtils.getNames(objName).Split('/');
			_lbChineseName.text = names[0].ToString();
			_lbEnglishName.text = names[1].ToString();
		}
	}

	/// <summary>
	/// isCurrentObj calls name.Equals, so a null name throws here; scanCode is the path that clears
	/// the current object.
	/// </summary>
	public void objChange(string name){
		if(!isCurrentObj(name)){
			setName(name);
			stopIntroduceSound();

			// This is set after setName, because setName only writes _curObjName on its null path.
			_curObjName = name;
			// Zeroing both timers restarts the 1 s name delay and the 4.5 s introduction delay
			// measured in Update.
			_timePlayNameSoundDelay = 0;
			_timePlayIntroduceSoundDelay = 0;
			_enablePlayNameSound = true;
			_enablePlayIntroduceSound = true;

			// playBgSound compares the new type with _curObjType, so switching between two objects
			// of the same type keeps the running background track.
			playBgSound(name);
		}
	}
	public void objToStatic(string name){
		if(!name.Equals(_curObjName)){
			objChange(name);
		}
	}

	/// <summary>
	/// Start must run before the public methods are used, since they rely on the labels and audio
	/// sources created here. A missing child path makes FindChild return null and throws.
	/// </summary>
	void Start ()
	{	
		Screen.orientation =  ScreenOrientation.Portrait;
		_btnReturn = transform.FindChild ("returnPanel/return").GetComponent<UISprite> ();
		_btnIntroduceSound = transform.FindChild ("contentPanel/playsounds").GetComponent<UISprite> ();
		_btnCamera = transform.FindChild ("contentPanel/camera").GetComponent<UISprite> ();
		_lbChineseName = transform.FindChild ("contentPanel/chinese_name").GetComponent<UILabel> ();
		_lbEnglishName = transform.FindChild ("contentPanel/english_name").GetComponent<UILabel> ();

		UIEventListener.Get (_btnCamera.gameObject).onClick = onBtnCameraClick;
		UIEventListener.Get (_btnIntroduceSound.gameObject).onClick = onBtnIntroduceSoundClick;
		UIEventListener.Get (_btnReturn.gameObject).onClick = onBtnBackClick;
		// Only the logic component matching the asset type is looked up. The back handlers branch
		// on the same type, so they never touch the fields left null.
		if (GameManager.assetType == AssetType.MAGICDINOSAUR) {
			_magicDinosaurGameLogic = GameObject.Find ("GameManager").GetComponent<MagicDinosaurGameLogic> ();
		}else if(GameManager.assetType == AssetType.MAGICFRUITSENGLISH){
			_magicFruitsEnglishGameLogic = GameObject.Find ("GameManager").GetComponent<MagicFruitsEnglishGameLogic> ();		
		}else {
			_gameLogic = GameObject.Find ("GameManager").GetComponent<GameLogic> ();
		}
		this._uiRoot = GameObject.Find ("UI Root").GetComponent<UIRoot>();
		getPath();
		// Three separate sources let the name, introduction and background play at the same time;
		// only the background loops.
		_audioIntroduce = _btnReturn.gameObject.AddComponent<AudioSource>();
		_audioIntroduce.playOnAwake = false;
		
		_audioName = _lbChineseName.gameObject.AddComponent<AudioSource> ();
		_audioName.playOnAwake = false;
		
		_audioBG = gameObject.AddComponent<AudioSource> ();
		_audioBG.playOnAwake = false;
		_audioBG.loop = true;
	}

	/// <summary>
	/// Dinosaur clips come from a preloaded dictionary. MagicMat and other types download
	/// "C_&lt;name&gt;.mp3" and play when the callback runs. For example, name "lion" under the
	/// default branch loads Util.DataPath + "MagicZoo/C_lion.mp3".
	/// </summary>
	public void playNameSound(string name){
		string clipName = string.Empty;
			if (GameManager.assetType == AssetType.MAGICFRUITSENGLISH)
			{ 	Log.Debug("playNameSound:"+name);
				string types=NameUtils.getFruitsNames(name);
				Log.Debug("playNameSound:"+types);

				float wait=0.0f;
				// The fruit category decides which clip set NameUtils uses: "Abc" passes "Abc",
				// and every other category passes "any".
				switch (types)
				{
					case "Abc":
						wait=	NameUtils.playNameSound(this,_audioName,name,"Abc");break;
					default:wait=NameUtils.playNameSound(this,_audioName,name,"any");break;
				}
			}else if (GameManager.assetType == AssetType.MAGICDINOSAUR){
			
				string clipDinosaurName = "C_" + name; 
				// If the key is missing, the previous clip is kept and Play replays it.
				if (MagicDinosaurGameLogic._DictSounds.ContainsKey (clipDinosaurName)) {
				_audioName.clip =MagicDinosaurGameLogic._DictSounds [clipDinosaurName];
				}
				_audioName.Play();	
		  }else if (GameManager.assetType == AssetType.MAGICMAT)
		  {
			string type = NameUtils.getAnimalType (name);
			clipName = "C_" + name;
		string speakPath=string.Empty;
		speakPath= Util.DataPath+"MagicMat/"+clipName+".mp3";
		StartCoroutine(FenlelixGameManager.DownLoad(speakPath,(WWW loadFile)=>{
		 _audioName.clip=loadFile.audioClip;
		 _audioName.Play();
		 }));
    	}else {
			string type = NameUtils.getAnimalType (name);
			clipName = "C_" + name;
			
		    StartCoroutine(FenlelixGameManager.DownLoad(Util.DataPath+"MagicZoo/"+clipName+".mp3",(WWW loadFile)=>{
			 _audioName.clip=loadFile.audioClip;
			 _audioName.Play();
			 }));
		    }
    }
    
	
	 public void stopNameSound(string name)
	{
        if (_audioName.isPlaying)
         {
			_audioName.Stop ();
		}
	}
	/// <summary>
	/// Resumes the background only when an object is set and nothing is already playing.
	/// </summary>
	public void playBgSound(){
		if(_curObjName == null || _audioBG.isPlaying) return;
		playBgSound (_curObjName);
	}
	/// <summary>
	/// Dinosaur replays the shared "bgSound" clip on every call, ignoring the type. Fruits English
	/// has no background. Other types download "&lt;type&gt;_bgSoundPath.mp3"; for example, type
	/// "Land" under the default branch loads Util.DataPath + "MagicZoo/Land_bgSoundPath.mp3".
	/// </summary>
	public void playBgSound(string name){
		// try to play background music
		if(GameManager.assetType == AssetType.MAGICDINOSAUR){
			if (MagicDinosaurGameLogic._DictSounds.ContainsKey ("bgSound" )) {
				_audioBG.clip = MagicDinosaurGameLogic._DictSounds ["bgSound"];
			}
			_audioBG.Play ();
			return;
		}else if(GameManager.assetType == AssetType.MAGICFRUITSENGLISH){
			return;
		}
		
		string type = NameUtils.getAnimalType (name);
		if (GameManager.assetType == AssetType.MAGICMAT) {
			// Traffic and Fruit return before _curObjType is updated, so they never count as the
			// current type.
			if(type == "Traffic" || type == "Fruit")return;
			if(!type.Equals(_curObjType))
			{
		      string assetName = "sounds/"+type+"/background/bgSound"+type;
			  StartCoroutine(FenlelixGameManager.DownLoad(Util.DataPath+"MagicMat/"+type+"_bgSoundPath.mp3",(WWW loadFile)=>{
    					_audioBG.clip = loadFile.audioClip;
    					_audioBG.Play ();
				 }));
			}
		}
		else if(!type.Equals(_curObjType)){
			string assetName = "sounds/"+type+"/background/bgSound"+type;
			StartCoroutine(FenlelixGameManager.DownLoad(Util.DataPath+"MagicZoo/"+type+"_bgSoundPath.mp3",(WWW loadFile)=>{
    					_audioBG.clip = loadFile.audioClip;
    					_audioBG.Play ();
				 }));
		}

		// The type is recorded as soon as the download starts, so a second call for the same type
		// does not start another download.
		_curObjType = type;
	}
	
	public void stopBgSound(){
		// The null check lets this run before Start has created the source.
		if(_audioBG != null && _audioBG.isPlaying)
		{	
			_audioBG.Stop ();
		    }
	}
	public bool isCurrentObj(string name){
		// Returns false while _curObjName is null, and throws if name is null.
		return name.Equals (_curObjName);
	}

	void OnApplicationPause (){
		// Stopping the coroutines drops pending downloads, so their callbacks never start playback
		// after the pause.
		StopAllCoroutines ();
		stopIntroduceSound ();
	}

	/// <summary>
	/// The clip key is "Cn_" + name. In the dictionary branches a missing key sets the clip to
	/// null, so Play stays silent instead of replaying an older clip. GameManager.isPlayingJieShao
	/// is raised when playback starts; for downloads, that happens only when the callback runs.
	/// </summary>
	public void playIntroduceSound(string name){
		string type = NameUtils.getAnimalType (name);
		string clipName = "Cn_" + name;
		if(GameManager.assetType == AssetType.MAGICFRUITSENGLISH){
			if(type.Equals("Fruit") || type.Equals("Vegetable")){
				clipName = "Cn_" + name;
                // The scene prefix is removed from the key; for example, "Cn_Scene_apple" becomes
                // "Cn_apple".
                clipName = clipName.Replace("Scene_", string.Empty);
				if(MagicFruitsEnglishGameLogic._DictSounds.ContainsKey (clipName)){
				_audioIntroduce.clip = MagicFruitsEnglishGameLogic._DictSounds[clipName];
				}else{
                    _audioIntroduce.clip = null;
                }
				_audioIntroduce.Play();
				GameManager.isPlayingJieShao = true;
			}
		}else if (GameManager.assetType == AssetType.MAGICDINOSAUR){
			clipName = "Cn_" + name;
			if(MagicDinosaurGameLogic._DictSounds.ContainsKey (clipName)){
				_audioIntroduce.clip = MagicDinosaurGameLogic._DictSounds[clipName];
			}else{
                _audioIntroduce.clip = null;
            }
			_audioIntroduce.Play();
			GameManager.isPlayingJieShao = true;
		}else if(GameManager.assetType == AssetType.MAGICMAT)
		{
		string jieshaoPath=string.Empty;
		jieshaoPath= Util.DataPath+"MagicMat/"+clipName+".mp3";
		StartCoroutine(FenlelixGameManager.DownLoad(jieshaoPath,(WWW loadFile)=>{
		 _audioIntroduce.clip=loadFile.audioClip;
		 _audioIntroduce.Play();
		GameManager.isPlayingJieShao=true;
		 }));
		}else{
			StartCoroutine(FenlelixGameManager.DownLoad(Util.DataPath+"MagicZoo/"+clipName+".mp3",(WWW loadFile)=>{
				_audioIntroduce.clip=loadFile.audioClip;
				_audioIntroduce.Play();
				GameManager.isPlayingJieShao = true;
			}));
		}
	}
	
	public void stopIntroduceSound(){
		_enablePlayIntroduceSound = false;
		GameManager.isPlayingJieShao = false;
		if(_audioIntroduce.isPlaying){
			_audioIntroduce.Stop();
		}
	}
	/// <summary>
	/// Static folder prefix set by getPath in Start.
	/// </summary>
	private static string dir = string.Empty;
	public AudioClip loadAudioClip(string path){
		AudioClip clip = null;
        Debug.Log(path);
        FileStream file = new FileStream(dir+path, FileMode.Open);

		return clip;
	}

	/// <summary>
	/// Both timers grow every frame, even when their flags are off; each flag allows a single play
	/// per object change.
	/// </summary>
	void Update(){
		_timePlayNameSoundDelay += Time.deltaTime;
		if(_enablePlayNameSound && _timePlayNameSoundDelay > 1){
			_enablePlayNameSound = false;
			playNameSound(_curObjName);
		}
		_timePlayIntroduceSoundDelay += Time.deltaTime;
		if(_enablePlayIntroduceSound && _timePlayIntroduceSoundDelay > 4.5f){
			_enablePlayIntroduceSound = false;
			playIntroduceSound(_curObjName);
		}
	}

	public void onBtnIntroduceSoundClick(GameObject go){
		Animator ani = _btnIntroduceSound.GetComponent<Animator> ();
		// Clicks are ignored until 4.5 s after an object change, the point where the automatic
		// introduction fires, and while the press animation is still set.
		if(_timePlayIntroduceSoundDelay < 4.5f || ani.GetBool (_animationName))
		return;
		ani.SetBool (_animationName, true);
		StartCoroutine (doBtnIntroduceSoundClick ());
	}
	/// <summary>
	/// After the 0.5 s press animation, the button acts as a toggle. Fruits English toggles the
	/// SceneGameState introduction instead of this component's source.
	/// </summary>
	public IEnumerator doBtnIntroduceSoundClick(){
		yield return new WaitForSeconds (0.5f);
		_btnIntroduceSound.GetComponent<Animator> ().SetBool (_animationName, false);
		string type = NameUtils.getAnimalType (_curObjName);
		if(GameManager.assetType == AssetType.MAGICFRUITSENGLISH){
			SceneGameState sgs = FindObjectOfType<SceneGameState>();
			if(sgs != null){
				if(sgs._introduceAudiosource.isPlaying)
				{
					sgs.stopSceneInduce();
				}else
				{
					sgs.playSceneInduce();
				}
			}
		}
		else if(_audioIntroduce.isPlaying){
			stopIntroduceSound();
		}else{
			playIntroduceSound(_curObjName);
		}
	}
	
	public void onBtnBackClick(GameObject go){
		string str = UIManager.getInstance().getCurrentPanelPath();
		// On the scan code panel, the back action runs at once, without the press animation or its
		// delay.
		if (str != null && str.Equals ("game/" + UIPanelName.ScanCodePanel)) {
			if (GameManager.assetType == AssetType.MAGICDINOSAUR) {
				_magicDinosaurGameLogic.goBack();
			}else if(GameManager.assetType == AssetType.MAGICFRUITSENGLISH){
				_magicFruitsEnglishGameLogic.goBack();
			}else{
				_gameLogic.goBack();
			}
			return;
		}
		Animator ani = _btnReturn.GetComponent<Animator> ();
		if(ani.GetBool (_animationName))
		return;
		ani.SetBool (_animationName, true);
		StartCoroutine (doBtnBackClick ());
	}
	
	public IEnumerator doBtnBackClick(){
		yield return new WaitForSeconds (0.5f);
		_btnReturn.GetComponent<Animator> ().SetBool (_animationName, false);
		if (GameManager.assetType == AssetType.MAGICDINOSAUR)
				_magicDinosaurGameLogic.goBack();
		else if(GameManager.assetType == AssetType.MAGICFRUITSENGLISH)
					_magicFruitsEnglishGameLogic.goBack();
		else{
			_gameLogic.goBack();
		}
	}
	
	public void onBtnCameraClick(GameObject go){
		// Fruits English captures the main camera for both arguments; the other types pair the
		// Metaio device camera with the "MonoCamera" object.
		if (GameManager.assetType == AssetType.MAGICFRUITSENGLISH) {
      PhotoUtils.CaptureCamera(Camera.main.camera, Camera.main.camera, new Rect(0f, 0f, (float)Screen.width, (float)Screen.height));
		}else{
			PhotoUtils.CaptureCamera (MetaioSDKUnity.deviceCamera.camera,
			                          GameObject.Find ("MonoCamera").camera,
			                          new Rect (0, 0, Screen.width, Screen.height)
			                          );
		}
		StartCoroutine (load ());
		}
	
	/// <summary>
	/// The atlas bundle is loaded first and kept in GameManager.gameAtlas, which closePhotoPlane
	/// later unloads. The photo panel is then instantiated with GamePhotoUI attached and parented
	/// under "UI Root". Unload(false) frees the bundle while keeping the instantiated panel. Audio
	/// is stopped before the photo is saved.
	/// </summary>
	private IEnumerator load(){
		yield return  StartCoroutine(ComUtil.LoadResoures(Util.DataPath + "uiprefabs/game/gameAtlas.assetbundle",(WWW loadFile)=>{
				GameManager.gameAtlas = loadFile.assetBundle;
			}));
		yield return new WaitForEndOfFrame();
		// load photo panel
		yield return  StartCoroutine(ComUtil.LoadResoures(Util.DataPath + "uiprefabs/game/photoPanel.assetbundle",(WWW loadFile)=>{
				AssetBundle ab = loadFile.assetBundle;
				GameObject square = ab.Load("photoPanel", typeof(GameObject)) as GameObject;
				GameManager._isAnyUIshow = true;
				GameObject go = Instantiate (square) as GameObject;
				go.AddComponent<GamePhotoUI>();
				Util.SetTransform(go,GameObject.Find("UI Root"));
				ab.Unload(false);
				//pauseGame
				stopBgSound ();
				stopIntroduceSound ();
				PhotoUtils.SavePhoto ();
				}));	
	}

	/// <summary>
	/// Builds the static dir under persistentDataPath + "/ObmeDex/Res/". Asset types with no case
	/// here leave the subfolder empty.
	/// </summary>
	private void getPath(){
		string path = string.Empty;
		switch (GameManager.assetType) {
		case AssetType.MAGICZOO:
			 path = "MagicZoo/";
			break;
		case AssetType.MAGICDINOSAUR:
			 path = "MagicDinosaur";
			break;
		case AssetType.MAGICMAT:
			 path = "MagicMat";
			break;
		case AssetType.FENLELIX:
			 path = "MagicFenleLix/";
			break;
		case AssetType.MAGICFRUITSENGLISH:
			path = "MagicFruitsEnglish/";
			break;
		case AssetType.TIYANGUAN:
			path = "MagicExperience";
			break;
		case  AssetType.NONE:
			path= string.Empty;
			break;
		}
		dir = Application.persistentDataPath +"/ObmeDex/Res/" + path;
	}
    //关闭照片界面
	public static void closePhotoPlane(GameObject go){
		if (go != null) {
			Debug.Log("destroy plane ====="+go.name);
			Destroy(go);
			GameManager._isAnyUIshow = false;
		//卸载场景中用的资源
		if(GameManager.gameAtlas)
			{	GameManager.gameAtlas.Unload(false);
			}
			// After the panel is destroyed and the atlas bundle unloaded, unreferenced assets such
			// as the screenshot texture can be released.
			Resources.UnloadUnusedAssets();
			// FENLELIX resumes its own flow by broadcasting "playSound" and clearing its photo
			// flags.
			if(GameManager.assetType == AssetType.FENLELIX){
                FenlelixGameManager.isStaticAnimal = true;
			    Messenger.Broadcast("playSound");
			    GameManager._isAnyUIshow = false;
			   FenlelixGameManager.isTakePhotos = false;
			}
		}
	}
}

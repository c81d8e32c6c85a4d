/*
 * Drives the player scene: Start caches the camera, player, animator and the anchors where a lihe
 * object can spawn, and schedules a repeating eat-time check. Taps are routed by collider tag
 * through OnPlayAnimal(RaycastHit) into animations, sounds and prop loads. Props come from asset
 * bundles or Resources, are parented to the player and kept in fields so that OnDestoryDaoJu can
 * clear them before the next one appears. FixedUpdate watches animator states every physics step:
 * it marks the idle clip as played, cycles random animations and hands off to the Dial scene when
 * a spawned lihe finishes. Camera moves are two chained tweens, and GameManager.isHuaHuaTi stays
 * set while they run, which blocks head, body, foot and men taps.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using System.Collections;
using DG.Tweening;
using System.Collections.Generic;
public class PlayerController : SingletonMonoBase<PlayerController>
{

	private const int PLAYER_IDLE = 0;
	private const int PLAYER_WALK = 1;
	private const int PLAYER_RUN = 2;

	/// <summary>
	/// Filled in Start from GetComponentsInChildren on "lihePosition", which includes that
	/// container's own transform at index 0, so OnLiHe scans from index 1 and needs at least four
	/// entries to parent at index 3.
	/// </summary>
	public Transform[] lehiTrans;

	public UITexture shuiJiao;

	public GameObject xinxin_Particle;
	public GameObject line_Particle;

	[HideInInspector]
	public Camera _camPlayer;
	[HideInInspector]
	public Transform _transPlayer;

	private Ray _rayMouseMove;
	private float _fDistMouseMove;
	private Plane _planePlayer;

	private Vector3 _vec3Target;

	private float _fTime;

	private CharacterController _playerControl;
	[HideInInspector]
	public Animator _aniPlayer;
	private int _playerStatus;
	private float knockScreenTiptimes;
	private float sleepTimes;

	public bool enterScene;
	private Vector3 _vec3;
	void Start()
	{
		// The first random animation waits until more than 5 seconds of FixedUpdate time have
		// passed; after that OnRandomAnimals replaces this with the current clip length plus 6.
		animalLength = 5;
		_camPlayer = GameObject.FindGameObjectWithTag("MainCamera").GetComponent<Camera>();
		// FindObjectOfType returns the first active CharacterController in the scene, which need
		// not be the one on the Player object.
		_playerControl = (CharacterController)UnityEngine.Object.FindObjectOfType(typeof(CharacterController));
		_transPlayer = GameObject.FindGameObjectWithTag("Player").GetComponent<Transform>();
		_aniPlayer = _transPlayer.gameObject.GetComponent<Animator>();
		_planePlayer = new Plane(_transPlayer.up, _transPlayer.position);
		_vec3Target = _transPlayer.position;
		// Stops the device screen from dimming or sleeping while this scene runs.
		Screen.sleepTimeout = SleepTimeout.NeverSleep;

		// The first eat-time comparison runs after 10 seconds and then repeats every 360 seconds.
		InvokeRepeating("OnUpdateEatTime", 10f, 360f);
		// The int overload excludes the upper bound, so this gives 0, 1 or 2; OnRandomAnimals
		// increments before use, so the first random clip is index 1, 2 or 3.
		recoredIndex = UnityEngine.Random.Range (0, 3);
		Log.Debug ("recoredindex-------------> "+recoredIndex);

		// Both branches look up the anchors the same way; the else branch first reactivates
		// RegisterManager.lihe, which matters because GameObject.Find skips inactive objects.
		if(RegisterManager.lihe==null)
		{
			lehiTrans = GameObject.Find("lihePosition").GetComponentsInChildren<Transform>();
		}else{
			RegisterManager.lihe.SetActive(true);
			lehiTrans = GameObject.Find("lihePosition").GetComponentsInChildren<Transform>();
		}
	}

	void OnUpdateEatTime()
	{
		// Passes OnPlayAnimal(string) as the callback, and the string it receives selects the
		// reaction.
		ComUtil.OnCompareEatTime (OnPlayAnimal);
	}

	/// <summary>
	/// "playAnimalEat" raises randomAnimationCount from 5 to 6, which lets the random cycle reach
	/// index 5, the "e" clip; "chunyin" loads an overlay under UI Root.
	/// </summary>
	public void OnPlayAnimal(string callFun)
	{
		if(callFun.Equals("playAnimalEat"))
		{
			this.randomAnimationCount = 6;
		}
		else if(callFun.Equals("chunyin"))
		{
			// The bundle loads in a coroutine, so the overlay appears later; when its TweenScale
			// finishes, OnPlayChunYin removes it one second afterwards.
			StartCoroutine(ComUtil.LoadResoures(Util.DataPath+"daoju/chunyin.assetbundle",(WWW loadFile)=>{

				AssetBundle assetBundle = loadFile.assetBundle;
				GameObject chunyinPrefab=Util.LoadAsset(assetBundle,"chunyin");
				chunyinObj = Instantiate(chunyinPrefab) as GameObject;
				chunyinObj.transform.parent=GameObject.Find("UI Root").transform;
				chunyinObj.transform.localPosition = new Vector3(0,-25,0); 
				chunyinObj.transform.localScale = new Vector3 (0.1849622f,0.1849622f,0);
				TweenScale ts=chunyinObj.GetComponent<TweenScale>();
				ts.AddOnFinished(OnPlayChunYin);

				//卸载ab包
				assetBundle.Unload(false);

			}));
		}
	}
	/// <summary>
	/// Unity cannot start coroutines on an inactive GameObject, so cleanup is only scheduled while
	/// this object is active.
	/// </summary>
	void OnPlayChunYin()
	{
		if(this.gameObject.activeSelf)
		{
			StartCoroutine(OnDestoryChunyin());
		}
	}
	/// <summary>
	/// Shared by three cleanup paths; the null check and reset make a later call find nothing and
	/// do nothing.
	/// </summary>
	IEnumerator OnDestoryChunyin()
	{
		yield return new WaitForSeconds(1f);
		if(chunyinObj)
		{
			Destroy(chunyinObj);
			chunyinObj=null;
		}
	}
	/// <summary>
	/// Finish callback of the E sprite's scale tween: after one second it removes both the E frame
	/// and any chunyin overlay.
	/// </summary>
	void OnPlayXiangShiwu()
	{
		if(this.gameObject.activeSelf)
		{
			StartCoroutine(OnDestoryShiwu());
			StartCoroutine(OnDestoryChunyin());
		}
	}
	/// <summary>
	/// Clears current props first, then loads the E sprite bundle, plays the "e" clip and places
	/// the frame at a fixed UI position; the frame removes itself through OnPlayXiangShiwu once its
	/// tween ends.
	/// </summary>
	public void OnPlay_E_Animator()
	{
		PlayerController.Instance.OnDestoryDaoJu ();
		StartCoroutine(ComUtil.LoadResoures(Util.DataPath+"daoju/E_Sprite.assetbundle",(WWW loadFile)=>{

			AssetBundle assetBundle = loadFile.assetBundle;
			GameObject E_SpP=Util.LoadAsset(assetBundle,"E_Sprite");
			PlayAnimal.Instance.playClickAnimal("e");
			shiwuxiangxiangkuang = Instantiate(E_SpP) as GameObject;
			shiwuxiangxiangkuang.transform.parent=GameObject.Find("UI Root").transform;
			shiwuxiangxiangkuang.transform.localPosition = new Vector3(-124,200,0); 
			TweenScale ts=shiwuxiangxiangkuang.GetComponent<TweenScale>();
			ts.AddOnFinished(OnPlayXiangShiwu);

			//卸载ab包
			assetBundle.Unload(false);

		}));

	}
	IEnumerator OnDestoryShiwu()
	{
		yield return new WaitForSeconds(1f);
		if(shiwuxiangxiangkuang)
		{
			Destroy(shiwuxiangxiangkuang);
			shiwuxiangxiangkuang=null;
		}
	}
	/// <summary>
	/// Removes the E frame at once; any chunyin overlay goes one second later.
	/// </summary>
	public void OnDestoryShiWuXiangXiangKuang()
	{
		if(shiwuxiangxiangkuang!=null)
		{
			StartCoroutine(OnDestoryChunyin());
			Destroy(shiwuxiangxiangkuang);
			shiwuxiangxiangkuang=null;
		}
	}
	/// <summary>
	/// 玩家点击动物播放動畫
	/// </summary>
	/// <param name="hit">Hit.</param>
	public void OnPlayAnimal(RaycastHit hit)
	{
		Log.Debug ("OnPlayAnimal..........."+hit.collider.tag);
		// The head, body and foot tags all reach OnTriggerRandomAnimal, which ignores them while a
		// camera move or the eat sequence is active.
		switch (hit.collider.tag) {
			case "body":
				PlayerController.Instance.OnTriggerRandomAnimal(hit.collider.tag);
				break;
			case "foot":
				PlayerController.Instance.OnTriggerRandomAnimal(hit.collider.tag);
				break;
			case "head":
				PlayerController.Instance.OnTriggerRandomAnimal(hit.collider.tag);
				break;
			case "lihe":
				SoundManage.Instance.OnPlaySound("lihe", null);
				// The explosion child is looked up on liheObj, the field set by OnLiHe, not on the
				// tapped collider, and it is enabled one second after the "lihe" clip starts.
				StartCoroutine(waitPlayAnimation(1f,()=>{

					GameObject fireParticle= liheObj.transform.FindChild("FireExplosion").gameObject;
					fireParticle.SetActive(true);
				}));
				hit.collider.gameObject.GetComponentInParent<Animator>().Play("lihe");

				break;
			case "men":
				// 如果此刻正在播放画画走动画，则不播放进入吃的动画。
				if(GameManager.isHuaHuaTi)
				{
					return;
				}
				// Once set, this also makes daxiang taps and head, body and foot taps return
				// early; no method here sets it back to false.
				GameManager.IsEnterEat=true;
				hit.collider.gameObject.GetComponent<AudioSource>().Play();
				PlayerController.Instance.OnClickMen();
				break;
			case "shu":
				hit.collider.gameObject.GetComponent<AudioSource>().Play();
				PlayerController.Instance.OnClickShu();
				break;
			case "fangzi":
				hit.collider.gameObject.GetComponent<AudioSource>().Play();
				PlayerController.Instance.OnClickFangZi();
				break;
			case "Box":
				// Box and Sphere play the same "kaokaoniback" clip and differ only in the flag
				// they leave in GameManager.isFenlelixKaoKaoNi.
				GameManager.isFenlelixKaoKaoNi=false;
				PlayAnimal.Instance.playClickAnimal("kaokaoniback");
				break;
			case "Sphere":
				GameManager.isFenlelixKaoKaoNi=true;
				PlayAnimal.Instance.playClickAnimal("kaokaoniback");
				break;
			case "daxiang":
				// Daxiang taps are ignored once the eat sequence has started; otherwise the
				// kaokaoni prop is cleared before the model animates and the camera moves through
				// OnPlayHuaTi.
				if(GameManager.IsEnterEat)
				{
					return;
				}
				PlayerController.Instance.OnDestoryKaoKaoNi();
				PlayerController.Instance.OnClickDaXiang();
				hit.collider.gameObject.GetComponent<AudioSource>().Play();
				PlayerController.Instance.OnPlayHuaTi();
				break;
		}
	}
	private void OnPlaySoundEnd(string soundName,float soundLength)
	{
		Log.Debug("playSoundEnd------------------>"+soundName);
		StartCoroutine(waitPlaySoundEnd(soundLength,soundName));
	}

	IEnumerator waitPlaySoundEnd(float time,string soundName)
	{
		yield return new WaitForSeconds(time);
	}
	/// <summary>
	/// Generic delay helper; a null callback just lets the wait end.
	/// </summary>
	IEnumerator waitPlayAnimation(float time,Action callback)
	{
		yield return new WaitForSeconds(time);
		if(callback!=null)
		{
			callback();
		}
	}
	/// <summary>
	/// Seconds a spawned lihe has existed since its last "dong" replay; once past 8, the clip
	/// replays and the count restarts.
	/// </summary>
	private float liheTimes;

	/// <summary>
	/// Random-cycle state: recoredRandomTime counts up to animalLength, and recoredIndex is the
	/// cursor into the clip list.
	/// </summary>
	private float recoredRandomTime=0;
	private int recoredIndex;
	private float animalLength;
	private int recoredTriggerTime=0;
	private bool  isTriggerBody=false;
	private bool  isTriggerFoot=false;
	/// <summary>
	/// Inside FixedUpdate, Time.deltaTime returns the fixed timestep, so the timers here advance
	/// once per physics step.
	/// </summary>
	void FixedUpdate()
	{
		if(liheObj!=null)
		{
			AnimatorStateInfo animatorInfo=liheObj.GetComponentInParent<Animator>().GetCurrentAnimatorStateInfo(0);
			// normalizedTime passes 1 on each loop, so 0.9 means 90 percent through the first
			// play; the whole animator object is destroyed and the Dial scene is loaded.
			if(animatorInfo.IsName("lihe")&&animatorInfo.normalizedTime>=0.9f)
			{
				Debug.Log(animatorInfo.normalizedTime);
				Destroy(liheObj.GetComponentInParent<Animator>().gameObject);
				liheObj=null;
				Application.LoadLevel(SceneName.Dial);
			}
			liheTimes+=Time.deltaTime;
			if(liheTimes>8)
			{
				liheTimes=0;
				liheObj.GetComponentInParent<Animator>().Play("dong");
			}
		}
		// Constants.isPlayDaiji turns true once the idle "daiji" clip is past 90 percent and gates
		// the random cycle; no method here sets it false.
		AnimatorStateInfo animatorInfo1=_aniPlayer.GetCurrentAnimatorStateInfo(0);
		if(animatorInfo1.IsName("daiji"))
		{
			if(animatorInfo1.normalizedTime>0.9f)
			{
				Constants.isPlayDaiji=true;
			}
		}

		OnRandomAnimals();
	}
	// 点击树
	void OnClickShu()
	{
		OnDestoryKaoKaoNi ();
		GameObject.Find("shu_model").GetComponent<Animator>().Play("yao");

		GameObject[] wuyaObjs=null;
		// Every object tagged wuya plays "fly" together with the tree's "yao" clip.
		wuyaObjs=GameObject.FindGameObjectsWithTag("wuya");
		for(int i=0;i<wuyaObjs.Length;i++)
		{
			wuyaObjs[i].GetComponent<Animator>().Play("fly");
		}
	}
	// 点击门
	void OnClickMen()
	{
		OnDestoryKaoKaoNi ();
		PlayerController.Instance.OnDestoryDaoJu ();
		GameObject mObj= GameObject.Find("men_model").gameObject;
		mObj.GetComponent<Animator>().Play("kai");
		PlayAnimal.Instance.playClickAnimal("mogufang");
		// Opens the door model, starts the "mogufang" clip and plays the entry sound; OnGuanMen
		// plays "guan" to close it again.
		SoundManage.Instance.OnPlaySound ("jingruweishi", OnPlayEatPlaySound);
	}

	public void OnGuanMen()
	{
		GameObject mObj= GameObject.Find("men_model").gameObject;
		mObj.GetComponent<Animator>().Play("guan");
	}

	void OnPlayEatPlaySound(string str,float t)
	{
	}

	// 点击房子
	void OnClickFangZi()
	{
		OnDestoryKaoKaoNi ();
		GameObject.Find("fangzi_model").GetComponent<Animator>().Play("fangzi");
	}

	/// <summary>
	///  摧毁烤烤你
	/// </summary>
	public void OnDestoryKaoKaoNi()
	{
		// Returns the character to "daiji" only when the prop existed; otherwise nothing happens.
		if(daojuKaoKaoNi!=null)
		{
			PlayAnimal.Instance.playClickAnimal("daiji");
			Destroy(daojuKaoKaoNi);
			daojuKaoKaoNi=null;
		}
	}
	// 点击大象
	void OnClickDaXiang()
	{
		GameObject.Find("daxiang_model").GetComponent<Animator>().Play("dong");
	}

	/// <summary>
	/// 动物随机播放动画。
	/// </summary>
	void OnRandomAnimals()
	{
		recoredRandomTime+=Time.deltaTime;
		//当时间大于animalLength 并且等于待机状态的时候才可以随机播放
		if(recoredRandomTime>animalLength&&Constants.isPlayDaiji)
		{
			// The state is read before the new clip starts, so animalLength becomes the length of
			// the clip now playing plus 6; for a 3-second clip, the next random pick comes after
			// more than 9 seconds.
			AnimatorStateInfo animatorInfo=this._aniPlayer.GetCurrentAnimatorStateInfo(0);
			// With randomAnimationCount at 5 the cursor cycles 0 to 4; starting from 2, it goes 3,
			// 4, 0, 1, 2; at 6 it also reaches 5, the "e" clip.
			recoredIndex=recoredIndex+1;
			//所有随机动物动画都便利完毕。重新开始。
			if(recoredIndex>=this.randomAnimationCount)
			{
				this.recoredIndex=0;
			}
			string clipName=string.Empty;
			switch(recoredIndex)
			{
			case 0:
				clipName="zhuangquan";
				SoundManage.Instance.OnPlaySound ("zhuanquan", null);
				break;
			case 1:
				clipName="guinian";
				SoundManage.Instance.OnPlaySound ("tushetou", null);
				break;
			case 2:
				clipName="zuoyoukan";
				break;
			case 3:
				clipName="huaquan";
				break;
			case 4:
				clipName="qinqin";
				break;
			case 5:
				clipName="e";
				break;
			default:
				clipName="huaquan";
				break;
			}

			// Props from the previous clip are cleared before the next one starts.
			OnDestoryDaoJu();
			animalLength=animatorInfo.length+6;
			recoredRandomTime=0;

			//播放E动画
			if(clipName.Equals("e"))
			{
				OnPlay_E_Animator();
			}
			else{
				PlayAnimal.Instance.playClickAnimal(clipName);
			}

			// Each random clip also tries to spawn a lihe; OnLiHe does so only when every anchor
			// is empty.
			OnLiHe();
		}
	}
	int mAnimatorIndex;
	// 触发随机播放动画时间
	void OnTriggerRandomAnimal(string tagName)
	{
		// Taps during a camera move or the eat sequence are dropped; otherwise the wand, kaokaoni
		// prop and footsteps are stopped before a reaction is picked.
		if (GameManager.isHuaHuaTi ||GameManager.IsEnterEat) {
			return;
		}
		this.OnDestoryMoFaBong ();
		PlayerController.Instance.OnDestoryKaoKaoNi ();
		GameManager.isHuaHuaTi = false;
		_transPlayer.GetComponent<daoju> ().OnStopFootSteps ();
		if (tagName.Equals("head")) {
			PlayerController.Instance.OnDestoryDaoJu ();
			SoundManage.Instance.audio.clip = null;
			this.OnPlayAnimators ();
		} else if (tagName.Equals("body")) {
			SoundManage.Instance.audio.clip = null;
			PlayerController.Instance.OnDestoryDaoJu ();
			this.OnPlayAnimators ();
		} else if (tagName.Equals ("foot")) {
			SoundManage.Instance.audio.clip = null;
			PlayerController.Instance.OnDestoryDaoJu ();
			this.OnPlayAnimators ();
		}
	}
	void OnPlayAnimators()
	{
		// Random.Range(0,10) yields 0 to 9, so the switch sees 1 to 10, each with a one-in-ten
		// chance; cases 1, 5, 6 and 8 load props, and the rest play clips directly.
		int index= UnityEngine.Random.Range(0,10);
		switch(index+1)
		{
		case 1:
			OnQiQiu();
			break;
		case 2:
			PlayerController.Instance.OnDestoryDaoJu();
			PlayAnimal.Instance.playClickAnimal("zuoyoukan");
			break;
		case 3:
			PlayerController.Instance.OnDestoryDaoJu();
			PlayAnimal.Instance.playClickAnimal("qinqin");
			break;
		case 4:
			PlayerController.Instance.OnDestoryDaoJu();
			OnPlayAR();
			break;
		case 5:
			OnHuahua();
			break;
		case 6:
			OnWanMuMa();
			break;
		case 7:
			PlayerController.Instance.OnDestoryDaoJu();
			PlayAnimal.Instance.playClickAnimal("huaquan");
			break;
		case 8 :
			Onzhifeiji();
			break;
		case 9:
			PlayerController.Instance.OnDestoryDaoJu();
			PlayAnimal.Instance.playClickAnimal("guinian");

			SoundManage.Instance.OnPlaySound ("tushetou", null);
			break;
		case 10:
			PlayerController.Instance.OnDestoryDaoJu();
			PlayAnimal.Instance.playClickAnimal("zhuangquan");
			SoundManage.Instance.OnPlaySound ("zhuanquan", null);
			break;
		}
	}
	public void OnPlayArleyuan()
	{
		// Creates the wand from Resources only when none exists, so repeated calls keep a single
		// instance.
		if(daoju_MoFaBang==null)
		{
			daoju_MoFaBang=Instantiate(Resources.Load("daoju/daoju_mofabang"))as GameObject;
		}
	}
	private void OnQiQiu()
	{
		// Clears the wand, horse, AR, drawing board and plane one by one; kaokaoni and paopao are
		// left untouched here.
		OnDestoryMoFaBong ();
		if(muMaObj!=null)
		{
			Destroy(muMaObj);
			muMaObj=null;
		}
		if(daojuAR!=null)
		{
			Destroy(daojuAR);
			daojuAR=null;
		}
		if (daoju_HuaBan != null) {
			Destroy (daoju_HuaBan);
			daoju_HuaBan = null;
		}
		if (daoju_zhifeiji != null) {
			Destroy (daoju_zhifeiji);
			daoju_zhifeiji = null;
		}

		if(daoju_qiqiu==null)
		{
			StartCoroutine(ComUtil.LoadResoures(Util.DataPath+"daoju/daoju_qiqiu.assetbundle",(WWW loadFile)=>{

				AssetBundle assetBundle = loadFile.assetBundle;
				GameObject prefab=Util.LoadAsset(assetBundle,"daoju_qiqiu");
				daoju_qiqiu = Instantiate(prefab) as GameObject;
				daoju_qiqiu.transform.parent=_transPlayer;
				PlayAnimal.Instance.playClickAnimal("qiqiu");

				//卸载ab包
				assetBundle.Unload(false);

			}));
		}
	}

	// 玩玛玛
	void OnWanMuMa()
	{
		if(muMaObj==null)
		{
			StartCoroutine(ComUtil.LoadResoures(Util.DataPath+"daoju/daoju_muma.assetbundle",(WWW loadFile)=>{

				PlayAnimal.Instance.playClickAnimal("muma");
				AssetBundle assetBundle = loadFile.assetBundle;
				GameObject prefab=Util.LoadAsset(assetBundle,"daoju_muma");
				muMaObj = Instantiate(prefab) as GameObject;
				muMaObj.transform.parent=_transPlayer;
				//卸载ab包
				assetBundle.Unload(false);
			}));
		}
	}
	// ar播放
	void OnPlayAR()
	{
		if(daojuAR==null)
		{
			StartCoroutine(ComUtil.LoadResoures(Util.DataPath+"daoju/daoju_AR.assetbundle",(WWW loadFile)=>{

				AssetBundle assetBundle = loadFile.assetBundle;
				GameObject prefab=Util.LoadAsset(assetBundle,"daoju_AR");
				daojuAR = Instantiate(prefab) as GameObject;
				PlayAnimal.Instance.playClickAnimal("AR");
				daojuAR.transform.parent=_transPlayer;
				SoundManage.Instance.OnPlaySound ("arkai1", null);
				//卸载ab包
				assetBundle.Unload(false);
			}));
		}
	}
	/// <summary>
	/// 玩画画
	/// </summary>
	/// 
	List<string> huaBanTexList=new List<string>(){"huahua_huli","huahua_baozi","huahua_daxiang","huahua_laohu"};
	void OnHuahua()
	{
		if(daoju_HuaBan==null)
		{
			StartCoroutine(ComUtil.LoadResoures(Util.DataPath+"daoju/daoju_huaban.assetbundle",(WWW loadFile)=>{

				AssetBundle assetBundle = loadFile.assetBundle;
				GameObject prefab=Util.LoadAsset(assetBundle,"daoju_huaban");
				PlayAnimal.Instance.playClickAnimal("huahua");
				daoju_HuaBan = Instantiate(prefab) as GameObject;
				daoju_HuaBan.transform.parent=_transPlayer;

				Material[]  materials=daoju_HuaBan.transform.FindChild("M_huaban").GetComponent<SkinnedMeshRenderer>().materials;
				// Renderer.materials gives this renderer its own material instances, so changing
				// the texture of slot 1 affects only this board.
				materials[1].mainTexture= Resources.Load("huahuadaoju/Textures/"+huaBanTexList[Util.Random(0,4)],typeof(Texture)) as Texture;
				//卸载ab包
				assetBundle.Unload(false);
			}));
		}
	}
	// 烤烤你
	public void OnKaoKaoNi()
	{
		OnDestoryMoFaBong ();
		PlayerController.Instance.OnDestoryDaoJu ();
		if(daojuKaoKaoNi==null)
		{
			PlayAnimal.Instance.playClickAnimal("kaokaoni");
		}
	}

	public void LoadkaoKaoNiDaoju()
	{
		// Instantiated without a parent, so the local position and scale set next act as world
		// values.
		daojuKaoKaoNi = Instantiate(Resources.Load("daoju/daoju_kaokaoni"))as GameObject;
		daojuKaoKaoNi.transform.localPosition=new Vector3(0,0.04f,0);
		daojuKaoKaoNi.transform.localScale=new Vector3(0.8f,0.8f,0.8f);
	}
	/// <summary>
	/// 播放烤烤你结束动画
	/// </summary>
	public void playKaoKaoNiBack()
	{
        // Requires daojuKaoKaoNi to exist; calling this before LoadkaoKaoNiDaoju or after the prop
        // is destroyed throws.
        daojuKaoKaoNi.GetComponent<Animator>().Play("kaokaoniback");
        UIMgr.Instance.ShowUI(UIPanelName.LessionsPanel, typeof(UILessionsPanel), new resouresLoad(), null, false);
	}

	/// <summary>
	/// Load listener for the lessons panel: on success it hides the main panel and the player, and
	/// a failure does nothing.
	/// </summary>
	private class resouresLoad : UIMgr.ILoadUIListener
	{
		#region ILoadUIListener Members

		public void FiniSh(BaseUI ui)
		{
			UIMgr.Instance.HideUI(UIPanelName.UIMainPanel);
			RegisterManager.OnHidePlayerOfScene();
		}

		public void Failure()
		{

		}

		#endregion
	}

	/// <summary>
	/// 摧毁道具
	/// </summary>
	public void OnDestoryDaoJu()
	{
		// The state is read once so that props whose animation is playing survive: kaokaoni during
		// "kaokaonidaiji", the wand during "arleyuan" or while isPlayAnimalFeiTian is set, paopao
		// during "chuipaopao"; the other props always go.
		AnimatorStateInfo animatorInfo=this._aniPlayer.GetCurrentAnimatorStateInfo(0);
		if(this.muMaObj!=null){
			Destroy(this.muMaObj);
			this.muMaObj=null;
		}
		if (this.daojuAR != null) {
			Destroy (this.daojuAR);
			this.daojuAR = null;
		}
		if (this.daoju_HuaBan != null) {
			Destroy (this.daoju_HuaBan);
			this.daoju_HuaBan = null;
		}
		if (daoju_zhifeiji != null) {
			Destroy (daoju_zhifeiji);
			this.daoju_zhifeiji = null;
		}
		if (this.daoju_qiqiu != null) {
			Destroy (daoju_qiqiu);
			this.daoju_qiqiu = null;
		}
		if (daojuKaoKaoNi != null && animatorInfo.IsName("kaokaonidaiji") == false) {
			Destroy (daojuKaoKaoNi);
			daojuKaoKaoNi = null;
		}
		if (daoju_MoFaBang != null && !animatorInfo.IsName ("arleyuan") &&!isPlayAnimalFeiTian) {
		
			Destroy (daoju_MoFaBang);
			daoju_MoFaBang = null;
		}
		if(daoju_PaoPao!=null && !animatorInfo.IsName ("chuipaopao"))
		{
			Destroy (daoju_PaoPao);
			daoju_PaoPao = null;
		}
	}
	/// <summary>
	/// 飞机窗口出现
	/// </summary>
	private void Onzhifeiji()
	{
		// Only one plane at a time; the camera tweens for 2 seconds to x -0.8, then returns over
		// cameraMoveSpeed seconds.
		if (daoju_zhifeiji == null) {
			PlayAnimal.Instance.playClickAnimal("zhifeiji");
			daoju_zhifeiji = Instantiate (Resources.Load ("daoju_zhifeiji")) as GameObject;
			daoju_zhifeiji.transform.parent = _transPlayer;
			OnMoveCamera(_camPlayer.gameObject,2,-0.8f);
			cameraMoveSpeed=3;
			SoundManage.Instance.OnPlaySound ("zhifeiji", null);
		}
	}

	/// <summary>
	/// 累了休息
	/// </summary>
    private void enterSleep()
    {
        this.sleepTimes += Time.deltaTime;
        if (sleepTimes > 15 * 60 && Constants.isPlayDaiji)
        {
            sleepTimes = 0;
            Debug.Log("15分钟休息时间到了。");
        }
    }
	IEnumerator OnShuiJiao()
	{
		yield return new WaitForSeconds (4f);
		UIManager.getInstance().loadPanel("home/shuijiaoPanel");

	}

	/// <summary>
	/// Duration of the return tween in OnComplete; it is assigned just after OnMoveCamera, which
	/// still works because it is only read when the first tween finishes.
	/// </summary>
	private float cameraMoveSpeed;
	private GameObject daoju_zhifeiji;
	private Animator m_daojuAnimator;
	private GameObject daoju_qiqiu;
	private GameObject muMaObj;
	private GameObject daojuAR;
	private GameObject daoju_HuaBan;
	[HideInInspector]
	public GameObject daojuKaoKaoNi;
	/// <summary>
	/// Drags the parent of go: the offset between the object and the cursor is kept so the object
	/// does not jump, depth comes from its screen z, and it follows the cursor each physics step
	/// while the left button is held.
	/// </summary>
	IEnumerator OnMoveJiMU(GameObject go)
	{
		Constants.isDrag = false;
		GameObject jimu=go.transform.parent.gameObject;
		_vec3TargetScreenSpace= UnityEngine.Camera.main.WorldToScreenPoint(jimu.transform.position);
		_vec3MouseScreenSpace=new Vector3(Input.mousePosition.x,Input.mousePosition.y,_vec3TargetScreenSpace.z);
		_vec3Offset=jimu.transform.position-UnityEngine.Camera.main.ScreenToWorldPoint(_vec3MouseScreenSpace);
		while(Input.GetMouseButton(0))
		{
			_vec3MouseScreenSpace=new Vector3(Input.mousePosition.x,Input.mousePosition.y,_vec3TargetScreenSpace.z);
			_vec3TargetWorldSpace=UnityEngine.Camera.main.ScreenToWorldPoint(_vec3MouseScreenSpace)+_vec3Offset;
			jimu.transform.position=_vec3TargetWorldSpace;
			yield return new WaitForFixedUpdate();
		}
	}
	private Vector3 _vec3TargetScreenSpace;
	private Vector3 _vec3TargetWorldSpace;
	private Transform _trans;
	private Vector3 _vec3MouseScreenSpace;
	private Vector3 _vec3Offset;
	private GameObject daoju_PaoPao;
	/// <summary>
	/// 玩画画
	/// </summary>
	private void OnPlayHuaTi()
	{
		PlayerController.Instance.OnDestoryDaoJu ();
		// Skips restarting when "wanhuati" is already playing; otherwise the camera tweens for 4
		// seconds to x 2.0 and comes back over 5 seconds.
		if(!_aniPlayer.GetCurrentAnimatorStateInfo(0).IsName("wanhuati"))
		{
			PlayAnimal.Instance.playClickAnimal("wanhuati");
			OnMoveCamera(_camPlayer.gameObject,4,2.0f);
			cameraMoveSpeed=5;
		}
	}
	/// <summary>
	/// 移动摄像机
	/// </summary>
	/// <param name="go">Go.</param>
	private void OnMoveCamera(GameObject go,float duraction,float movePostion)
	{
		// Set before the tween starts and cleared only in OnMoveCameraComplete, so tap handling
		// stays blocked for both legs of the move.
		GameManager.isHuaHuaTi = true;
		// Only the local x changes; y and z are kept from the current position.
		TweenPosition tp=TweenPosition.Begin(go,duraction,new Vector3(movePostion,go.transform.localPosition.y,go.transform.localPosition.z));
		EventDelegate.Add(tp.onFinished,OnComplete);
	}
	private void OnComplete()
	{
		// Second leg: returns the camera to local x 0 over cameraMoveSpeed seconds, then chains
		// OnMoveCameraComplete.
		TweenPosition tp=TweenPosition.Begin(_camPlayer.gameObject,cameraMoveSpeed,new Vector3(0,_camPlayer.gameObject.transform.localPosition.y,_camPlayer.gameObject.transform.localPosition.z));
		EventDelegate.Add(tp.onFinished,OnMoveCameraComplete);
	}
	private void OnMoveCameraComplete()
	{
		GameManager.isHuaHuaTi = false;
		// Destroying the tween component also drops the finish callbacks registered on it.
		Destroy(_camPlayer.GetComponent<TweenPosition>());
	}

	/// <summary>
	/// 玩励合
	/// </summary>
	public GameObject liheObj;
	GameObject shiwuxiangxiangkuang;
	GameObject chunyinObj;
	GameObject _objLihe;
	private void OnLiHe()
	{
		bool isNull=false;
		int index=UnityEngine.Random.Range(1,5);
		// isNull ends true as soon as any anchor from index 1 holds a child; for example, a lihe
		// already under anchor 3 stops a second one from spawning.
		for(int i=1;i<lehiTrans.Length;i++)
		{
			if(lehiTrans[i].childCount==0)
			{
				isNull=false;
			}else{
				isNull=true;
				break;
			}
		}
		if(!isNull)
		{
			StartCoroutine(ComUtil.LoadResoures(Util.DataPath+"daoju/lihe.assetbundle",(WWW loadFile)=>{

				AssetBundle assetBundle = loadFile.assetBundle;
				GameObject prefab = Util.LoadAsset(assetBundle,"lihe");
				GameObject go=Instantiate(prefab) as GameObject;
				// Stored in liheObj so that FixedUpdate can track its clip and the lihe tap can
				// find its explosion child.
				liheObj=go;
				go.transform.parent=lehiTrans[3];
				go.transform.localScale=Vector3.one;
				go.transform.localPosition=Vector3.zero;
				go.transform.localRotation=Quaternion.Euler(Vector3.zero);
				//卸载ab包
				assetBundle.Unload(false);
			}));
		}
	}
	/// <summary>
	/// 玩泡泡
	/// </summary>
	public void OnLoadDaoJuPaoPao()
	{
		// Clears the other props first; an existing paopao survives while "chuipaopao" plays and
		// is not recreated.
		PlayerController.Instance.OnDestoryDaoJu ();
		if(daoju_PaoPao==null)
		{

			daoju_PaoPao = Instantiate(Resources.Load("daoju/daoju_paopao"))as GameObject;
		}
	}

	// 飞机显示乐园效果
	public void OnShowLeYuanParticle()
	{
		xinxin_Particle = Instantiate(Resources.Load("daoju/xinxin_particle")) as GameObject;
		line_Particle = Instantiate(Resources.Load("daoju/line_particle")) as GameObject;
		Resources.UnloadUnusedAssets();
		// Keeps OnDestoryDaoJu from removing the wand during the "feitian" flight; nothing here
		// resets it.
		isPlayAnimalFeiTian = true;
		PlayAnimal.Instance.playClickAnimal ("feitian");
	}

	// 飞机显示乐园特效结束
	public void EnterLuYuan()
	{
		// The particles are destroyed before the "arleyuan" scene loads.
		Destroy(this.xinxin_Particle);
		xinxin_Particle = null;
		Destroy(this.line_Particle);
		line_Particle = null;
		Application.LoadLevel("arleyuan");

	}

	public void OnDestoryMoFaBong()
	{

		// Unlike OnDestoryDaoJu, this removes the wand whatever animation is playing.
		if(daoju_MoFaBang!=null){
			Destroy(daoju_MoFaBang);
			daoju_MoFaBang=null;
		}
	}


	public bool isPlayAnimalFeiTian=false;
	private GameObject daoju_MoFaBang;

	private static Dictionary<string, int> qt;
	/// <summary>
	/// Upper bound of the random-clip cursor: it starts at 5 and becomes 6 after the
	/// "playAnimalEat" callback.
	/// </summary>
	private float randomAnimationCount=5;
}

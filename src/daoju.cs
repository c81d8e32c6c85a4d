/*
 * Named event handlers for a scene object. They load effect props from asset bundles or Resources,
 * map event names to sounds, run a repeating footstep invoke, switch scenes and finish the
 * entrance sequence. Footstep repeating is started by OnPlayFootSteps and stopped by CancelInvoke
 * in several handlers. loadFinish is a separate UI load listener that hides the player and main
 * panel once a UI has loaded.
 */
using UnityEngine;
using System;

public class daoju : MonoBehaviour {

	private GameObject daoju_toushe;
	private GameObject daoju_konglongTexiao;
	private GameObject daoju_zhifeiji;
	void Start () {
	}
	void Update () {
	
	}

	private void OnDestory(){
		// Stops any footstep repeat before the object goes away.
		CancelInvoke ("OnLoadFootSteps");
		Destroy (this.gameObject, 0f);
	}

	public void OnOpenDoor(){
	}

	public void OnCloseDoor(){
		GameObject.Find ("men_model").GetComponent<Animator> ().SetBool ("isguan", false);
	}

	public void OnRuChangEnd(){
		CancelInvoke ("OnLoadFootSteps");
		// With the skip flag set, a first install (stored 0) grants 100 candy. Otherwise the
		// reward coroutine runs. Either way the first-install flag is set to 1 below.
		if (Constance.isSkip) {
			if(PlayerPrefs.GetInt(Constance.isFristInstall) == 0){
				Util.SetInt(Constance.CANDYCOUNT,100);
				PlayerPrefs.SetInt(Constance.isFristInstall,1); 
			}
		} else{
			StartCoroutine(SingletonMonoBase<RegisterManager>.Instance.OnShowReward());
		}
		PlayerPrefs.SetInt (Constance.isFristInstall, 1);
		SingletonMonoBase<PlayerController>.Instance.enterScene = true;
		// Hands the main panel to RegisterManager as its load listener, then hides the login
		// panel.
		UIMgr.Instance.ShowUI (UIPanelName.UIMainPanel, typeof(UIMainPanel),SingletonMonoBase<RegisterManager>.Instance);
		UILoginPanel._instance.OnHide ();
	}

	public void OnChuiPaoPao(){
		Log.Debug ("OnChuiPaoPao");
		Application.LoadLevel (SceneName.Paopao);
	}

	public void OnEnterWeiShi(){
		Application.LoadLevel (SceneName.Eat);
	}
	public void OnPlayDaiji(){
		SingletonMonoBase<PlayAnimal>.Instance.playClickAnimal ("daiji");
	}


	public void OnPlaySound(string soundName){
		// Each sound event removes any projection prop made by OnLoadTouShe.
		Destroy (daoju_toushe);
		switch (soundName) {
			// Random.Range with ints excludes the maximum, so this picks indices 0 to 5; the E
			// case picks 0 to 2.
			case "ruchang":soundName = SoundName.chuchangSoundList[UnityEngine.Random.Range(0,6)];
				break;
			case "qinqin":
				soundName = "qinqin";
				SingletonMonoBase<PlayerController>.Instance.OnPlayAnimal("chunyin");
				break;
			case "E":
				soundName = SoundName.ESoundList[UnityEngine.Random.Range(0,3)];
				
				break;
			case "huati1":
				CancelInvoke("OnLoadFootSteps");
				break;
			case "huati2":
				// These cases keep the original name and pass it on; each call adds another
				// repeating footstep invoke at the given interval.
				OnPlayFootSteps(0.3f);
				break;
			case "huati3":
				OnPlayFootSteps(0.2f);
				break;
			case "Menu_huaxia":
				soundName = "UISound/Menu_huaxia";
				
				break;
			case "Menu_KLjiao":
				GetComponent<AudioSource>().Play();
				break;
			case "mofa":
				GetComponent<AudioSource>().Play();
				break;
			case "Menu_KTjiaobu":
				soundName = "UISound/Menu_KTjiaobu";
				break;
		}
		// These two names play the attached AudioSource, so they skip the SoundManage call; every
		// other name, changed or not, is sent there.
		if (!soundName.Equals ("mofa") && !soundName.Equals ("Menu_KLjiao")) {
			SingletonMonoBase<SoundManage>.Instance.OnPlaySound (soundName,null);
		}
	}

	private void OnLoadDaoJu(string daojuName){
		Log.Debug (daojuName);
		//烤烤妮
		if (daojuName.Equals ("kaokaoni")) {
			SingletonMonoBase<PlayerController>.Instance.LoadkaoKaoNiDaoju ();
		} else if (daojuName.Equals ("kaokaoniback")) {
			SingletonMonoBase<PlayerController>.Instance.playKaoKaoNiBack ();
		} 
	}

	private void OnEnterMofufang(){
		Application.LoadLevel (SceneName.Eat);
	}


	private void OnLoadPaoPao(){
		// The particle effect is parented here and placed 0.59 units up in local space at unit
		// scale.
		GameObject pop  = Instantiate (Resources.Load ("daoju/paopaoParticleSystem")) as GameObject;
		pop.transform.parent = this.transform;
		pop.transform.localPosition = new Vector3 (0f, 0.59f,0f);
		pop.transform.localScale = Vector3.one;
	}

	private void OnPlayFootSteps(float times){
		// Zero delay, so the first call happens right away, then every times seconds until
		// CancelInvoke by name.
		InvokeRepeating ("OnLoadFootSteps", 0F, times);
	}

	private void OnLoadFootSteps(){
	}

	public void OnStopFootSteps(){
		CancelInvoke ("OnLoadFootSteps");
	}

	public void OnEnterArLeYuan(){
		SingletonMonoBase<PlayerController>.Instance.OnShowLeYuanParticle ();
	}

	public void EnterLuYuan(){
		SingletonMonoBase<PlayerController>.Instance.EnterLuYuan ();
	}

	public void OnLoadTouShe(){
		StartCoroutine (ComUtil.LoadResoures (Util.DataPath + "/daoju/daoju_TouShe.assetbundle", (WWW loadFile) => {
			AssetBundle ab = loadFile.assetBundle;
			GameObject go = Util.LoadAsset (ab, "daoju_TouShe");
			// It gets no parent, so these local values act as world values.
			daoju_toushe = Instantiate (go) as GameObject;
			daoju_toushe.transform.localPosition = new Vector3(-0.075f,0.371f,0.547f);
			daoju_toushe.transform.localRotation = Quaternion.Euler(new Vector3(64.67641f,154.8136f,172.9035f));
			daoju_toushe.transform.localScale = new Vector3(0.02070236f,0.02070236f,0.02070236f);
			// Unload(false) frees the bundle but keeps the instantiated prop.
			ab.Unload (false);
		}));
	}


	public void OnLoadKongLongTeXiao(){
		StartCoroutine (ComUtil.LoadResoures (Util.DataPath + "/daoju/daoju_konglongTeXiao.assetbundle", (WWW loadFile) => {
			AssetBundle ab = loadFile.assetBundle;
			GameObject go = Util.LoadAsset (ab, "daoju_konglongTeXiao");
			daoju_konglongTexiao = Instantiate (go) as GameObject;
			daoju_konglongTexiao.transform.localPosition = new Vector3(-0.32f,0.06f,0.77f);
			daoju_konglongTexiao.transform.localRotation = Quaternion.Euler(new Vector3(0f,0f,0f));
			daoju_konglongTexiao.transform.localScale = new Vector3(0.7288767f,0.7288767f,0.7288767f);
			ab.Unload (false);
		}));
	}

	private void Onzhifeiji(){
		if (daoju_zhifeiji == null) {

		}
	}

	private void HideZhifeiji(){
		// Only the object named "fruitzhengtu" hides its daoju_zhifeiji child; on any other object
		// this does nothing.
		if (this.gameObject.name.Equals ("fruitzhengtu")) {
			this.gameObject.transform.FindChild("daoju_zhifeiji").gameObject.SetActive(false);
		}
	}
	public class loadFinish: SingletonMonoBase<loadFinish>,UIMgr.ILoadUIListener{
		public void FiniSh (BaseUI ui)
		{
			// Hides the player only when a RegisterManager instance exists, then hides the main
			// panel.
			if (SingletonMonoBase<RegisterManager>.Instance != null) {
				RegisterManager.OnHidePlayerOfScene ();
			}
			UIMgr.Instance.HideUI (UIPanelName.UIMainPanel);
		}
		public void Failure(){
		}
	}
}

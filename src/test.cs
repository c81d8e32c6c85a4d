/*
 * Runs a ten-question picture quiz: each round shows four pictures, plays the name of the answer,
 * and checks the tapped picture against correctAnimalName. Start wires the taps and calls
 * initData, which loads a sprite atlas and then calls reInitData to build each question; the
 * panel's slide-in names StartPlaySound as its callback, and that call enables taps. A correct tap
 * waits two seconds, then finishFoursPanelAnimation slides the panel out and calls reInitData
 * again, until QuestionLeft reaches zero and ToShowTheResult loads the result window and
 * OnStarStart awards stars and candy. The return, retry and finish buttons only set an Animator
 * bool, and Update runs the action once that button animation has finished. QuestionLeft,
 * CorrectCount, isFristAnswerCorrect, isClckEnable and isSoundPlaying are shared across these
 * methods and coroutines.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// Singleton quiz panel that is also a UIMgr load listener through FiniSh and Failure at the end of
/// the class.
/// </summary>
public class test : SingletonMonoBase<test>, UIMgr.ILoadUIListener {
	/// <summary>
	/// Questions per round; it is also the lower bound of the position range that selects the fruit
	/// lessons.
	/// </summary>
	public const int QuestionNum = 10;
	/// <summary>
	/// Counts down: reInitData shows the value and then decrements it, so the first question shows
	/// 10 and the tenth shows 1.
	/// </summary>
	private int QuestionLeft = QuestionNum;
	/// <summary>
	/// Name of the current answer; a tap is correct when its sprite name equals this string, and
	/// reInitData rerolls a new answer that equals it.
	/// </summary>
	private string correctAnimalName;
	public UISprite animalOne; //0
	public UISprite animalTwo; //1
	public UISprite animalThree;//2
	public UISprite animalFour;//3
	public UILabel animalName;
	public UILabel leftNumber;
	AudioClip correctAudio;
	string correctAudioPath;
	string AnimalType;
	public UILabel correctNumber;
	/// <summary>
	/// Raised only in showCorrectWindow, and only when the first tap on a question is correct; it
	/// sets the star tier in OnStarStart.
	/// </summary>
	int CorrectCount = 0;
	public UISprite earth;
	public UISprite returnSprite;
	public UISprite correctNumberbg;
	public UISprite leftNumberBg;
	/// <summary>
	/// The four names in tile order (index 0 goes to animalOne, index 3 to animalFour).
	/// </summary>
	List<string> fourAnimalList = new List<string>();
	List<string> AllAnimalsTempList = new List<string>();
	public UISprite resultBG;
	public UISprite rePlaySoundBtn;

	public LessionManager _lessionMng;
	/// <summary>
	/// Lesson list from LessionManager; reInitData reads indices QuestionNum-1 down to 0, so it
	/// needs at least QuestionNum entries.
	/// </summary>
	List<string> _currentLession;

	private GameObject _star1;
	private GameObject _star2;
	private GameObject _star3;
	private GameObject _starNull;

	private bool isClickOne;
	private bool isClickTwo;
	private bool isClickthree;
	private bool isClickfour;

	public static void load() {
	}

	void Start () {
		// Each tile's click handler and the result marks rely on these sprites; the marks are
		// parented to each sprite's parent transform.
		animalOne=transform.FindChild("Anchor_center/FoursPanel/animalOneBg/animal_one").GetComponent<UISprite>();
		animalTwo=transform.FindChild("Anchor_center/FoursPanel/animalTwoBg/animal_two").GetComponent<UISprite>();
		animalThree=transform.FindChild("Anchor_center/FoursPanel/animalThreeBg/animal_three").GetComponent<UISprite>();
		animalFour=transform.FindChild("Anchor_center/FoursPanel/animalFourBg/animal_four").GetComponent<UISprite>();
		UIEventListener.Get (animalOne.gameObject).onClick =OnClickOne;
		UIEventListener.Get (animalTwo.gameObject).onClick=OnClickTwo;
		UIEventListener.Get (animalThree.gameObject).onClick=OnClickThree;
		UIEventListener.Get (animalFour.gameObject).onClick=OnClickFour;
		animalName=transform.FindChild("Anchor_center/FoursPanel/animal_name").GetComponent<UILabel>();
		leftNumber=transform.FindChild("top_right/leftNumberBg/leftNumber").GetComponent<UILabel>();
		leftNumberBg=transform.FindChild("top_right/leftNumberBg").GetComponent<UISprite>();
		correctNumber=transform.FindChild("top/Panel/CorrectSprite/correctNumber").GetComponent<UILabel>();
		correctNumberbg=transform.FindChild("top/Panel/CorrectSprite").GetComponent<UISprite>();
		returnSprite = transform.FindChild ("top_left/return").GetComponent<UISprite> ();
		resultBG=transform.FindChild("resultPanel/resultBG").GetComponent<UISprite>();
		UIEventListener.Get (returnSprite.gameObject).onClick = OnClickReturn;

		rePlaySoundBtn = transform.FindChild ("bottom/rePlaySound").GetComponent<UISprite> ();
		// The replay button gets a ClickButtom component and its own Animator-driven press
		// animation.
		rePlaySoundBtn.gameObject.AddComponent<ClickButtom>();
		UIEventListener.Get (rePlaySoundBtn.gameObject).onClick = OnRePlaySound;

		// The name list is initialised before initData, which resolves the lesson type through
		// NameUtils.
		GameManager.initNameList ();
		_lessionMng=LessionManager.getInstance();
		initData ();
		initButtonAnimation ();

		// Lets other code trigger playSound through the messenger; every exit path removes this
		// listener before destroying the object.
		Messenger.AddListener (DefineMessageID.KaoKaoNiPlaySound.ToString (), playSound);
		// Star prefabs load in the background here and are needed only when the result window
		// reaches OnStarStart.
		StartCoroutine (loadStar ());
	}

	/// <summary>
	/// Only starts the press animation; when it ends, the polling in Update merely logs.
	/// </summary>
	private void OnRePlaySound(GameObject go)
	{
		rePlaySoundBtn.GetComponent<Animator> ().Play ("buttonAnimation");
	}

	/// <summary>
	/// Loads the four star prefabs one after another; Unload(false) frees each bundle but keeps the
	/// loaded prefab that the field holds.
	/// </summary>
	private IEnumerator loadStar()
	{
		//star1
		yield return StartCoroutine(ComUtil.LoadResoures (Util.DataPath + "uiprefabs/test/star1.assetbundle", delegate(WWW loadFile) {
			AssetBundle assetbundle = loadFile.assetBundle;
			_star1= Util.LoadAsset (assetbundle, "star1");
			assetbundle.Unload(false);
		}));
		//star2
		yield return StartCoroutine(ComUtil.LoadResoures (Util.DataPath + "uiprefabs/test/star2.assetbundle", delegate(WWW loadFile) {
			AssetBundle assetbundle = loadFile.assetBundle;
			_star2= Util.LoadAsset (assetbundle, "star2");
			assetbundle.Unload(false);
		}));
		//star3
		yield return StartCoroutine(ComUtil.LoadResoures (Util.DataPath + "uiprefabs/test/star3.assetbundle", delegate(WWW loadFile) {
			AssetBundle assetbundle = loadFile.assetBundle;
			_star3= Util.LoadAsset (assetbundle, "star3");
			assetbundle.Unload(false);
		}));
		//starNull
		yield return StartCoroutine(ComUtil.LoadResoures (Util.DataPath + "uiprefabs/test/starnull.assetbundle", delegate(WWW loadFile) {
			AssetBundle assetbundle = loadFile.assetBundle;
			_starNull= Util.LoadAsset (assetbundle, "starnull");
			assetbundle.Unload(false);
		}));
	}

	/// <summary>
	/// Does the same work as OnClickReturn: it removes the listener, destroys the panel and shows
	/// the lesson list again.
	/// </summary>
	void OnReturn(GameObject go)
	{
		Messenger.RemoveListener (DefineMessageID.KaoKaoNiPlaySound.ToString (), playSound);
		Destroy (gameObject);
		UILessionsPanel._instance.gameObject.SetActive (true);
	}

	public void OnEnable(){
		
	}
	
	/// <summary>
	/// Gets the lesson list, chooses an atlas bundle from the lesson type, sets that atlas on all
	/// four sprites, and only then calls reInitData, so no question is built before its atlas
	/// exists.
	/// </summary>
	public void initData(){
		_currentLession = _lessionMng.getCurrentLessionAndRandomIndex ();
		Log.Debug("initData _currentLession:" + _currentLession.Count);
		string assName = string.Empty;
		// Positions from QuestionNum (10) to 15 use the fruit atlases; every other position,
		// including 16 and above, uses the animal type of the first lesson entry.
		if (_lessionMng.selectedPosition < 16 && _lessionMng.selectedPosition >= QuestionNum) {
			AnimalType = NameUtils.getFruitsType (_currentLession[0]);
			assName = "test/Atlas/MagicFriutsEnglish/" + AnimalType + "Atlas";
		}  else {
			Log.Debug("_currentLession value:"+ _currentLession[0]);
			AnimalType = NameUtils.getAnimalType (_currentLession [0]);
			assName = "test/Atlas/" + AnimalType + "/" + AnimalType + "Atlas";
		}
		Log.Debug(assName);
		// Example: type "X" in the animal branch gives the path
		// uiprefabs/test/Atlas/X/XAtlas.assetbundle and the asset XAtlas.
		StartCoroutine (ComUtil.LoadResoures (Util.DataPath  + "uiprefabs/" + assName + ".assetbundle", delegate(WWW loadFile) {
			AssetBundle assetbundle = loadFile.assetBundle;
			GameObject temp= Util.LoadAsset (assetbundle, AnimalType +"Atlas");
			UIAtlas atlasTemp = temp.GetComponent<UIAtlas>();
			animalOne.atlas=atlasTemp;
			animalTwo.atlas=atlasTemp;
			animalThree.atlas=atlasTemp;
			animalFour.atlas=atlasTemp;
			reInitData ();
			assetbundle.Unload(false);
		}));
	}

	void Update () {
		// Fades the result music in from the 0.1 set in ToShowTheResult by 0.006 per frame, which
		// is about 150 frames to reach 1.
		if (resultBG.gameObject.activeSelf && resultBG.GetComponent<AudioSource>().volume != 1) {
			resultBG.GetComponent<AudioSource>().volume += 0.006f;
		}

		if (returnSprite != null) {
			// A press on the return button sets "click"; once buttonAnimation reaches
			// normalizedTime 1, the bool is reset so this fires once, and the exit animation
			// starts.
			if (returnSprite.GetComponent<Animator> ().GetCurrentAnimatorStateInfo (0).IsName ("buttonAnimation")) {
				if (returnSprite.GetComponent<Animator> ().GetCurrentAnimatorStateInfo (0).normalizedTime >= 1f) {
					returnSprite.GetComponent<Animator> ().SetBool ("click", false);
					startToReturnAnimation ();
				}
			}
		}

		// retry_btn and finish_btn stay null until the result window has loaded, which is why
		// these checks guard them.
		if (retry_btn != null) {
			if (retry_btn.GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).IsName ("buttonAnimation")) {
				if (retry_btn.GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).normalizedTime >= 1f) {
					retry_btn.GetComponent<Animator>().SetBool("click", false);
					StartRetry();
				}
			}
		}

		if (finish_btn != null) {
			if (finish_btn.GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).IsName ("buttonAnimation")) {
				if (finish_btn.GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).normalizedTime >= 1f) {
					finish_btn.GetComponent<Animator>().SetBool("click", false);
					StartFinishTest();
				}
			}
		}

		if (rePlaySoundBtn.GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).IsName("buttonAnimation")) {
			if (rePlaySoundBtn.GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).normalizedTime >= 1f) {
				Debug.Log("replay....");
			}
		}
		// Clears the "out" bool that initButtonAnimation set, once the replay button's entry
		// animation has finished.
		if (rePlaySoundBtn.GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).IsName("buttonOut")) {
			if (rePlaySoundBtn.GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).normalizedTime >= 1f) {
				rePlaySoundBtn.GetComponent<Animator>().SetBool("out", false);
			}
		}
		// Escape skips the exit animation and leaves at once through StartToReturn.
		if(Input.GetKeyUp(KeyCode.Escape))
		{
			StartToReturn();
		}
	}

	/// <summary>
	/// These are filled when the result window loads in ToShowTheResult and are used by
	/// OnStarStart, the star coroutines and Update.
	/// </summary>
	GameObject resultWindow;
	UIButton retry_btn;
	UIButton finish_btn;
	UILabel CorrectCountLabel;

	void initButtonAnimation()
	{
		//each button init form the corner with ease in and then bounce animation
		AnimationTools.ButtonInScene (returnSprite.gameObject, new Vector3(50,-50,0), 0.5f, 1f);
		AnimationTools.ButtonInScene (correctNumberbg.gameObject, new Vector3(0,-45,0), 0.5f, 1f);
		AnimationTools.ButtonInScene (leftNumberBg.gameObject, new Vector3(-50,-50,0), 0.5f, 1f);
		// The "out" bool plays the replay button's entry animation, and Update resets it
		// afterwards.
		rePlaySoundBtn.gameObject.SetActive (true);
		rePlaySoundBtn.GetComponent<Animator> ().SetBool ("out", true);
		//add foursPanel animation
		InitFoursPanelAnimation ();
	}

	/// <summary>
	/// The tween names StartPlaySound on this object as its callback, so taps are enabled only
	/// after the panel has slid in.
	/// </summary>
	void InitFoursPanelAnimation()
	{
		AnimationTools.FoursPanelInSecene (GameObject.Find("FoursPanel").gameObject, "StartPlaySound", gameObject, new Vector3(0,0,0), 1.5f, 0);
	}

	/// <summary>
	/// Resets the wrong-tap flag for the next question, clears the wrong marks, and slides the
	/// panel to x=600 with reInitData named as the callback, so the next question is built after
	/// the slide-out.
	/// </summary>
	void finishFoursPanelAnimation()
	{
		Log.Debug ("finishFoursPanelAnimation");
		isFristAnswerCorrect = false;
		OnDestoryResultNO ();
		AnimationTools.FoursPanelOutSecene (GameObject.Find("FoursPanel").gameObject, "reInitData", gameObject, new Vector3(600,0,0), 0.6f, 0);
		if (resultEffect != null)
		{
			Destroy(resultEffect);
		}
	}

	/// <summary>
	/// Destroys every child named result_no under each tile sprite's parent; the index loop is not
	/// disturbed because Destroy takes effect only at the end of the frame.
	/// </summary>
	private void OnDestoryResultNO()
	{
		for (int i = 0; i < animalOne.parent.transform.childCount; i++) {
			if(animalOne.parent.transform.GetChild(i).name.Equals("result_no")) {
				Destroy (animalOne.parent.transform.GetChild (i).gameObject);
			}
		}
		
		for (int i = 0; i < animalTwo.parent.transform.childCount; i++) {
			if(animalTwo.parent.transform.GetChild(i).name.Equals("result_no")) {
				Destroy (animalTwo.parent.transform.GetChild (i).gameObject);
			}
		}
		
		for (int i = 0; i < animalThree.parent.transform.childCount; i++) {
			if(animalThree.parent.transform.GetChild(i).name.Equals("result_no")) {
				Destroy (animalThree.parent.transform.GetChild (i).gameObject);
			}
		}
		
		for (int i = 0; i < animalFour.parent.transform.childCount; i++) {
			if(animalFour.parent.transform.GetChild(i).name.Equals("result_no")) {
				Destroy (animalFour.parent.transform.GetChild (i).gameObject);
			}
		}
	}

	/// <summary>
	/// Resets the score and QuestionLeft, then moves the three top buttons up to y=100; the tween
	/// on leftNumberBg names StartToReturn, which destroys the panel when it finishes.
	/// </summary>
	public void startToReturnAnimation()
	{
		CorrectCount = 0;
		OnScoreTextChange ();
		Log.Debug ("QuestionLeft---------------"+QuestionLeft);
		QuestionLeft = QuestionNum;
		finishFoursPanelAnimation ();
		Log.Debug ("startToReturnAnimation");
		AnimationTools.ButtonInScene (returnSprite.gameObject, new Vector3(50,100,0), 0.5f, 0);
		AnimationTools.ButtonInScene (correctNumberbg.gameObject, new Vector3(0,100,0), 0.5f, 0);
		AnimationTools.ButtonInScene (leftNumberBg.gameObject, "StartToReturn", gameObject, new Vector3(-15,100,0), 0.5f, 0);
	}

	/// <summary>
	/// Immediate exit used by the return button's click: it shows the lesson list, removes the
	/// messenger listener and destroys this panel.
	/// </summary>
	public void OnClickReturn(GameObject go)
	{
		UILessionsPanel._instance.gameObject.SetActive (true);
		Messenger.RemoveListener (DefineMessageID.KaoKaoNiPlaySound.ToString (), playSound);
		Destroy (gameObject);
	}

	/// <summary>
	/// Also clears the audio clip and the sound-playing flag before it removes the listener and
	/// destroys the panel.
	/// </summary>
	public void StartToReturn()
	{
		UILessionsPanel._instance.gameObject.SetActive (true);
		if (audio.clip != null) {
			audio.clip=null;
		}
		isSoundPlaying = false;
		Messenger.RemoveListener (DefineMessageID.KaoKaoNiPlaySound.ToString (), playSound);
		Destroy (gameObject);
	}

	/// <summary>
	/// Builds the next question, or shows the results once QuestionLeft is 0; the marks from the
	/// previous question are destroyed first.
	/// </summary>
	void reInitData()
	{
		if (Correct_ItemSprite != null) {
			Destroy (Correct_ItemSprite);
		} if (Wrong_ItemSprite != null) {
			Destroy (Wrong_ItemSprite);
		}

		if(QuestionLeft > 0)
		{
			Log.Debug("Questionleft------------->"+QuestionLeft);
			// The counter label is placed at x=-4 and its text is set before the decrement.
			leftNumber.transform.localPosition=new Vector3(-4,leftNumber.transform.localPosition.y,0);
			leftNumber.text=QuestionLeft.ToString();
			leftNumber.MakePixelPerfect();
			
			if(fourAnimalList.Count!=0)
				fourAnimalList.Clear();
			QuestionLeft--;

			// The index is the decremented count, so the first question reads _currentLession[9]
			// and the last reads _currentLession[0].
			string temp = _currentLession[QuestionLeft];
			Log.Debug(temp);
			// Rerolls with randomLessionObj until the answer differs from the previous question's
			// answer.
			while(temp.Equals(correctAnimalName))
			{
				temp=_lessionMng.randomLessionObj();
			}
			
			correctAnimalName=temp;
			
			// After the answer and three more picks are added, the answer is removed and
			// reinserted at a random slot, because Random.Range with int bounds (0,4) returns 0 to
			// 3. Example: [A,B,C,D] with Index 2 becomes [B,C,A,D].
			fourAnimalList.Add(correctAnimalName);
			
			fourAnimalList.Add(_lessionMng.randomLessionObj(fourAnimalList));
			
			fourAnimalList.Add(_lessionMng.randomLessionObj(fourAnimalList));
			
			fourAnimalList.Add(_lessionMng.randomLessionObj(fourAnimalList));
			fourAnimalList.Remove(correctAnimalName);
			
			int Index = Random.Range(0,4);
			fourAnimalList.Insert(Index,correctAnimalName);

			//这里判断是不是图图乐，如果是图图乐，使用对应的图片
			Log.Debug(LessionManager.getInstance().selectedPosition);
			// Positions 16 and above take their four pictures from _fenlelixLessions, keyed by the
			// answer name, instead of from fourAnimalList. A missing key leaves fenlelixPics null,
			// and the next line then throws.
			if(LessionManager.getInstance().selectedPosition>=(16)){
				List<string> fenlelixPics=null;
				LessionManager.getInstance()._fenlelixLessions.TryGetValue(correctAnimalName, out fenlelixPics);
				Log.Debug(LessionManager.getInstance()._fenlelixLessions.Count);
				animalOne.spriteName=fenlelixPics[0];
				Log.Debug("one:"+fenlelixPics[0]);
				animalTwo.spriteName=fenlelixPics[1];
				Log.Debug("two:"+fenlelixPics[1]);
				animalThree.spriteName=fenlelixPics[2];
				Log.Debug("three:"+fenlelixPics[2]);
				animalFour.spriteName=fenlelixPics[3];
				Log.Debug("four:"+fenlelixPics[3]);
			}else{
				animalOne.spriteName=fourAnimalList[0];
				animalTwo.spriteName=fourAnimalList[1];
				animalThree.spriteName=fourAnimalList[2];
				animalFour.spriteName=fourAnimalList[3];
			}

			// Resizes each sprite to the native size of its new picture.
			animalOne.MakePixelPerfect ();
			animalTwo.MakePixelPerfect ();
			animalThree.MakePixelPerfect ();
			animalFour.MakePixelPerfect ();

			Debug.Log ("正确的："+correctAnimalName);
			
			// Each question replays the slide-in, which calls StartPlaySound again and re-enables
			// taps.
			InitFoursPanelAnimation ();

			if (LessionManager.getInstance().selectedPosition >= (16)) {
				//是土土乐图片素材
				animalName.text=NameUtils.OnGetFenleLixAnswer (correctAnimalName);
				// The fenlelix clip path uses the AnimalType that initData chose from the first
				// lesson entry.
				correctAudioPath="UISounds/kaokaoni/"+AnimalType+"/fenlelix_"+correctAnimalName;
				correctAudio = Resources.Load(correctAudioPath, typeof (AudioClip)) as AudioClip;
				audio.clip = correctAudio;
			}
			else if (LessionManager.getInstance().selectedPosition >= QuestionNum && LessionManager.getInstance().selectedPosition < 16)
			{
				// This branch sets no correctAudio; for these positions playSound speaks the name
				// through NameUtils.playNameSound instead.
				string[] names = NameUtils.getFruitsNames(correctAnimalName).Split('/');
				string type=NameUtils.getAnimalType (correctAnimalName);
				//这一部分是水果数字魔法屋的单词加序号的实现，
				//判断一下如果是数字的话，需要让数字只占一行
				//否则的话不够漂亮。
				if("Abc".Equals(type)){
					animalName.gameObject.SetActive(false);
				}else if("Number".Equals(type)){
					animalName.text = names[1].ToString();
					//设置坐标，让名字进行放大。
					animalName.transform.localPosition=new Vector3(animalName.transform.localPosition.x,-240,animalName.transform.localPosition.z);
				}else{
					animalName.text = names[0].ToString() + "\n" + names[1].ToString();
				}
			}
			else
			{
				// Positions below QuestionNum: the label shows both '/'-separated parts, and the
				// clip loads from Sounds/<type>/Name/C_<name>.
				string[] names = NameUtils.getNames(correctAnimalName).Split('/');
				animalName.text = names[0] + "\n" + names[1];
				correctAudioPath="Sounds/"+AnimalType+"/Name/C_"+correctAnimalName;
				correctAudio = Resources.Load(correctAudioPath, typeof (AudioClip)) as AudioClip;
				audio.clip = correctAudio;
			}
		}
		else
		{
			ToShowTheResult();
		}
	}

	AudioClip testResultClip;

	/// <summary>
	/// Starts the result music at volume 0.1 for Update to fade in, sets the counter to 0, and
	/// loads the result window only when none exists yet.
	/// </summary>
	void ToShowTheResult()
	{
		resultBG.gameObject.SetActive(true);
		AudioClip c0014 = Resources.Load("UISounds/test/jiesu_end") as AudioClip;
		resultBG.GetComponent<AudioSource>().clip = c0014;
		resultBG.GetComponent<AudioSource>().volume = 0.1f;
		resultBG.GetComponent<AudioSource>().Play();

		leftNumber.text = QuestionLeft.ToString ();
		leftNumber.MakePixelPerfect ();
		if(resultWindow == null)
		{
			StartCoroutine(ComUtil.LoadResoures (Util.DataPath + "uiprefabs/test/result_window.assetbundle", delegate(WWW loadFile) {
				AssetBundle assetbundle = loadFile.assetBundle;
				GameObject gobj= Util.LoadAsset (assetbundle, "result_window");
				resultWindow = Instantiate (gobj) as GameObject;
				resultWindow.transform.parent = gameObject.transform.Find("resultPanel").transform;
				// Starts at 0.01 scale so the bounce tween can grow it; that tween names
				// OnStarStart as its callback.
				resultWindow.transform.localScale = new Vector3(0.01f, 0.01f, 0.01f);
				
				resultWindow.transform.localPosition = Vector3.zero;

				AnimationTools.ResultWindowBouneOut(resultWindow.gameObject, "OnStarStart", gameObject, 1.6f, 0);

				AudioClip c0015clip = Resources.Load("UISounds/test/jiesu_tanchu") as AudioClip;
				resultWindow.transform.GetComponent<AudioSource>().clip = c0015clip;
				resultWindow.transform.GetComponent<AudioSource>().Play();

				//增加了彩带出场动画
				AnimationTools.CaiDaiInSecene(resultWindow.transform.Find("caidai").gameObject, new Vector3(0,170,0), 1.2f, 0.8f);

				AudioClip c0016clip = Resources.Load("UISounds/test/jiesu_piaodai") as AudioClip;
				resultWindow.transform.Find("caidai").GetComponent<AudioSource>().clip = c0016clip;
				resultWindow.transform.Find("caidai").GetComponent<AudioSource>().PlayDelayed(0.6f);

				// The window's CorrectCount label first shows the raw score; the star coroutines
				// later raise it by the candy bonus.
				retry_btn = resultWindow.transform.Find("retry").GetComponent<UIButton>();
				finish_btn=resultWindow.transform.Find("over").GetComponent<UIButton>();
				CorrectCountLabel = resultWindow.transform.Find("CorrectCount").GetComponent<UILabel>();
				CorrectCountLabel.text = CorrectCount.ToString();

				// These handlers only set "click"; Update calls StartRetry or StartFinishTest
				// after the button animation finishes.
				EventDelegate.Add(retry_btn.onClick, () =>
				                  {
					reTry();
				});
				EventDelegate.Add(finish_btn.onClick, () =>
				                  {
					finishTest();
				});
				assetbundle.Unload(false);
			}));
		}
	}

	public void OnCaiDaiStart()
	{
		AnimationTools.CaiDaiInSecene(resultWindow.transform.Find("caidai").gameObject, "OnStarStart", gameObject, new Vector3(0,170,0), 1.3f, 0);
	}

	GameObject star1;
	GameObject star2;
	GameObject star3;
	GameObject starOne;
	GameObject starTwo;
	GameObject starThree;

	TweenAlpha _starAlpha;
	TweenAlpha _star2Alpha;
	TweenAlpha _star3Alpha;

	TweenRotation _guangRota;
	TweenRotation _starRota;

	GameObject guang;

	/// <summary>
	/// Adds this round to the lifetime totals, then picks a tier: 0 correct shows three empty stars
	/// with no candy; 1 to 4 gives one star and CorrectCount+2 candy; 5 to 8 gives two stars and
	/// +4; more than 8 gives three stars and +6.
	/// </summary>
	public void OnStarStart()
	{
		List<GameObject> stars = new List<GameObject>();
		Util.SetInt(Constance.CORRECTCOUNT, Util.GetInt(Constance.CORRECTCOUNT) + CorrectCount);
		// ANSWERTOTAL always grows by QuestionNum (10) per finished round, whatever the score.
		Util.SetInt (Constance.ANSWERTOTAL, Util.GetInt (Constance.ANSWERTOTAL) + QuestionNum);

		// The empty stars start at scale 10 and shrink in through StarInScene at 0.4-second
		// intervals, with no OnStarRota callback.
		if(CorrectCount == 0)
		{
			//创建出三个star
			starOne = Instantiate(_starNull) as GameObject;
			starOne.transform.parent = GameObject.Find("StarsPanel").transform;
			starOne.transform.localPosition = new Vector3(-90, 198, -850);
			starOne.transform.localScale = new Vector3(10, 10, 10);
			starOne.AddComponent<TweenAlpha>();

			starTwo = Instantiate(_starNull) as GameObject;
			starTwo.transform.parent = GameObject.Find("StarsPanel").transform;
			starTwo.transform.localPosition = new Vector3(0, 216, -850);
			starTwo.transform.localEulerAngles = new Vector3(0,0,-23);
			starTwo.transform.localScale = new Vector3(10, 10, 10);
			starTwo.AddComponent<TweenAlpha>();
			
			starThree = Instantiate(_starNull) as GameObject;
			starThree.transform.parent = GameObject.Find("StarsPanel").transform;
			starThree.transform.localPosition = new Vector3(90, 198, -850);
			starThree.transform.localEulerAngles = new Vector3(0,0,28);
			starThree.transform.localScale = new Vector3(10, 10, 10);
			starThree.AddComponent<TweenAlpha>();

			_starAlpha = starOne.GetComponent<TweenAlpha>();
			_star2Alpha = starTwo.GetComponent<TweenAlpha>();
			_star3Alpha = starThree.GetComponent<TweenAlpha>();
			_starAlpha.duration = 0.4f;
			_starAlpha.from = 0f;
			_starAlpha.to = 1f;

			_star2Alpha.duration = 0.4f;
			_star2Alpha.from = 0f;
			_star2Alpha.to = 1f;
			_star2Alpha.delay=0.4f;

			_star3Alpha.duration = 0.4f;
			_star3Alpha.from = 0f;
			_star3Alpha.to = 1f;
			_star3Alpha.delay=0.8f;

			stars.Add(starOne);
			stars.Add(starTwo);
			stars.Add(starThree);

			AnimationTools.StarInScene(starOne.gameObject, starOne.transform.localPosition, new Vector3(1,1,1), 0.4f, 0);
			AnimationTools.StarInScene(starTwo.gameObject, starTwo.transform.localPosition, new Vector3(1,1,1), 0.4f, 0.4f);
			AnimationTools.StarInScene(starThree.gameObject, starThree.transform.localPosition, new Vector3(1,1,1), 0.4f, 0.8f);
		}
		else if(CorrectCount >= 1 && CorrectCount <= 4)
		{
			star1 = Instantiate(_star1) as GameObject;
			star1.transform.parent = GameObject.Find("StarsPanel").transform;
			star1.transform.localPosition = new Vector3(-90, 198, -850);
			star1.transform.localScale = new Vector3(2, 2, 2);
			star1.AddComponent<TweenAlpha>();
			
			starTwo = Instantiate(_starNull) as GameObject;
			starTwo.transform.parent = GameObject.Find("StarsPanel").transform;
			starTwo.transform.localPosition = new Vector3(0, 216, -850);
			starTwo.transform.localEulerAngles = new Vector3(0,0,-23);
			starTwo.transform.localScale = new Vector3(2, 2, 2);
			starTwo.AddComponent<TweenAlpha>();
			
			starThree = Instantiate(_starNull) as GameObject;
			starThree.transform.parent = GameObject.Find("StarsPanel").transform;
			starThree.transform.localPosition = new Vector3(90, 198, -850);
			starThree.transform.localEulerAngles = new Vector3(0,0,28);
			starThree.transform.localScale = new Vector3(2, 2, 2);
			starThree.AddComponent<TweenAlpha>();
			
			_starAlpha = star1.GetComponent<TweenAlpha>();
			_star2Alpha = starTwo.GetComponent<TweenAlpha>();
			_star3Alpha = starThree.GetComponent<TweenAlpha>();
			_starAlpha.duration = 1f;
			_starAlpha.from = 0f;
			_starAlpha.to = 1f;
			
			_star2Alpha.duration = 1f;
			_star2Alpha.from = 0f;
			_star2Alpha.to = 1f;
			_star2Alpha.delay=0.4f;
			
			_star3Alpha.duration = 1f;
			_star3Alpha.from = 0f;
			_star3Alpha.to = 1f;
			_star3Alpha.delay=0.8f;
			
			// Only filled stars go into the list that OnStarRota spins.
			stars.Add(star1);
			_starAlpha.PlayForward();
			_star2Alpha.PlayForward();
			_star3Alpha.PlayForward();

			AnimationTools.StarInScene(star1.gameObject, star1.transform.localPosition, new Vector3(1,1,1), 0.4f, 0);
			StartCoroutine(afterAddStar1());
			AnimationTools.StarInScene(starTwo.gameObject, starTwo.transform.localPosition, new Vector3(1,1,1), 0.4f, 0.4f);
			AnimationTools.StarInScene(starThree.gameObject, "OnStarRota", gameObject, stars, starThree.transform.localPosition, new Vector3(1,1,1), 0.4f, 0.8f);

			_lessionMng.updateStar(1);
			updateCandy(CorrectCount + 2);
		}
		else if(CorrectCount > 4 && CorrectCount <= 8)
		{
			star1 = Instantiate(_star1) as GameObject;
			star1.transform.parent = GameObject.Find("StarsPanel").transform;
			star1.transform.localPosition = new Vector3(-90, 198, -850);
			star1.transform.localScale = new Vector3(2, 2, 2);
			star1.AddComponent<TweenAlpha>();

			star2 = Instantiate(_star2) as GameObject;
			star2.transform.parent = GameObject.Find("StarsPanel").transform;
			star2.transform.localPosition = new Vector3(0, 216, -850);
			star2.transform.localScale = new Vector3(2, 2, 2);
			star2.AddComponent<TweenAlpha>();
			
			starThree = Instantiate(_starNull) as GameObject;
			starThree.transform.parent = GameObject.Find("StarsPanel").transform;
			starThree.transform.localPosition = new Vector3(90, 198, -850);
			starThree.transform.localEulerAngles = new Vector3(0,0,28);
			starThree.transform.localScale = new Vector3(2, 2, 2);
			starThree.AddComponent<TweenAlpha>();
			
			_starAlpha = star1.GetComponent<TweenAlpha>();
			_star2Alpha = star2.GetComponent<TweenAlpha>();
			_star3Alpha = starThree.GetComponent<TweenAlpha>();
			_starAlpha.duration = 1f;
			_starAlpha.from = 0f;
			_starAlpha.to = 1f;
			
			_star2Alpha.duration = 1f;
			_star2Alpha.from = 0f;
			_star2Alpha.to = 1f;
			_star2Alpha.delay=0.4f;
			
			_star3Alpha.duration = 1f;
			_star3Alpha.from = 0f;
			_star3Alpha.to = 1f;
			_star3Alpha.delay=0.8f;

			stars.Add(star1);
			stars.Add(star2);
			_starAlpha.PlayForward();
			_star2Alpha.PlayForward();
			_star3Alpha.PlayForward();

			AnimationTools.StarInScene(star1.gameObject, star1.transform.localPosition, new Vector3(1,1,1), 0.4f, 0);
			StartCoroutine(afterAddStar1());
			AnimationTools.StarInScene(star2.gameObject, star2.transform.localPosition, new Vector3(1,1,1), 0.4f, 0.4f);
			StartCoroutine(afterAddStar2());
			AnimationTools.StarInScene(starThree.gameObject, "OnStarRota", gameObject, stars, starThree.transform.localPosition, new Vector3(1,1,1), 0.4f, 0.8f);

			updateCandy(CorrectCount + 4);
			_lessionMng.updateStar(2);
		}
		else
		{
			star1 = Instantiate(_star1) as GameObject;
			star1.transform.parent = GameObject.Find("StarsPanel").transform;
			star1.transform.localPosition = new Vector3(-90, 198, -850);
			star1.transform.localScale = new Vector3(2, 2, 2);
			
			star1.AddComponent<TweenAlpha>();
			
			star2 = Instantiate(_star2) as GameObject;
			star2.transform.parent = GameObject.Find("StarsPanel").transform;
			star2.transform.localPosition = new Vector3(0, 216, -850);
			star2.transform.localScale = new Vector3(2, 2, 2);
			
			star2.AddComponent<TweenAlpha>();
			
			star3 = Instantiate(_star3) as GameObject;
			star3.transform.parent = GameObject.Find("StarsPanel").transform;
			star3.transform.localPosition = new Vector3(90, 198, -850);
			star3.transform.localScale = new Vector3(2, 2, 2);
			
			star3.AddComponent<TweenAlpha>();
			
			_starAlpha = star1.GetComponent<TweenAlpha>();
			_star2Alpha = star2.GetComponent<TweenAlpha>();
			_star3Alpha = star3.GetComponent<TweenAlpha>();
			_starAlpha.duration = 1f;
			_starAlpha.from = 0f;
			_starAlpha.to = 1f;
			
			_star2Alpha.duration = 1f;
			_star2Alpha.from = 0f;
			_star2Alpha.to = 1f;
			_star2Alpha.delay=0.4f;
			
			_star3Alpha.duration = 1f;
			_star3Alpha.from = 0f;
			_star3Alpha.to = 1f;
			_star3Alpha.delay=0.8f;

			stars.Add(star1);
			stars.Add(star2);
			stars.Add(star3);

			_starAlpha.PlayForward();
			_star2Alpha.PlayForward();
			_star3Alpha.PlayForward();

			AnimationTools.StarInScene(star1.gameObject, star1.transform.localPosition, new Vector3(1,1,1), 0.4f, 0);
			StartCoroutine(afterAddStar1());
			AnimationTools.StarInScene(star2.gameObject, star2.transform.localPosition, new Vector3(1,1,1), 0.4f, 0.4f);
			StartCoroutine(afterAddStar2());
			AnimationTools.StarInScene(star3.gameObject, "OnStarRota", gameObject, stars, star3.transform.localPosition, new Vector3(1,1,1), 0.4f, 0.8f);

			StartCoroutine(afterAddStar3());
			updateCandy(CorrectCount + 6);
			
			_lessionMng.updateStar(3);
		}
	}

	/// <summary>
	/// The waits of 0.4, 0.8 and 1.2 seconds equal each star's StarInScene delay (0, 0.4, 0.8) plus
	/// its 0.4-second duration, so each sound plays and the label rises as its star lands.
	/// </summary>
	IEnumerator afterAddStar1() {
		yield return new WaitForSeconds(0.4f);
		AudioClip star1clip = Resources.Load("UISounds/test/star_1") as AudioClip;
		star1.GetComponent<AudioSource>().clip = star1clip;
		star1.GetComponent<AudioSource>().Play();
		CorrectCountLabel.text = (CorrectCount + 2).ToString();
	}

	IEnumerator afterAddStar2() {
		yield return new WaitForSeconds(0.8f);
		AudioClip star2clip = Resources.Load("UISounds/test/star_2") as AudioClip;
		star2.GetComponent<AudioSource>().clip = star2clip;
		star2.GetComponent<AudioSource>().Play();
		CorrectCountLabel.text = (CorrectCount + 4).ToString();
	}

	IEnumerator afterAddStar3() {
		yield return new WaitForSeconds(1.2f);
		AudioClip star3clip = Resources.Load("UISounds/test/star_3") as AudioClip;
		star3.GetComponent<AudioSource>().clip = star3clip;
		star3.GetComponent<AudioSource>().Play();
		CorrectCountLabel.text = (CorrectCount + 6).ToString();
	}

	/// <summary>
	/// Always adds the candy to the local total; a user who is not logged in stops there, an
	/// offline user has it added to RECORDCANDY, and an online user has it sent through
	/// ConnectionToolPro with the lifetime totals.
	/// </summary>
	public void updateCandy(int candycount)
	{
		Util.SetInt(Constance.CANDYCOUNT, Util.GetInt(Constance.CANDYCOUNT) + candycount);

		if (!PlayerPrefs.GetString("isLogin").Equals("1")) {
			return;
		}

		if (Application.internetReachability == NetworkReachability.NotReachable) {
			Util.SetInt(Constance.RECORDCANDY, Util.GetInt(Constance.RECORDCANDY) + candycount);
		} else {
			StartCoroutine (ConnectionToolPro.OnUpdateCandy ("updateusercandy", PlayerPrefs.GetString (Constance.TELEPHONE), candycount.ToString (), Util.GetInt(Constance.CORRECTCOUNT).ToString(),
			                                                Util.GetInt(Constance.ANSWERTOTAL).ToString(), "0", "5"));
		}
	}

	/// <summary>
	/// Loops a 3-second full turn on each filled star, and a 30-second turn on the window's "guang"
	/// child; the TweenRotation is added only while _guangRota is still null.
	/// </summary>
	public void OnStarRota(List<GameObject> stars)
	{
		for(int i = 0; i < stars.Count; i++)
		{
			if(stars[i].GetComponent<TweenRotation>() == null)
			{
				stars[i].AddComponent<TweenRotation>();
			}
			TweenRotation _temp = stars[i].GetComponent<TweenRotation>();
			
			_temp.style = UITweener.Style.Loop;
			_temp.to = new Vector3(0, 0, -360);
			_temp.duration = 3;
			_temp.PlayForward();
		}
		
		guang = resultWindow.transform.Find("guang").gameObject;
		guang.SetActive(true);
		if(_guangRota == null)
		{
			guang.gameObject.AddComponent<TweenRotation>();
		}
		_guangRota = guang.GetComponent<TweenRotation>();
		
		_guangRota.to = new Vector3(0, 0, -360);
		_guangRota.duration = 30;
		_guangRota.style = UITweener.Style.Loop;
		_guangRota.PlayForward();
	}
	/// <summary>
	/// Resets the score and count, then reruns initData so a new lesson list and atlas are loaded
	/// before the first question, and removes the result window.
	/// </summary>
	private void StartRetry()
	{
		CorrectCount = 0;
		OnScoreTextChange ();
		QuestionLeft = QuestionNum;
		initData ();
		if(resultWindow != null)
		{
			resultBG.gameObject.SetActive(false);
			Destroy(resultWindow);
		}
	}

	public void reTry()
	{
		retry_btn.GetComponent<Animator> ().SetBool ("click", true);
	}

	/// <summary>
	/// Resets the round and starts the exit animation; the panel is destroyed when the leftNumberBg
	/// tween calls StartToReturn.
	/// </summary>
	private void StartFinishTest()
	{
		CorrectCount = 0;
		OnScoreTextChange ();
		QuestionLeft = QuestionNum;
		startToReturnAnimation();
		if(resultWindow != null)
		{
			resultBG.gameObject.SetActive(false);
			Destroy(resultWindow);
		}
	}

	public void finishTest()
	{
		finish_btn.GetComponent<Animator> ().SetBool ("click", true);
	}

	/// <summary>
	/// Set true by any wrong tap on the current question and reset in finishFoursPanelAnimation;
	/// while true, a correct tap scores nothing.
	/// </summary>
	bool isFristAnswerCorrect = false;

	/// <summary>
	/// Ignored until StartPlaySound enables taps; a correct tap blocks further taps until the next
	/// question, while a wrong tap leaves them enabled.
	/// </summary>
	public void OnClickOne(GameObject go)
	{
		if(isClckEnable)
		{
			OnDestoryResultNO();
			if(animalOne.spriteName.Equals(correctAnimalName.ToString()))
			{
				isClckEnable = false;
				Log.Debug(animalOne);
				StartCoroutine(showCorrectWindow(animalOne.transform.parent.transform));
			}
			else
			{
				StartCoroutine(showWrongWindow(animalOne.transform.parent.transform));
			}
		}
	}
	
	public void OnClickTwo(GameObject go)
	{
		if(isClckEnable)
		{
			OnDestoryResultNO();
			if(animalTwo.spriteName.Equals(correctAnimalName.ToString()))
			{
				isClckEnable = false;
				Log.Debug(animalTwo);
				StartCoroutine(showCorrectWindow(animalTwo.transform.parent.transform));
			}
			else
			{
				StartCoroutine(showWrongWindow(animalTwo.transform.parent.transform));
			}
		}
	}
	
	public void OnClickThree(GameObject go)
	{
		if(isClckEnable)
		{
			OnDestoryResultNO();
			if(animalThree.spriteName.Equals(correctAnimalName.ToString()))
			{
				isClckEnable = false;
				Log.Debug(animalThree);
				StartCoroutine(showCorrectWindow(animalThree.transform.parent.transform));
			}
			else
			{
				StartCoroutine(showWrongWindow(animalThree.transform.parent.transform));
			}
		}
	}
	
	public void OnClickFour(GameObject go)
	{
		if(isClckEnable)
		{
			OnDestoryResultNO();
			if(animalFour.spriteName.Equals(correctAnimalName.ToString()))
			{
				isClckEnable = false;
				Log.Debug(animalFour);
				StartCoroutine(showCorrectWindow(animalFour.transform.parent.transform));
			}
			else
			{
				StartCoroutine(showWrongWindow(animalFour.transform.parent.transform));
			}
		}
	}

	GameObject Correct_ItemSprite;
	GameObject addOneSprite;
	/// <summary>
	/// When no wrong tap came first, it raises CorrectCount and shows result_yes, whose tween
	/// starts the chain OnAddOneStart, OnScoreChange, OnScoreTextChange that updates the score
	/// label; otherwise it shows result_yesPic and the score does not change.
	/// </summary>
	IEnumerator showCorrectWindow(Transform parent)
	{
		if(!isFristAnswerCorrect)
		{
			CorrectCount++;
			yield return StartCoroutine(ComUtil.LoadResoures (Util.DataPath + "uiprefabs/test/result_yes.assetbundle", delegate(WWW loadFile) {
				AssetBundle assetbundle = loadFile.assetBundle;
				GameObject gobj= Util.LoadAsset (assetbundle, "result_yes");
				Correct_ItemSprite = Instantiate (gobj) as GameObject;
				Correct_ItemSprite.transform.parent = parent;
				Correct_ItemSprite.transform.localScale =new Vector3(0.56f, 0.56f, 0.56f);
				Correct_ItemSprite.transform.localPosition =new Vector3(-3, 4, 0);
				if(Correct_ItemSprite != null)
				{
					AnimationTools.ItemSpriteInScene(Correct_ItemSprite.gameObject, parent, "OnAddOneStart", gameObject, new Vector3(1,1,1), 0.25f, 0);
				}
				assetbundle.Unload(false);
			}));
		}
		else
		{
			yield return StartCoroutine(ComUtil.LoadResoures (Util.DataPath + "uiprefabs/test/result_yesPic.assetbundle", delegate(WWW loadFile) {
				AssetBundle assetbundle = loadFile.assetBundle;
				GameObject gobj= Util.LoadAsset (assetbundle, "result_yesPic");
				Correct_ItemSprite = Instantiate (gobj) as GameObject;
				Correct_ItemSprite.transform.parent = parent;
				Correct_ItemSprite.transform.localScale =new Vector3(0.56f, 0.56f, 0.56f);
				Correct_ItemSprite.transform.localPosition =new Vector3(-3, 4, 0);
				if(Correct_ItemSprite != null)
				{
					AnimationTools.ItemSpriteInScene(Correct_ItemSprite.gameObject, new Vector3(1,1,1), 0.25f, 0);
				}
				assetbundle.Unload(false);
			}));
		}

		//播放正确的声音
		testResultClip = Resources.Load("UISounds/test/Ctest_yes_" + Random.Range(0,2) , typeof (AudioClip)) as AudioClip;
		audio.clip = testResultClip;
		audio.PlayOneShot (testResultClip);

		// The next question starts two seconds after the tap, whatever state the loaded mark is
		// in.
		yield return new WaitForSeconds (2.0f);
		finishFoursPanelAnimation ();
	}

	/// <summary>
	/// The callback from ItemSpriteInScene passes the tile's parent; the +1 sprite is placed there,
	/// and its tween names OnScoreChange.
	/// </summary>
	public void OnAddOneStart(Transform p)
	{
		//增加一个加1的动画
		StartCoroutine(ComUtil.LoadResoures (Util.DataPath + "uiprefabs/test/addOne.assetbundle", delegate(WWW loadFile) {
			AssetBundle assetbundle = loadFile.assetBundle;
			GameObject gobj= Util.LoadAsset (assetbundle, "addOne");
			addOneSprite = Instantiate (gobj) as GameObject;
			addOneSprite.transform.parent = p;
			addOneSprite.transform.localScale = new Vector3(1, 1, 1);
			addOneSprite.transform.localPosition = new Vector3(0, 0, 0);
			AnimationTools.AddOneSpriteAnimation (addOneSprite.gameObject, p.name, "OnScoreChange", gameObject,  0.8f, 0.2f);
			assetbundle.Unload(false);
		}));
	}

	GameObject resultEffect;
	/// <summary>
	/// Removes the +1 sprite and plays a particle and a pulse on the score label; the pulse names
	/// OnScoreTextChange, which is when the new score appears.
	/// </summary>
	public void OnScoreChange()
	{
		Destroy (addOneSprite);
		StartCoroutine(ComUtil.LoadResoures (Util.DataPath + "uiprefabs/test/resultParticle.assetbundle", delegate(WWW loadFile) {
			AssetBundle assetbundle = loadFile.assetBundle;
			GameObject gobj= Util.LoadAsset (assetbundle, "resultParticle");
			resultEffect = Instantiate (gobj) as GameObject;
			resultEffect.transform.parent = correctNumber.transform.parent;
			resultEffect.transform.localPosition = new Vector3(0, -5, 250);
			AnimationTools.ScoreLabelAnimation(correctNumber.transform.parent.gameObject, 0.3f, "OnScoreTextChange", gameObject, 0.4f, 0f);
			assetbundle.Unload(false);
		}));
	}

	public void OnScoreTextChange()
	{
		correctNumber.text = CorrectCount.ToString();
		correctNumber.MakePixelPerfect();
	}
	GameObject Wrong_ItemSprite;

	/// <summary>
	/// Marks this question as missed and disables the first BoxCollider under the tapped tile for
	/// one second, so the same tile cannot be tapped again meanwhile.
	/// </summary>
	IEnumerator showWrongWindow(Transform parent)
	{
		isFristAnswerCorrect = true;
		parent.GetComponentInChildren<BoxCollider>().enabled = false;
		// Random.Range(0,4) on ints picks one of four clips, 0 to 3.
		testResultClip = Resources.Load("UISounds/test/Ctest_not_" + Random.Range(0,4) , typeof (AudioClip)) as AudioClip;
		audio.clip = testResultClip;
		if(Wrong_ItemSprite != null)
		{
			Transform wrongtemp = parent.FindChild(Wrong_ItemSprite.name);
			if(wrongtemp)
			{
				Destroy(wrongtemp.gameObject);
			}
		}
		yield return StartCoroutine(ComUtil.LoadResoures (Util.DataPath + "uiprefabs/test/result_no.assetbundle", delegate(WWW loadFile) {
			AssetBundle assetbundle = loadFile.assetBundle;
			GameObject gobj= Util.LoadAsset (assetbundle, "result_no");
			Wrong_ItemSprite = Instantiate (gobj) as GameObject;
			// Removing "(Clone)" gives the mark the exact name result_no that OnDestoryResultNO
			// and the FindChild call above search for.
			Wrong_ItemSprite.name = Wrong_ItemSprite.name.Replace("(Clone)", string.Empty);
			assetbundle.Unload(false);
		}));
		// Placed after the yield, so the instance from the load callback already exists; it uses
		// the same offset and scale as the correct mark.
		Wrong_ItemSprite.transform.parent = parent;
		Wrong_ItemSprite.transform.localPosition = new Vector3(-3, 4, 0);
		Wrong_ItemSprite.transform.localScale =new Vector3(0.56f, 0.56f, 0.56f);
		if(Wrong_ItemSprite != null)
		{
			AnimationTools.ItemSpriteInScene(Wrong_ItemSprite.gameObject, new Vector3(1,1,1), 0.25f, 0.1f);
		}
		audio.PlayOneShot (testResultClip);
		yield return new WaitForSeconds(1.0f);
		if(Wrong_ItemSprite != null)
		{
			// Scales the mark to zero before the collider is re-enabled and all result_no marks
			// are removed.
			AnimationTools.ItemSpriteInScene(Wrong_ItemSprite.gameObject, new Vector3(0,0,0), 0, 0);
		}
		parent.GetComponentInChildren<BoxCollider>().enabled = true;
		OnDestoryResultNO ();
	}

	/// <summary>
	/// True only between StartPlaySound and a correct tap.
	/// </summary>
	private bool isClckEnable;

	private void StartPlaySound()
	{
		isClckEnable = true;
		playSound();
	}

	/// <summary>
	/// Positions from QuestionNum to 15 speak the name through NameUtils and use its returned
	/// length; other positions play correctAudio. In both cases, isSoundPlaying and audio.isPlaying
	/// block overlapping playback until waitUntilEnd clears the flag.
	/// </summary>
	public void playSound()
	{
		if(LessionManager.getInstance().selectedPosition>=(QuestionNum) &&LessionManager.getInstance().selectedPosition<16 )
		{
			if(!audio.isPlaying && !isSoundPlaying)
			{
				isSoundPlaying = true;
				float length=NameUtils.playNameSound (this,audio, correctAnimalName,"any");
				StartCoroutine(waitUntilEnd (length));
			}
		}
		else
		{
			Log.Debug (correctAudio);
			if(correctAudio != null)
			{
				audio.clip = correctAudio;
				if(!audio.isPlaying && !isSoundPlaying)
				{
					isSoundPlaying = true;
					audio.PlayOneShot (correctAudio);
					StartCoroutine(waitUntilEnd (correctAudio.length));
				}
			}
		}
	}

	public void onclickAnimalSound()
	{
		rePlaySoundBtn.GetComponent<Animator> ().Play ("buttonAnimation");
	}
	
	private bool isSoundPlaying = false;

	/// <summary>
	/// Clears the playing flag after the clip's length in seconds, so a call made within that time
	/// is ignored.
	/// </summary>
	IEnumerator waitUntilEnd(float length) {
		yield return new WaitForSeconds(length);
		isSoundPlaying = false;
	}

	/// <summary>
	/// When UIMgr reports a finished load, this destroys the TestPanel UI.
	/// </summary>
	public void FiniSh (BaseUI ui)
	{
		UIMgr.Instance.DestroyUI (UIPanelName.TestPanel);
	}

	public void Failure ()
	{
		
	}
}

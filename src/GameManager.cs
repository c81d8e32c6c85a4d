/*
 * Holds process-wide state in static fields, so every scene and script reads and writes the same
 * values without an instance, and the values outlast scene loads. initNameList fills nine name
 * lists, which stay empty until it runs, and its hasInitNameData guard makes repeat calls do
 * nothing. getObjByName starts a coroutine on a behaviour the caller passes in. That coroutine
 * downloads an asset bundle, instantiates a GameObject from it and unloads the bundle.
 * NeedFrontTipShow turns a stored integer preference into a yes/no answer.
 */
using UnityEngine;
using System.Collections.Generic;


/// <summary>
/// Every member is static, so no instance is needed; inheriting MonoBehaviour lets getObjByName
/// call Instantiate unqualified.
/// </summary>
public class GameManager : MonoBehaviour
{
	public static bool IsFrontCamera = false;

	public static AssetType assetType = AssetType.NONE;

	public static string currentType;
	public static string LastObjectName;

	/// <summary>
	/// piqiuSceneSounds stops its AudioSource on every frame while this is true; clearing it does
	/// not resume playback, which only restarts on the next PlayPiQiuSounds call.
	/// </summary>
	public static bool _isAnyUIshow = false;

	/// <summary>
	/// Starts true, as do isFirstEnterApp and isFirstShowUpdate; every other bool in this class
	/// starts false, either explicitly or by default.
	/// </summary>
	public static bool isDebugMode = true;


	public static bool isPlayingJieShao = false;



	public static bool isJumpFromFenlelix = false;

	/// <summary>
	/// These three floats have no initializer, so they read 0 until some code assigns them.
	/// </summary>
	public static float Animal_Screen_defaultScale;
	public static float Animal_Screen_default_x;
	public static float Animal_Screen_default_y;



	public static bool isWanYiWan = false;
	public static bool isARLeYuan = false;
	public static bool isLoadFrist = false;


	public static Texture2D screenShot;
	public static byte[] bytes;
	/// <summary>
	/// Created empty when the class is first initialized, so callers can add to it without a null
	/// check.
	/// </summary>
	public static List<Object> assetbunldList = new List<Object>();

	public static bool isStaticAnimal = false;

	public static bool isClickBuyButton = false;
	public static bool isEnterPlay = false;

	public static bool createAnimalSuccess = false;

	public static bool isLandscape = false;

	public static bool isScanCodeModel = false;

	public static bool isFirstStart = false;

	public static string appUpdateUrl;

	public static string s_AnimalName;
	public static string s_AnimalPath;
	public static string s_AnimalCategroy;
	public static string s_NameSoundPath;


	public static bool isFenlelixKaoKaoNi = false;//涂涂乐黄色烤烤泥,展示动态图片
	public static bool isARLeYuan_Shezhi = false;
	public static bool isHuaHuaTi = false;

	public static bool IsEnterEat = false;
	/// <summary>
	/// Defaults to 0 until assigned.
	/// </summary>
	public static int tempIndex;
	/// <summary>
	/// This and the other _UnLock flags have no initializer and read false until assigned.
	/// </summary>
	public static bool IsFenlelix_UnLock;
	public static bool IsMagciMat_UnLock;
	public static bool IsMagicDinosaur_UnLock;
	public static bool IsMagicZoo_UnLock;
	public static bool IsQiTianZhen_UnLock;
	public static bool IsRainDrop_UnLock;
	public static bool IsGalsaRio_UnLock;
	public static bool IsThreeCountry_UnLock;

	public static bool isReleseDebug = false;

	public static bool isFirstEnterApp = true;

	public static bool isDifferentVersion = false;

	public static bool isFirstShowUpdate = true;


	public static bool IsMagicFruitsEnglish_UnLock;
	public static bool isBookShelfOrCloudAR;
	public static bool isCloudAROrBookShelfEnter;




	/// <summary>
	/// These static references survive scene loads, but a referenced Unity object that gets
	/// destroyed still compares equal to null through UnityEngine.Object equality.
	/// </summary>
	public static GameObject _currObject;
	public static Object chengjing;
	public static Object CCObj;
	public static AssetBundle gameAtlas;
    public static AssetBundle ARColorAtlas;

	/// <summary>
	/// Computed once at class initialization from the persistent data directory plus a fixed file
	/// name.
	/// </summary>
	public static string sharefilePath = Application.persistentDataPath + "/CCKindergarten.png";

	public static bool CommentShow = false;

	/// <summary>
	/// All nine lists start empty and are filled only by initNameList.
	/// </summary>
	public static List<string> SkyAnimalNameList = new List<string> ();
	public static List<string> OceanAnimalNameList = new List<string> ();
	public static List<string> InsertAnimalNameList = new List<string> ();
	public static List<string> DinosaursAnimalNameList = new List<string> ();
	public static List<string> LandAnimalNameList = new List<string> ();
	public static List<string> MagicDinosaursNameList = new List<string> ();
	public static List<string> MagicFruitsEnglishList = new List<string>();
	public static List<string> MagicCatFruit = new List<string>();
	public static List<string> MagicCatTraffic = new List<string>();

	public static string s_jieshaoPath;

	public static bool isFound;

	/// <summary>
	/// Set true only at the end of initNameList; clearing it without emptying the lists would make
	/// the next call append every name a second time.
	/// </summary>
	public static bool hasInitNameData;

    public static bool isCheckForUpdate;

		

	/// <summary>
	/// Appends fixed names in a fixed order, so positions are stable between runs: 20 each to the
	/// land, dinosaur, sky, ocean and insect lists, 27 to MagicDinosaursNameList, 174 to
	/// MagicFruitsEnglishList, 12 to MagicCatFruit and 13 to MagicCatTraffic.
	/// </summary>
	public static void initNameList(){
		// Later calls return at once, so each list keeps a single copy of its entries however
		// often this is called.
		if (hasInitNameData) {
			return;
		}
		LandAnimalNameList.Add ("laohu");
		LandAnimalNameList.Add ("zhu");
		LandAnimalNameList.Add ("ma");
		LandAnimalNameList.Add ("niu");
		LandAnimalNameList.Add ("changjinglu");
		LandAnimalNameList.Add ("yang");
		LandAnimalNameList.Add ("luotuo");
		LandAnimalNameList.Add ("baozi");
		LandAnimalNameList.Add ("lang");
		LandAnimalNameList.Add ("daishu");
		LandAnimalNameList.Add ("banma");
		LandAnimalNameList.Add ("xiniu");
		LandAnimalNameList.Add ("lingyang");
		LandAnimalNameList.Add ("daxiang");
		LandAnimalNameList.Add ("shizi");
		LandAnimalNameList.Add ("yezhu");
		LandAnimalNameList.Add ("xiongmao");
		LandAnimalNameList.Add ("beijixiong");
		LandAnimalNameList.Add ("hema");
		LandAnimalNameList.Add ("meihualu");


		// Every one of these 20 names also appears in MagicDinosaursNameList, so a name alone does
		// not tell which list it came from.
		DinosaursAnimalNameList.Add ("yuanding");
		DinosaursAnimalNameList.Add ("zhilong");
		DinosaursAnimalNameList.Add ("jianlong");
		DinosaursAnimalNameList.Add ("jil");
		DinosaursAnimalNameList.Add ("yuanjiao");
		DinosaursAnimalNameList.Add ("yilong");
		DinosaursAnimalNameList.Add ("shie");
		DinosaursAnimalNameList.Add ("liandao");
		DinosaursAnimalNameList.Add ("bawang");
		DinosaursAnimalNameList.Add ("yingwuzui");
		DinosaursAnimalNameList.Add ("fuzhi");
		DinosaursAnimalNameList.Add ("lengchi");
		DinosaursAnimalNameList.Add ("jialong");
		DinosaursAnimalNameList.Add ("jiasidun");
		DinosaursAnimalNameList.Add ("shangchi");
		DinosaursAnimalNameList.Add ("jilong");
		DinosaursAnimalNameList.Add ("zhonglong");
		DinosaursAnimalNameList.Add ("jiaobi");
		DinosaursAnimalNameList.Add ("aidemengdun");
		DinosaursAnimalNameList.Add ("qianshou");

		SkyAnimalNameList.Add ("laoying");
		SkyAnimalNameList.Add ("dandinghe");
		SkyAnimalNameList.Add ("wuya");
		SkyAnimalNameList.Add ("yanzi");
		SkyAnimalNameList.Add ("bailu");
		SkyAnimalNameList.Add ("juzuiniao");
		SkyAnimalNameList.Add ("xique");
		SkyAnimalNameList.Add ("dujuan");
		SkyAnimalNameList.Add ("junjianniao");
		SkyAnimalNameList.Add ("zhuomuniao");
		SkyAnimalNameList.Add ("tiane");
		SkyAnimalNameList.Add ("tihu");
		SkyAnimalNameList.Add ("maotouying");
		SkyAnimalNameList.Add ("huolieniao");
		SkyAnimalNameList.Add ("fengniao");
		SkyAnimalNameList.Add ("huangli");
		SkyAnimalNameList.Add ("tujiu");
		SkyAnimalNameList.Add ("jingtouguan");
		SkyAnimalNameList.Add ("pilu");
		SkyAnimalNameList.Add ("jingangyingwu");

		OceanAnimalNameList.Add ("xiaochouyu");
		OceanAnimalNameList.Add ("dabaisha");
		OceanAnimalNameList.Add ("haibao");
		OceanAnimalNameList.Add ("fufen");
		OceanAnimalNameList.Add ("haima");
		OceanAnimalNameList.Add ("haishi");
		OceanAnimalNameList.Add ("hetun");
		OceanAnimalNameList.Add ("baofangfu");
		OceanAnimalNameList.Add ("haitun");
		OceanAnimalNameList.Add ("shuangjisha");
		OceanAnimalNameList.Add ("wuzei");
		OceanAnimalNameList.Add ("yewenyinjiao");
		OceanAnimalNameList.Add ("haixiang");
		OceanAnimalNameList.Add ("hujing");
		OceanAnimalNameList.Add ("lanjing");
		OceanAnimalNameList.Add ("jianyu");
		OceanAnimalNameList.Add ("haigui");
		OceanAnimalNameList.Add ("zhangyu");
		OceanAnimalNameList.Add ("ankang");
		OceanAnimalNameList.Add ("shiziyu");

		InsertAnimalNameList.Add ("qingting");
		InsertAnimalNameList.Add ("hudie");
		InsertAnimalNameList.Add ("xishuai");
		InsertAnimalNameList.Add ("lougu");
		InsertAnimalNameList.Add ("yiyu");
		InsertAnimalNameList.Add ("mayi");
		InsertAnimalNameList.Add ("yinghuochong");
		InsertAnimalNameList.Add ("shikelang");
		InsertAnimalNameList.Add ("mifeng");
		InsertAnimalNameList.Add ("qusou");
		InsertAnimalNameList.Add ("qiaojia");
		InsertAnimalNameList.Add ("zhameng");
		InsertAnimalNameList.Add ("chunxiang");
		InsertAnimalNameList.Add ("piaochong");
		InsertAnimalNameList.Add ("jinguizi");
		InsertAnimalNameList.Add ("dujiaoxian");
		InsertAnimalNameList.Add ("koutouchong");
		InsertAnimalNameList.Add ("chan");
		InsertAnimalNameList.Add ("yezichong");
		InsertAnimalNameList.Add ("tianniu");

		// Holds the same 20 names as DinosaursAnimalNameList plus seven more; the first 24 entries
		// are alphabetical and the last three are not.
		MagicDinosaursNameList.Add ("aidemengdun");
		MagicDinosaursNameList.Add ("bawang");
		MagicDinosaursNameList.Add ("cc");
		MagicDinosaursNameList.Add ("fuzhi");
		MagicDinosaursNameList.Add ("jialong");
		MagicDinosaursNameList.Add ("jianlong");
		MagicDinosaursNameList.Add ("jiaobi");
		MagicDinosaursNameList.Add ("jiasidun");
		MagicDinosaursNameList.Add ("jil");
		MagicDinosaursNameList.Add ("jilong");
		MagicDinosaursNameList.Add ("lengchi");
		MagicDinosaursNameList.Add ("liandao");
		MagicDinosaursNameList.Add ("meihelong");
		MagicDinosaursNameList.Add ("qianshou");
		MagicDinosaursNameList.Add ("sanjiaolong");
		MagicDinosaursNameList.Add ("shangchi");
		MagicDinosaursNameList.Add ("shie");
		MagicDinosaursNameList.Add ("xunmenglong");
		MagicDinosaursNameList.Add ("yilong");
		MagicDinosaursNameList.Add ("yingwuzui");
		MagicDinosaursNameList.Add ("yuanding");
		MagicDinosaursNameList.Add ("yuanjiao");
		MagicDinosaursNameList.Add ("zhilong");
		MagicDinosaursNameList.Add ("zhonglong");
		MagicDinosaursNameList.Add ("changjing");
		MagicDinosaursNameList.Add ("tree");
		MagicDinosaursNameList.Add ("qinlong");


		// Grouped by prefix: 26 single letters, 26 WORD_ entries, 15 Scene_, 11 Cn_, 16
		// animation_Scene_, 15 miniScene_ and 9 HHT_Scene_, with plain fruit, number and vegetable
		// names between them.
		MagicFruitsEnglishList.Add ("a");
		MagicFruitsEnglishList.Add ("b");
		MagicFruitsEnglishList.Add ("c");
		MagicFruitsEnglishList.Add ("d");
		MagicFruitsEnglishList.Add ("e");
		MagicFruitsEnglishList.Add ("f");
		MagicFruitsEnglishList.Add ("g");
		MagicFruitsEnglishList.Add ("h");
		MagicFruitsEnglishList.Add ("i");
		MagicFruitsEnglishList.Add ("j");
		MagicFruitsEnglishList.Add ("k");
		MagicFruitsEnglishList.Add ("l");
		MagicFruitsEnglishList.Add ("m");
		MagicFruitsEnglishList.Add ("n");
		MagicFruitsEnglishList.Add ("o");
		MagicFruitsEnglishList.Add ("p");
		MagicFruitsEnglishList.Add ("q");
		MagicFruitsEnglishList.Add ("r");
		MagicFruitsEnglishList.Add ("s");
		MagicFruitsEnglishList.Add ("t");
		MagicFruitsEnglishList.Add ("u");
		MagicFruitsEnglishList.Add ("v");
		MagicFruitsEnglishList.Add ("w");
		MagicFruitsEnglishList.Add ("x");
		MagicFruitsEnglishList.Add ("y");
		MagicFruitsEnglishList.Add ("z");
		MagicFruitsEnglishList.Add ("WORD_a");
		MagicFruitsEnglishList.Add ("WORD_b");
		MagicFruitsEnglishList.Add ("WORD_c");
		MagicFruitsEnglishList.Add ("WORD_d");
		MagicFruitsEnglishList.Add ("WORD_e");
		MagicFruitsEnglishList.Add ("WORD_f");
		MagicFruitsEnglishList.Add ("WORD_g");
		MagicFruitsEnglishList.Add ("WORD_h");
		MagicFruitsEnglishList.Add ("WORD_i");
		MagicFruitsEnglishList.Add ("WORD_j");
		MagicFruitsEnglishList.Add ("WORD_k");
		MagicFruitsEnglishList.Add ("WORD_l");
		MagicFruitsEnglishList.Add ("WORD_m");
		MagicFruitsEnglishList.Add ("WORD_n");
		MagicFruitsEnglishList.Add ("WORD_o");
		MagicFruitsEnglishList.Add ("WORD_p");
		MagicFruitsEnglishList.Add ("WORD_q");
		MagicFruitsEnglishList.Add ("WORD_r");
		MagicFruitsEnglishList.Add ("WORD_s");
		MagicFruitsEnglishList.Add ("WORD_t");
		MagicFruitsEnglishList.Add ("WORD_u");
		MagicFruitsEnglishList.Add ("WORD_v");
		MagicFruitsEnglishList.Add ("WORD_w");
		MagicFruitsEnglishList.Add ("WORD_x");
		MagicFruitsEnglishList.Add ("WORD_y");
		MagicFruitsEnglishList.Add ("WORD_z");
		MagicFruitsEnglishList.Add ("cc");
		MagicFruitsEnglishList.Add ("Scene_bye");
		MagicFruitsEnglishList.Add ("Scene_good_morning");
		MagicFruitsEnglishList.Add ("Scene_good_night");
		MagicFruitsEnglishList.Add ("Scene_hi");
		MagicFruitsEnglishList.Add ("Scene_how_are_you");
		MagicFruitsEnglishList.Add ("Scene_lets_go");
		MagicFruitsEnglishList.Add ("Scene_nice_to_meet_you");
		MagicFruitsEnglishList.Add ("Scene_no");
		MagicFruitsEnglishList.Add ("Scene_ok");
		MagicFruitsEnglishList.Add ("Scene_sorry");
		MagicFruitsEnglishList.Add ("Scene_so_bad");
		MagicFruitsEnglishList.Add ("Scene_stop");
		MagicFruitsEnglishList.Add ("Scene_thank_you");
		MagicFruitsEnglishList.Add ("Scene_very_good");
		MagicFruitsEnglishList.Add ("Scene_yes");
		MagicFruitsEnglishList.Add ("boluo");
		MagicFruitsEnglishList.Add ("caomei");
		MagicFruitsEnglishList.Add ("chengzi");
		MagicFruitsEnglishList.Add ("chouju");
		MagicFruitsEnglishList.Add ("Fruit");
		MagicFruitsEnglishList.Add ("hamigua");
		MagicFruitsEnglishList.Add ("huolongguo");
		MagicFruitsEnglishList.Add ("liulian");
		MagicFruitsEnglishList.Add ("lizhi");
		MagicFruitsEnglishList.Add ("mangguo");
		MagicFruitsEnglishList.Add ("mihoutao");
		MagicFruitsEnglishList.Add ("muli");
		MagicFruitsEnglishList.Add ("ningmeng");
		MagicFruitsEnglishList.Add ("pingguo");
		MagicFruitsEnglishList.Add ("putao");
		MagicFruitsEnglishList.Add ("shengdanjie");
		MagicFruitsEnglishList.Add ("xiangjiao");
		MagicFruitsEnglishList.Add ("xigua");
		MagicFruitsEnglishList.Add ("yangtao");
		MagicFruitsEnglishList.Add ("yezi");
		MagicFruitsEnglishList.Add ("youtao");
		MagicFruitsEnglishList.Add ("zao");
		MagicFruitsEnglishList.Add ("zhao");
		MagicFruitsEnglishList.Add ("Cn_eight");
		MagicFruitsEnglishList.Add ("Cn_five");
		MagicFruitsEnglishList.Add ("Cn_four");
		MagicFruitsEnglishList.Add ("Cn_nine");
		MagicFruitsEnglishList.Add ("Cn_one");
		MagicFruitsEnglishList.Add ("Cn_seven");
		MagicFruitsEnglishList.Add ("Cn_six");
		MagicFruitsEnglishList.Add ("Cn_ten");
		MagicFruitsEnglishList.Add ("Cn_three");
		MagicFruitsEnglishList.Add ("Cn_two");
		MagicFruitsEnglishList.Add ("Cn_zero");
		MagicFruitsEnglishList.Add ("eight");
		MagicFruitsEnglishList.Add ("five");
		MagicFruitsEnglishList.Add ("four");
		MagicFruitsEnglishList.Add ("nine");
		MagicFruitsEnglishList.Add ("one");
		MagicFruitsEnglishList.Add ("seven");
		MagicFruitsEnglishList.Add ("six");
		MagicFruitsEnglishList.Add ("ten");
		MagicFruitsEnglishList.Add ("three");
		MagicFruitsEnglishList.Add ("two");
		MagicFruitsEnglishList.Add ("zero");
		// Each of the 15 Scene_ suffixes has an animation_Scene_ counterpart, plus an extra
		// "song", so prefixing a Scene_ name with "animation_" always finds an entry, but the
		// reverse fails for animation_Scene_song.
		MagicFruitsEnglishList.Add ("animation_Scene_bye");
		MagicFruitsEnglishList.Add ("animation_Scene_good_morning");
		MagicFruitsEnglishList.Add ("animation_Scene_good_night");
		MagicFruitsEnglishList.Add ("animation_Scene_hi");
		MagicFruitsEnglishList.Add ("animation_Scene_how_are_you");
		MagicFruitsEnglishList.Add ("animation_Scene_lets_go");
		MagicFruitsEnglishList.Add ("animation_Scene_nice_to_meet_you");
		MagicFruitsEnglishList.Add ("animation_Scene_no");
		MagicFruitsEnglishList.Add ("animation_Scene_ok");
		MagicFruitsEnglishList.Add ("animation_Scene_song");
		MagicFruitsEnglishList.Add ("animation_Scene_sorry");
		MagicFruitsEnglishList.Add ("animation_Scene_so_bad");
		MagicFruitsEnglishList.Add ("animation_Scene_stop");
		MagicFruitsEnglishList.Add ("animation_Scene_thank_you");
		MagicFruitsEnglishList.Add ("animation_Scene_very_good");
		MagicFruitsEnglishList.Add ("animation_Scene_yes");
		MagicFruitsEnglishList.Add ("miniScene_bye");
		MagicFruitsEnglishList.Add ("miniScene_good_morning");
		MagicFruitsEnglishList.Add ("miniScene_good_night");
		MagicFruitsEnglishList.Add ("miniScene_hi");
		MagicFruitsEnglishList.Add ("miniScene_how_are_you");
		MagicFruitsEnglishList.Add ("miniScene_lets_go");
		MagicFruitsEnglishList.Add ("miniScene_nice_to_meet_you");
		MagicFruitsEnglishList.Add ("miniScene_no");
		MagicFruitsEnglishList.Add ("miniScene_ok");
		MagicFruitsEnglishList.Add ("miniScene_sorry");
		MagicFruitsEnglishList.Add ("miniScene_so_bad");
		MagicFruitsEnglishList.Add ("miniScene_stop");
		MagicFruitsEnglishList.Add ("miniScene_thank_you");
		MagicFruitsEnglishList.Add ("miniScene_very_good");
		MagicFruitsEnglishList.Add ("miniScene_yes");
		MagicFruitsEnglishList.Add ("baicai");
		MagicFruitsEnglishList.Add ("huanggua");
		MagicFruitsEnglishList.Add ("huluobo");
		MagicFruitsEnglishList.Add ("kugua");
		MagicFruitsEnglishList.Add ("lajiao");
		MagicFruitsEnglishList.Add ("lianou");
		MagicFruitsEnglishList.Add ("luobo");
		MagicFruitsEnglishList.Add ("mogu");
		MagicFruitsEnglishList.Add ("nangua");
		MagicFruitsEnglishList.Add ("qiezi");
		MagicFruitsEnglishList.Add ("shanyao");
		MagicFruitsEnglishList.Add ("shengjiang");
		MagicFruitsEnglishList.Add ("tudou");
		MagicFruitsEnglishList.Add ("Vegetable");
		MagicFruitsEnglishList.Add ("wandou");
		MagicFruitsEnglishList.Add ("xihongshi");
		MagicFruitsEnglishList.Add ("xihulu");
		MagicFruitsEnglishList.Add ("yangcong");
		MagicFruitsEnglishList.Add ("yuanshengcai");
		MagicFruitsEnglishList.Add ("yumi");
		MagicFruitsEnglishList.Add ("zhusun");
		MagicFruitsEnglishList.Add("HHT_Scene_bye");
		MagicFruitsEnglishList.Add("HHT_Scene_good_morning");
		MagicFruitsEnglishList.Add("HHT_Scene_good_night");
		MagicFruitsEnglishList.Add("HHT_Scene_hi");
		MagicFruitsEnglishList.Add("HHT_Scene_how_are_you");
		MagicFruitsEnglishList.Add("HHT_Scene_lets_go");
		MagicFruitsEnglishList.Add("HHT_Scene_nice_to_meet_you");
		MagicFruitsEnglishList.Add("HHT_Scene_sorry");
		MagicFruitsEnglishList.Add("HHT_Scene_thank_you");

		// All 12 names here also occur in MagicFruitsEnglishList.
		MagicCatFruit.Add ("boluo");
		MagicCatFruit.Add ("caomei");
		MagicCatFruit.Add ("chengzi");
		MagicCatFruit.Add ("huolongguo");
		MagicCatFruit.Add ("mangguo");
		MagicCatFruit.Add ("muli");
		MagicCatFruit.Add ("pingguo");
		MagicCatFruit.Add ("putao");
		MagicCatFruit.Add ("xiangjiao");
		MagicCatFruit.Add ("xigua");
		MagicCatFruit.Add ("yangtao");
		MagicCatFruit.Add ("youtao");

		MagicCatTraffic.Add ("chuzuche");
		MagicCatTraffic.Add ("fanchuan");
		MagicCatTraffic.Add ("feiji");
		MagicCatTraffic.Add ("gonggongqiche");
		MagicCatTraffic.Add ("train");
		MagicCatTraffic.Add ("yueyeche");
		MagicCatTraffic.Add ("jiuhuche");
		MagicCatTraffic.Add ("kuaiting");
		MagicCatTraffic.Add ("lunchuan");
		MagicCatTraffic.Add ("motuoche");
		MagicCatTraffic.Add ("xiaofangche");
		MagicCatTraffic.Add ("zhishengfeiji");
		MagicCatTraffic.Add ("zixingche");


		// Set last, so the guard only skips work once every list is complete.
		hasInitNameData = true;
	}

	/// <summary>
	/// Runs the download as a coroutine on b, so b's GameObject must be active; the file path is
	/// Util.DataPath followed by objName, and the asset inside must carry that same name, e.g.
	/// objName "abc" reads Util.DataPath + "abc" and loads asset "abc".
	/// </summary>
	public static GameObject getObjByName(MonoBehaviour b ,string objName){
		GameObject gameObj = null;
		b.StartCoroutine(FenlelixGameManager.DownLoad(Util.DataPath + objName, (WWW serverVersion) => {
			AssetBundle assetBundle = serverVersion.assetBundle;
			Object obj = assetBundle.Load(objName, typeof(GameObject));
			// Load gives null when the bundle has no GameObject of that name, and then nothing is
			// instantiated.
			if (obj != null)
			{
				gameObj = Instantiate(obj) as GameObject;
			}
			// Unload(false) frees the bundle's own data but keeps objects already loaded or
			// instantiated from it, so the new GameObject stays intact.
			assetBundle.Unload(false);
		}));
		return gameObj;
	}

	/// <summary>
	/// Reads the stored "FrontCameraTip" integer, which defaults to 1 when never saved; only a
	/// stored 0 returns false, so 1, 2 or -1 all return true.
	/// </summary>
	public static bool NeedFrontTipShow()
	{
		int frontCameraTip = PlayerPrefs.GetInt("FrontCameraTip", 1);
		if (frontCameraTip == 0)
		{
			return false;
		}
        return true;
	}
}

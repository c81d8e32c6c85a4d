/*
 * Collects the names the rest of the program looks things up by: animator states, sound clips, UI
 * panels, object tags and object names grouped as scenes, letters, numbers and two food groups,
 * plus a few shared runtime values. AnimatorName, SoundName and tagManager hold only const
 * strings, which the compiler copies into each caller. UIPanelName and parts of Constants use
 * static fields instead, so they can be reassigned while running. The static flags,
 * LAST_FOUND_NAME and LAST_LOST_NAME in Constants can be read and written by any code, so they act
 * as global state between screens. menAnimator is the one behaviour here and forces its material
 * colour every frame; PathUtil builds a storage folder path once.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Animator state names as const strings. DropItem plays the literals "daiji", "right" and "left"
/// directly, so changing DAIJI here does not change what DropItem plays.
/// </summary>
public class AnimatorName {
    public const string DAIJI = "daiji"; //待机
    public const string ZHUANGQUAN = "zhuangquan"; //转圈
    public const string GUINIAN = "guinian"; //拒绝
    public const string ZHIFEIJI = "zhifeiji"; //纸飞机
    public const string ZUOYOUKAN = "zuoyoukan"; //左右看
    public const string KAOKAONI = "kaokaoni"; // 大地 靠近你
    public const string KaoKaoNiDaiji = "kaokaonidaiji"; //大地等待
    public const string KAOKAONIBACE = "kaokaoniback"; //靠靠你，退回
    public const string AR = "AR";
    public const string HUAHUA = "huahua"; //说话
    public const string WANHUATI = "wanhuati"; //玩话题
    public const string WANMUMA = "muma"; //目目玩
    public const string QIQIU = "qiqiu"; //七七起身，跳舞
    public const string HUAQUAN = "huaquan"; // 转圈圈
    public const string QINQIN = "qinqin"; //亲亲
    public const string CHUIPAOPAO = "chuipaopao"; //吹泡泡
    public const string SHUOHUA = "shuohua"; //说话
    public const string RUCHANG = "ruchang"; //入场
    public const string ArLeYuan = "arleyuan";
    public const string Feitian = "feitian";
    public const string E = "e";
    public const string KanShiWu = "kanshiwu"; //看食物
    public const string EnterWeiShi = "youchidela"; //进入喂食
    public const string CCMoFaAnimation = "CCMoFaAnimation"; //cc入场动画
    public const string DAOJU_ZHIFEIJI = "daoju_zhifeiji"; //魔法道具 
    public const string AR_KAPIAN = "kapian"; //AR卡片状态
    public const string YOUXIA = "youxia"; //右弦
    public const string ZOUXIA = "zouxia"; //左弦
    public const string CHISHIWU = "chishiwu"; //吃东西
    public const string BUCHI = "buchi"; //不吃
    public const string DENGDAISHIWU = "dengdaishiwu"; //等待食物
    public const string ZHANGZUI = "zhangzui"; //嘴巴张大
}

/// <summary>
/// Sound clip names. E here is upper-case "E", unlike AnimatorName.E ("e"), and KongLong, HuaXia,
/// DOOR, HOUSE and TREE carry a "Menu_" prefix, so copy names exactly rather than deriving them
/// from the animator names. The three lists at the end are ordinary static List fields, not
/// readonly, so any code can add, remove or replace entries for everyone.
/// </summary>
public class SoundName {
    public const string ZHIFEIJI = "zhifeiji";
    public const string RUCHANG = "ruchang";
    public const string ARKAI_1 = "arkai1";
    public const string ARKAI_2 = "arkai2";
    /// <summary>
    /// ARLEYUAN is "ARleyuan" while AnimatorName.ArLeYuan is "arleyuan"; C# string comparison is
    /// case-sensitive by default, so the two do not match each other.
    /// </summary>
    public const string ARLEYUAN = "ARleyuan";
    public const string BUCHI = "buchi"; //不吃
    public const string CHI = "chi"; //吃声音
    public const string CHUIPAOPAO = "chuipaopao";
    public const string KongLong = "Menu_KLjiao";
    public const string ZhangZui = "zhangzui"; //张嘴
    public const string HUAHUA1 = "huahua1"; //说话1
    public const string HUAHUA2 = "huahua2"; //说话2
    public const string HUAQUAN = "huaquan";
    public const string EN = "en";
    public const string HUATI1 = "huati1";
    public const string HUATI2 = "huati2";
    public const string HUATI3 = "huati3";
    public const string HuaXia = "Menu_huaxia"; //滑下
    public const string JINGRUWEISHI = "jingruweishi";
    public const string KAOKAONI = "kaokaoni";
    public const string MUMA1 = "muma1";
    public const string MUMA2 = "muma2";
    public const string QINQIN = "qinqin";
    public const string QIQIU = "qiqiu";
    public const string TUSHETOU = "tushetou";
    public const string ZHUANPAN = "zhuanpan";
    public const string ZHUANQUAN = "zhuanquan";
    
    public const string DOOR = "Menu_door"; //门
    public const string HOUSE = "Menu_house"; //房子
    public const string TREE = "Menu_tree"; //树
    public const string Bg_Sound = "Menu_CJ"; //背景声音
    public const string List_Sound = "List_dian"; //列表音效
    public const string List_FanShu = "List_next"; //介绍
    public const string E = "E";
    public const string Chui = "Menu_chui"; //吹
    public const string MoFa = "mofa"; //魔法魔法棒
    public const string ChuanSong = "chuansong"; //传送门
    public const string ChuanSong_back  = "chuansong_black"; //传送门消失

    public const string ZuoXia = "Menu_KTjiaobu"; //左下(AR)
    public const string LetGo = "Letgo"; // 出手声音
    public const string Start_ZhuanPanGame = "Game_ZP"; //开始游戏转盘
    public const string Game_Over = "Game_over"; //游戏结束失败
    public const string Game_Win = "Game_win"; //通关
    public const string Game_Candy = "Game_add"; //获得糖果音效
    
    
    public const string chidishengmen = "chidishengmen";
    public const string qushangdan = "qushangdan";

    //入场声音 list
    public static List<string> chuchangSoundList = new List<string>() {
        "ruchang1",
        "ruchang2",
        "ruchang3",
        "ruchang4",
        "ruchang5",
        "ruchang6",
    };
    
    //e family
    public static List<string> ESoundList = new List<string>() {
        "e1",
        "e2",
        "e3",
    };
    
    //炮bao炸声列表
    public static List<string> Pao_PolieList = new List<string>() {
        "Pao_add", //加粉条
        "Pao_zhadan", //炸弹
    };
}

/// <summary>
/// Panel names are static string fields rather than const, so they can be reassigned at runtime and
/// cannot be used as switch case labels. Many values are the field name with a lower-case first
/// letter, but others differ, e.g. ScanCodePanel is "UIScannerCodePanel" and the UI-prefixed fields
/// keep their capital, so look up the value rather than guessing it.
/// </summary>
public class UIPanelName {
    public static string SPLASH = "splashPanel";
    public static string EYESPROTECTPANEL = "eyesProtectPanel";
    public static string TipPanel = "tipPanel";
    public static string CardLinkPanel = "cardLinkPanel";
    public static string GestureGuidePanel = "gestureGuidePanel";
    public static string MainPanel = "mainPanel";
    public static string PhotoPanel = "photoPanel";
    public static string ScanCodePanel = "UIScannerCodePanel";
    public static string BaomingPanel = "baomingPanel";
    public static string GuangGaoPanel = "guanggaoPanel";
    public static string UIMainPanel = "UIMainPanel"; //总方法,具体的逻辑处理在具体的小的Panel中了
    public static string UIARLeYuanPanel = "UIARLeYuanPanel"; //AR 乐园使用的
    public static string LihePanel = "lihePanel";
    public static string Paopao = "paopao";
    public static string ParentCenterPanel = "parentCenterPanel";
    public static string PingjiaPanel = "pingjiaPanel";
    public static string ShiWu3DBG = "shiwu3DBG"; //识物中背景
    public static string ShiWuPanel = "shiwuPanel";
    public static string ShuiJiaoPanel = "shuijiaoPanel";
    public static string UpDatePanel = "updatePanel";
    public static string WanPaoPaoPanel = "WanPaoPaoPanel";
    public static string UIGuidePanel = "UIGuidePanel"; //引导页
    public static string UIComingSoonPanel = "UIComingSoonPanel";
    //购买
    public static string UIShiWanPanel = "UIShiWanPanel";
    public static string UILoadRegisterPanel = "UILoadRegisterPanel";
    public static string UIPopUpWindow = "UIPopUpWindow";
    //糖果提示
    public static string UITipCandyPanel = "UITipCandyPanel";
    
    //免费体验说明
    public static string UIExperienceInstructionsPanel = "UIExperienceInstructionsPanel";
    //魔法房间相关
    //主界面
    public static string UICloudMainPanel = "UICloudMainPanel";
    //拍摄
    public static string UICloudARPhotoUIPanel = "UICloudARPhotoUIPanel";
    
    /**
     * 下面是我界面相关
     */
    public static string UIAboutPanel = "UIAboutPanel";
    public static string UIAccountInfo = "UIAccountInfo";
    public static string UIExitPanel = "UIExitPanel";
    public static string UIFeedbackPanel = "UIFeedbackPanel";
    public static string UIInstructionsPanel = "UIInstructionsPanel";
    public static string UILeaderboardPanel = "UILeaderboardPanel"; //排行榜..................
    /// <summary>
    /// Leaderboard ("leaderboard") and UILeaderboardPanel ("UILeaderboardPanel") are separate
    /// names, and a lookup by one does not match the other.
    /// </summary>
    public static string Leaderboard = "leaderboard";
    public static string UIModfiyPassWordPanel = "UIModfiyPassWordPanel";
    public static string UIProtocalPanel = "UIProtocalPanel";
    public static string UISettingPanel = "UISettingPanel";
    public static string UIVersionPanel = "UIVersionPanel";
    //激活产品界面
    public static string UIActivateProductPanel = "UIActivateProductPanel"; 
	//xichengPanel
	public static string LessionsItemPanel = "lessionsItemPanel";
	public static string LessionsPanel = "lessionsPanel";
	//test
	//TestSelectType
	public static string TestPanel = "testPanel";
	public static string TestSelectType = "testSelectType";
}

/// <summary>
/// Application-wide settings, item names and shared runtime flags. The const members are fixed at
/// compile time. The static fields further down are process-wide mutable state with no locking,
/// shared by every screen that touches them.
/// </summary>
public class Constants {
    //服务器的信息
    public const string UPDATE_SERVER_IP = "http://203.0.113.10";
    /// <summary>
    /// Both server constants hold the same value, so update and unlock requests built from them go
    /// to one host.
    /// </summary>
    public const string UNLOCK_SERVER_IP = "http://203.0.113.10";

    //应用程序的包名
    public const string PACKAGE_NAME = "com.brimeren.CCKindergarten";
    //当前应用的版本号，切勿乱动，此文件从服务器拷贝过来要注意修改版本
    public const string LOCAL_APP_VERSION = "200"; //2.0.0

    // 防近视时间 900秒 15分钟 
    public const int EYE_PROTECT_DURATION = 900;

    // 手势显示时间 5秒
    public const int GESTURE_GUIDE_DURATION = 5;

    // 保存图片名称前缀
    public const string SAVE_IMAGE_NAME_PRE = "CCKindergarten";

    // 是否点击了ios好评
    public const string KEY_IOS_COMMENTED = "hadCommented";

    // 激活成功
    public const string KEY_UNLOCK_SUCCESS = "unlock_success";

    // 手势提示显示时间
    public const string KEY_SHOW_GESTURE_TIME = "key_gesture_time";

    // userId
    public const string UserId = "userId";

    // 分享支持的平台
    public enum SHARE_PLATFORM
    {
        /// <summary>
        /// Members take the implicit values WECHAT = 0 and FRIEND_CIRCLE = 1. Inserting or
        /// reordering members changes those numbers for any code that stores or compares them as
        /// integers.
        /// </summary>
        WECHAT,
        FRIEND_CIRCLE
    }

    /**
     * 图片字母类型
     */ 
    public const string TYPE_SCENE = "Scene";
    /// <summary>
    /// Category values differ from the field names in places: TYPE_WORD is "Abc", and TYPE_CC is
    /// upper-case "CC" while NAME_CC is lower-case "cc".
    /// </summary>
    public const string TYPE_CC = "CC";
    public const string TYPE_FRUIT = "Fruit";//识物中时间大分类
    public const string TYPE_VEGETABLE = "Vegetable";//识物中蔬菜大分类
    public const string TYPE_NUMBER = "Number";//识物睡眠数字大分类
    public const string TYPE_WORD = "Abc";//识物中字母大分类

    //场景
    public const string NAME_SCENE_BYE = "Scene_bye";
    /// <summary>
    /// Scene names share the "Scene_" prefix and use underscores between words, e.g.
    /// NAME_SCENE_HOW_ARE_YOU is "Scene_how_are_you"; NAME_SCENE_HI and NAME_SCENE_SONG are entries
    /// in MAGIC_FRUITS_FREE_OBJ_LIST.
    /// </summary>
    public const string NAME_SCENE_GOOD_MORNING = "Scene_good_morning";
    public const string NAME_SCENE_GOOD_NIGHT = "Scene_good_night";
    public const string NAME_SCENE_HI = "Scene_hi";
    public const string NAME_SCENE_HOW_ARE_YOU = "Scene_how_are_you";
    public const string NAME_SCENE_LETS_GO = "Scene_lets_go";
    public const string NAME_SCENE_NICE_TO_MEET_YOU = "Scene_nice_to_meet_you";
    public const string NAME_SCENE_NO = "Scene_no";
    public const string NAME_SCENE_OK = "Scene_ok";
    public const string NAME_SCENE_SO_BAD = "Scene_so_bad";
    public const string NAME_SCENE_SORRY = "Scene_sorry";
    public const string NAME_SCENE_STOP = "Scene_stop";
    public const string NAME_SCENE_THANK_YOU = "Scene_thank_you";
    public const string NAME_SCENE_VERY_GOOD = "Scene_very_good";
    public const string NAME_SCENE_YES = "Scene_yes";
    
    public const string NAME_SCENE_SONG = "Scene_song";
    public const string NAME_CC = "cc";
    //字母
    public const string NAME_A = "a";
    public const string NAME_B = "b";
    public const string NAME_C = "c";
    public const string NAME_D = "d";
    public const string NAME_E = "e";
    public const string NAME_F = "f";
    public const string NAME_G = "g";
    public const string NAME_H = "h";
    public const string NAME_I = "i";
    public const string NAME_J = "j";
    public const string NAME_K = "k";
    public const string NAME_L = "l";
    public const string NAME_M = "m";
    public const string NAME_N = "n";
    public const string NAME_O = "o";
    public const string NAME_P = "p";
    public const string NAME_Q = "q";
    public const string NAME_R = "r";
    public const string NAME_S = "s";
    public const string NAME_T = "t";
    public const string NAME_U = "u";
    public const string NAME_V = "v";
    public const string NAME_W = "w";
    public const string NAME_X = "x";
    public const string NAME_Y = "y";
    public const string NAME_Z = "z";

    //水果
    public const string NAME_CAOMEI = "caomei";
    /// <summary>
    /// DropItem.OnSetFoodName uses NAME_XIANGJIAO, NAME_MANGGUO, NAME_XIGUA, NAME_CAOMEI and
    /// NAME_PINGGUO as sound file names under UISounds/mainSounds/shiwu/. Changing one of these
    /// values changes which clip Resources.Load looks for.
    /// </summary>
    public const string NAME_CHENGZI = "chengzi";
    public const string NAME_CHOUJU = "chouju";
    public const string NAME_HAMIGUA = "hamigua";
    public const string NAME_HUOLONGGUO = "huolongguo";
    public const string NAME_LIULIAN = "liulian";
    public const string NAME_LIZHI = "lizhi";
    public const string NAME_MANGGUO = "mangguo";
    public const string NAME_MIHOUTAO = "mihoutao";
    public const string NAME_MULI = "muli";
    public const string NAME_PINGGUO = "pingguo";
    public const string NAME_PUTAO = "putao";
    public const string NAME_YEZI = "yezi";
    public const string NAME_XIANGJIAO = "xiangjiao";
    public const string NAME_XIGUA = "xigua";
    public const string NAME_YANGTAO = "yangtao";
    public const string NAME_YOUTAO = "youtao";
    //蔬菜
    public const string NAME_NINGMENG = "ningmeng";
    public const string NAME_ZHAO = "zhao";
    public const string NAME_BOLUO = "boluo";
    public const string NAME_BAICAI = "baicai";
    public const string NAME_XIHONGSHI = "xihongshi";
    public const string NAME_HUANGGUA = "huanggua";
    public const string NAME_HULUOBO = "huluobo";
    public const string NAME_KUGUA = "kugua";
    public const string NAME_LAJIAO = "lajiao";
    public const string NAME_LIANOU = "lianou";
    public const string NAME_LUOBO = "luobo";
    public const string NAME_MOGU = "mogu";
    public const string NAME_NANGUA = "nangua";
    public const string NAME_QIEZI = "qiezi";
    public const string NAME_SHANYAO = "shanyao";
    public const string NAME_SHENGJIANG = "shengjiang";
    public const string NAME_TUDOU = "tudou";
    public const string NAME_WANDOU = "wandou";
    public const string NAME_XIHULU = "xihulu";
    public const string NAME_YANGCONG = "yangcong";
    public const string NAME_YUANSHENGCAI = "yuanshengcai";
    public const string NAME_YUMI = "yumi";
    public const string NAME_ZHUSUN = "zhusun";
    
    //数字
    public const string NAME_ZERO = "zero";
    public const string NAME_ONE = "one";
    public const string NAME_TWO = "two";
    public const string NAME_THREE = "three";
    public const string NAME_FOUR = "four";
    public const string NAME_FIVE = "five";
    public const string NAME_SIX = "six";
    public const string NAME_SEVEN = "seven";
    public const string NAME_EIGHT = "eight";
    public const string NAME_NINE = "nine";
    public const string NAME_TEN = "ten";

	/// <summary>
	/// Unlike the consts above, these are mutable statics. They start as false and null, keep their
	/// values across scene loads for as long as the app domain lives, and nothing in this class
	/// resets them.
	/// </summary>
	public static bool isMainSceneEnter = false;
	public static string LAST_FOUND_NAME;
	public static string LAST_LOST_NAME;

   
    /**
     * 魔法宝宝动画相关时间
     */
    public const float TIME_BUTTON_ANIM = 0.5f;


    
    
    
    
    



    /**
     * 界面提示文字
     */
    public const string tip_networkError = "网络不通，请检查网络设置";
    /// <summary>
    /// The embedded \n splits this tip over two lines when it is shown in a label.
    /// </summary>
    public const string tip_pleaseWait = "正在验证，可能出现卡顿，\n请耐心等候...";
    public const string tip_unlockSuccess = "恭喜您！解锁成功！";
    public const string tip_invalidCode = "无效的二维码";
    public const string tip_serverError = "连接服务器出错，请稍后重试";
    //当前点击的是哪一个手势图片

    public static bool isDrag = false;
    
    //宫格里拖拽过魔法阵就不能在松开拿起来了
    public static bool isPlayDaiji = false;
    /// <summary>
    /// These flags start false and are shared by all code. Nothing in this class sets or clears
    /// them, so the code that sets one also has to reset it.
    /// </summary>
    public static bool isPlayQiupaishou = false;
    public static bool isPlayDengdaiHeshui = false;
    public static bool isPlayJiMu = false;

    /**
     * 当前ar类型
     */
    public static string ARType = "freeBtn"; //代表什么都没有选中或者是AR体验

    
    /**
     * 田园加载动画相关
     */
    public static string landLock = "landLock"; 
    /// <summary>
    /// Each lock name's value equals its field name.
    /// </summary>
    public static string skyLock = "skyLock"; 
    public static string oceanLock = "oceanLock"; 
    public static string insectLock = "insectLock"; 
    public static string dinosaurLock = "dinosaurLock"; 
    //免费体验的地方,魔法阵上显示的水果列表
    public static string[] MAGIC_FRUITS_FREE_OBJ_LIST = new string[] {
        Constants.NAME_PINGGUO,
        Constants.NAME_TUDOU,
        Constants.NAME_MIHOUTAO,
        Constants.NAME_HUANGGUA,
        Constants.NAME_ONE,
        Constants.NAME_A,
        Constants.NAME_SCENE_HI,
        Constants.NAME_SCENE_SONG
    };
    /// <summary>
    /// Neither array is readonly, so code can replace an array or overwrite its elements for
    /// everyone. MAGIC_FRUITS_FREE_OBJ_LIST is built from the const names above and takes their
    /// values at compile time. FREE_OBJ_LIST uses literals; its "cc" equals NAME_CC but is not tied
    /// to it.
    /// </summary>
    public static string[] FREE_OBJ_LIST = new string[] {
        "laohu", "jianlong", "xiaochouyu", "hudie", "huangli", "cc", "cc2"
    };
}


/// <summary>
/// Every frame this looks up the Renderer and sets the material's "_Color" to grey: 200/255 ≈ 0.78
/// per channel, with alpha 1 from the three-argument Color constructor. Reading Renderer.material
/// gives this object its own material instance, so the change does not reach other objects that
/// share the same material.
/// </summary>
public class menAnimator : MonoBehaviour {
	// Use this for initialization
	void Start () {
	
	}
	private Color mencol;
	private float times;
	// Update is called once per frame
	void Update () {		
		GetComponent<Renderer>().material.SetColor ("_Color", new Color(200f/255f,200f/255f,200f/255f));
		
	}
}

/// <summary>
/// Tag and object-name strings. Values are case-sensitive and mostly lower-case, but SPHRERE is
/// "Sphere" and BOX is "Box" with capitals, and HuatiPosition is "huatiPosition".
/// </summary>
public class tagManager {
	public const string HEAD = "head";
	public const string FOOT = "foot";
	public const string BODY = "body";

	public const string DAXIANG = "daxiang";
	public const string SHIWU = "shiwu";
	public const string LIHE = "lihe";
	public const string MEN = "men";
	public const string SHU = "shu";
	public const string FANGZI = "fangzi";
	public const string WUYA = "wuya";
	public const string HuatiPosition = "huatiPosition";
    public const string SPHRERE = "Sphere";
    public const string BOX = "Box";
}

public class PathUtil {
	/// <summary>
	/// Computed once, when PathUtil is first used, from Application.persistentDataPath. It ends in
	/// a slash, so callers append a file name directly. Nothing here creates the folder.
	/// </summary>
	public static string PortaitPath = Application.persistentDataPath+"/LANROVIA/Portrait/";

}

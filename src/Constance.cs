/*
 * Holds global constants and mutable static settings: the server endpoint and action names that
 * ConnectionToolPro posts, the success code compared with a response's id, and PlayerPrefs key
 * names. Many keys end with a phone number so each account keeps its own saved values. Those keys
 * are first built from the default phone when the type initialises and are rebuilt by setPhone, so
 * prefs read before setPhone runs use keys for the default phone. isLanding is the login flag that
 * ConnectionToolPro checks before most account requests.
 */
using  System.Collections.Generic;
using UnityEngine;
public class Constance {
 
    /// <summary>
    /// Read once by ConnectionToolPro as the target for its form posts.
    /// </summary>
    public const string serverIP = "https://203.0.113.10/index.aspx";

    #region 网络常量
    //用户管理接口
    public const string appname = "CC幼儿园";
	public const string apptype="5";//5表示CC幼儿园  
    public const string RESULT_CODE = "id";//返回的错误状态码100成功101sql语句执行出错;-99不支持的请求
    /// <summary>
    /// Compared with the "id" value of parsed responses; any other id counts as not successful.
    /// </summary>
    public const string RESULT_OK = "100";


    /// <summary>
    /// Key whose stored value must be "1" for ConnectionToolPro.OnUpdateCandy to send anything.
    /// </summary>
    public const string ISLOGIN = "isLogin";
    public const string ISREGISTER = "isRegister";


    public const string ACTION_LOGIN = "login";			//登录接口
    public const string ACTION_REGISTER = "register";		//注册接口
    public const string ACTION_MODIFYUSER = "modifyuser";		//修改账户接口
    public const string ACTION_ISEXISTPHONE = "isexistphone";	//查询手机号码是否存在
    public const string ACTION_FORGETPASSWORD = "forgetpwd";	//重置密码


    //活动接口
    public const string ACTION_GETACTIVITY = "getactivity";


    public const string ACTION_GETUSERCANDY = "getusercandy";//获取用户糖果数
    public const string ACTION_GETRANK = "getrank";//获取用户排行榜

    public const string ACTION_UPDATECANDY = "updateusercandy";//更新用户糖果数
    public const string ACTION_GETRECENTVERSION = "getrecentversion";//获取最新版本
    public const string ACTION_GETUSERINFO = "getuser";
    public const string ACTION_MODIFYPASSWORD = "modifypwd";//修改密码
    public const string ACTION_FEEDBACK = "feedback";//反馈
    public const string ACTION_RECORDQRCODE = "recorduserqrcode";//记录扫描过的Qrcode
    #endregion

    #region  账号信息保存在用户登录的时候
    /// <summary>
    /// This field is declared above LESSIONS_STARLIST and BABYNAME, so it is set first and those
    /// keys start as, for example, "lessions_starlist10000000000"; setPhone does not change this
    /// field.
    /// </summary>
    public static string phone = "10000000000";
    public static List<string> _DownLandFileList=new List<string> ();
    #endregion
    #region 图书馆ScrollView的Offset
    public static Vector2 _UIScrollViewClipOffset=new Vector2(0,-375);
    #endregion
    #region 图书类型
    public static BookType _bookType=BookType.None;
    #endregion
    #region playerPrefs所需的
    public static string LESSIONS_STARLIST = "lessions_starlist" + phone;
    /// <summary>
    /// Not suffixed and not rebuilt by setPhone, so this key is the same for every account.
    /// </summary>
    public static string TELEPHONE = "telePhone";//手机号
	/// <summary>
	/// Starts unsuffixed and gets the phone only once setPhone runs, so before that all accounts
	/// read one shared key.
	/// </summary>
	public static string PASSWORD = "passWord";//密码
    public static string headPhoto = "headPhoto";//头像
    public static string CANDYCOUNT = "candyCount";//糖果数
    public static string RECORDCANDY = "recordCandy";//用来记录糖果和时间的关系的
    public static string CORRECTCOUNT = "correctCount"; //累计答对的题目数
    public static string ANSWERTOTAL = "AnswerTotal"; //累计应答的题目总数
    public static string isFristInstall = "isFristInstall";//是否是第一次安装
    public static string ServerPath = "serverPath";//服务器的地址
    public static string HideGuide = "hideGuide";//是否显示过引导界面
    #endregion
    #region EditorPrefs常用
    /// <summary>
    /// Read by ConnectionToolPro; while false, most of its account requests do nothing or only hide
    /// the loading panel.
    /// </summary>
    public static bool isLanding = false; //是否登录
    public static bool isSkip = false;//是否跳过
    #endregion
    #region 食堂所需
    //收集食物线程定点时间
    public static string RECORDDAYTIME = "RecordDayTime";//记录天
    //登录的天数连续
    public static string CONSECUTIVEDAYSLOGIN = "ConsecutiveDaysLogin";//记录天数
    //吃饭中途离开记录吃的时间
    public static string RECORDEATTIME = "RecordEatTime";
    public static string RECORD_EAT_COUNT = "RecordEatCount";//已经吃的食物的个数
    public static string FristEnterEat = "FristEnterEat";//第一次进入吃饭后在倒计时过程中不能按返回键
    public static string FrontCameraDescription = "FrontCameraDescription";//标记前置摄影头的名称
    public static string RecordUpdateDay = "RecordUpdateDay";//更新提示的天数
    #endregion
    #region 服务器更新
    public static string serverUserInfo = "serverUserInfo";
    public  static string SERVERVERSION = "200";
    public static string SERVERLEADERBOARD = "serverLeaderboard";
    public static string SERVERACTIVITY = "serverActivity";
    //昵称
    public static string BABYNAME = "babyName"+ phone;
	//是否课程赛车完成
	public static string IsFinished="isfinished";
    //广告活动页面
    public static string ADVERTISEMENT = "advertisement";
    public static string GETPURCHASEITEM="getpurchaseitem";
    public static string downBookFinish = "fenlelixDown";
    //图书解锁状态
    //天线宝宝解锁状态
    public static string FenleLix_UnLock = "fenlelix_UnLock";
    public static string FenleLix_FinishDownload = "FenleLix_FinishDownload";
    //神奇垫片解锁状态
    public static string MagicMat_UnLock = "MagicMat_UnLock";
    public static string MagicMat_FinishDownload = "MagicMat_FinishDownload";
    //神奇恐龙解锁状态
    public static string MagicDinosaur_UnLock = "MagicDinosaur_UnLock";
    public static string MagicDinosaur_FinishDownload = "MagicDinosaur_FinishDownload";
    //神奇动物园解锁状态
    public static string MagicZoo_UnLock = "magiczoo_UnLock";
    public static string MagicZoo_FinishDownload = "magiczoo_FinishDownload";
    //神奇水果字母
    public static string MagicFruitsEnglish_Unlock= "MagicFruitsEnglish_Unlock";
    public static string MagicFruitsEnglish_FinishDownload="MagicFruitsEnglish_FinishDownload";
    //汉字七天真
    public static string QiTianZhen_Unlock= "QiTianZhen_Unlock";
    public static string QiTianZhen_FinishDownload= "QiTianZhen_FinishDownload";
    //雨点
    public static string RainDrop_Unlock= "RainDrop_Unlock";
    public static string RainDrop_FinishDownload= "RainDrop_FinishDownload";
    //海伦小航海家
    public static string GalsaRio_Unlock= "GalsaRio_Unlock";
    public static string GalsaRio_FinishDownload= "GalsaRio_FinishDownload";
    //三个国家
    public static string ThreeCountry_Unlock= "ThreeCountry_Unlock";
    public static string ThreeCountry_FinishDownload= "ThreeCountry_FinishDownload";


    public static string goBackPanel = string.Empty;//保存进入登录界面的FromPath
	//保存服务器路径
	public static string ServerURl = string.Empty;
	// 更新手机号码 拿到服务器获取的数据
	public static void setPhone(string phone)
	{
		//课程赛车
		LESSIONS_STARLIST = "lessions_starlist" + phone;
		// For setPhone("123") this gives "passWord123", and the following lines give
		// "headPhoto123", "recordCandy123" and so on.
		PASSWORD = "passWord" + phone;
		headPhoto = "headPhoto" + phone;
		// Reset to the plain "candyCount" with no suffix, so the candy count key stays the same
		// for every phone.
		CANDYCOUNT = "candyCount";
		RECORDCANDY = "recordCandy" + phone;
		CORRECTCOUNT = "correctCount" + phone;
		ANSWERTOTAL = "AnswerTotal" + phone;
		serverUserInfo = "serverUserInfo" + phone;
		SERVERLEADERBOARD = "serverLeaderboard" + phone;
		// The parameter hides the static phone field, so Constance.phone keeps its old value; keys
		// not reassigned here, such as TELEPHONE, HideGuide and the unlock and download keys, stay
		// shared across accounts.
		BABYNAME = "babyName" + phone;
	}
    #endregion
}

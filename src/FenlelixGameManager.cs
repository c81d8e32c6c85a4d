/*
 * Holds app-wide static state for an EasyAR-based viewing app and hard-coded placement tables for
 * its models. Each placement method switches on a model name string and writes local position,
 * Euler angles and scale onto a Unity transform. setBgSceneTransform places a background object,
 * setTransform places the model itself, setLostPos sets the pose used once a marker is lost, and
 * setFrontCameraStaticTransform sets a landscape camera pose. DownLoad is a coroutine that fetches
 * a URL with WWW and passes the finished request to a callback. Every field is static, so values
 * written by any script are seen by all others.
 */
using UnityEngine;
using System.Collections;
using DG.Tweening;
using System.Collections.Generic;
using EasyAR;

/// <summary>
/// Derives from MonoBehaviour, but every member is static, so callers use the class name directly
/// and none of it needs an attached instance.
/// </summary>
public class FenlelixGameManager : MonoBehaviour {
    /// <summary>
    /// Static fields survive scene loads for as long as the app runs, so any value set here stays
    /// until some code assigns it again.
    /// </summary>
    public static fenlelix_imageTarget lastTarget;
    /// <summary>
    /// These flags default to false and are shared process-wide; any script can change them, so a
    /// reader always sees the most recent write from anywhere in the app.
    /// </summary>
    public static bool isTakePhotos = false;
    public static bool isPlayingJieShao = false;//是否正在播放jieshao语音
    public static bool isRealTime=false;
    public static bool isMove = false;
    /// <summary>
    /// All three start at 0 until some code records real values; applying this scale before then
    /// would shrink the target to nothing.
    /// </summary>
    public static float Animal_Screen_defaultScale=0;
    public static float Animal_Screen_default_x=0;
    public static float Animal_Screen_default_y=0;
    public static bool isStopAniamation = false;
    /// <summary>
    /// Holds a single shared capture; assigning a new texture or byte array replaces the reference
    /// for every reader at once.
    /// </summary>
    public static Texture2D screenShot = null;
    public static byte[] bytes = null;
    public static bool isStaticAnimal = false;
    public static bool isLostBg = false;

    public static bool isClickBuyButton =false;//点击enterplay时是否达到购买界面
    public static bool isEnterPlay = false;//是否进入enterplay
    public static bool createAnimalSuccess = false;//是否创建动物成功
    public static bool isLandscape = false;
    public static bool isScanCodeModel = false;//扫码方式进入

    /// <summary>
    /// Has no initializer, so it starts false, unlike isFirstEnterApp and isFirstShowUpdate, which
    /// start true.
    /// </summary>
    public static bool isFirstStart;//第一次启动


    public static string appUpdateUrl;//apk下载地址
    /// <summary>
    /// Starts at BookType.None until some caller assigns a book type.
    /// </summary>
    public static BookType bookType = BookType.None;
    public static bool CommentShow = false;
    /// <summary>
    /// 是否是debug测试服
    /// </summary>
    public static bool isReleseDebug = false;//为TRUE表示正式环境，false为测试环境
    public static bool isFirstEnterApp = true;//是否第一次进入应用
    public static bool isDifferentVersion = false;
    public static bool isFirstShowUpdate = true;//能否显示弹框
    /// <summary>
    /// Each list is created empty when the class loads, so callers can Add without a null check;
    /// because they are static, entries accumulate across scenes unless something clears them.
    /// </summary>
    public static List<string> SkyAnimalNameList = new List<string>();
    public static List<string> OceanAnimalNameList = new List<string>();
    public static List<string> InsertAnimalNameList = new List<string>();
    public static List<string> DinosaursAnimalNameList = new List<string>();
    public static List<string> LandAnimalNameList = new List<string>();
    /// <summary>
    /// These string fields start null until assigned, so readers must handle null before building
    /// paths or names from them.
    /// </summary>
    public static string s_AnimalName;
    public static string s_AnimalPath;
    public static string s_AnimalCategroy;
    public static string s_NameSoundPath;
    public static string s_jieshaoPath;
    public static bool isFound=false;
    /// <summary>
    /// Starts false and, being static, is shared by every caller, so once set it stays set for all
    /// later checks in the app's lifetime.
    /// </summary>
    public static bool hasInitNameData = false;
    public static bool isLostTarget =false;
    /// <summary>
    /// Starts null; code that reads it must check for null before using the behaviour.
    /// </summary>
    public static ImageTargetBaseBehaviour imageTarget =null;
    public static string tiyanguanCurrentGameObj=null;
	/// <summary>
	/// Evaluated once when the class is first loaded; it ends with "/" so a file name can be
	/// appended directly, e.g. transformSavePath + name.
	/// </summary>
	public static string transformSavePath = Application.persistentDataPath + "/";
    public static bool loadResouresFinish = false;//资源文件加载完成
    #region "TUTULE工程"
    /// <summary>
    /// 修正2D背景MARKER扫描时，不在画面中心的问题
    /// </summary>
    public static Vector3 setBgSceneTransform(string type,GameObject bgScene,string targetName) {
        // Works in two passes: the first switch picks values by targetName, the second may
        // overwrite scale and rotation by type, and only then are all three written to bgScene and
        // the position returned. Every vector starts at zero, so any component no case sets stays
        // zero.
        Vector3 pos = Vector3.zero;
        Vector3 scale = Vector3.zero;
        Vector3 rotation = Vector3.zero;
        // Position is chosen for every listed name, but rotation and scale only for some; for
        // names like "baozi" both stay zero here and rely on the type switch. An unlisted name
        // leaves all three at zero.
        switch (targetName)
        { 
            case "daxiang":
                pos = Vector3.zero;
                break;
            case "baozi":
                pos = new Vector3(-0.013f,-0.018f,0f);
                break;
            case "meihualu":
                pos = new Vector3(-0.01f, -0.018f, -0.01f);
                break;
            case "jianlong":
                pos = new Vector3(-0.008f, -0.018f, -0.009f);
                break;
            case "niu":
                pos = new Vector3(-0.012f,-0.018f,-0.006f);
                break;
            case "xiniu":
                pos = new Vector3(-0.019f, -0.018f, -0.008f);
                break;
            case "zhu":
                pos = new Vector3(-0.018f, -0.018f, -0.007f);
                break;
            case "yang":
                pos = new Vector3(-0.019f, -0.018f, -0.012f);
                break;
            case "laohu":
                pos = new Vector3(-0.016f, -0.018f, -0.014f);
                break;
            case "changjinglu":
                pos = new Vector3(-0.009f, -0.018f, -0.007f);
                break;

            //2.0
            case "fanchuan":
                // These entries set all three vectors here because the "vehicle" type case below
                // changes nothing, so whatever this switch picks is what gets applied.
                pos = new Vector3(-0.0077f, -0.0779f, 0.0038f);
                rotation = new Vector3(0, -90f, 0);
                scale = new Vector3(1.736f, 1.176f, 1.317f);
               
                break;
            case "feiji":
                pos = new Vector3(-0.1247f, 0, -0.205f);
                rotation = new Vector3(0, 90f, 0);
                scale = new Vector3(0.0947f, 0.13f, 0.028f);
                
                break;
            case "zhishengfeiji":
                pos = new Vector3(0, 0, 0);
                rotation = new Vector3(-90f, 0, 0);
                scale = new Vector3(0.102f, 0.087f, 0.12f);
                
                break;
            case "huoche":
                pos = new Vector3(-0.001f, 0, 0.003f);
                rotation = new Vector3(0f, 90f, 0f);
                scale = new Vector3(0.56f, .5f, 0.5114f);
                
                break;
            case "jipuche":
                pos = new Vector3(-0.001f, 0, 0.003f);
                rotation = new Vector3(0f, 90f, 0);
                scale = new Vector3(.56f, 0.5f, .5114f);
                
                break;
            case "jiaobanji":
                pos = new Vector3(-0.001f, 0, 0.003f);
                rotation = new Vector3(0f, 90f, 0);
                scale = new Vector3(.56f, 0.5f, 0.5114f);
               
                break;
            case "kuaiting":
                pos = new Vector3(-0.0077f, -0.0779f, 0.0038f);
                rotation = new Vector3(0, -90f, 0f);
                scale = new Vector3(1.736f, 1.176f, 1.317f);
                
                break;
            case "motuoche":
                // motuoche and zixingche share position, scale and a 180 degree yaw, unlike the 90
                // or -90 yaw used by the other vehicle entries.
                pos = new Vector3(0.24f, 0, -0.106f);
                scale = new Vector3(0.37f,0.3523571f,0.3523571f);
                rotation = new Vector3(0f, 180, 0f);
                
                break;
            case "xiaofangche":
                pos = new Vector3(-0.001f, 0, 0.003f);
                rotation = new Vector3(0f, 90f, 0);
                scale = new Vector3(0.56f, .5f, .5114f);
               
                break;
            case "zixingche":
                pos = new Vector3(0.24f, 0, -0.106f);
                scale = new Vector3(0.37f, 0.3523571f, 0.3523571f);
                rotation = new Vector3(0f, 180, 0);
               
                break;


            // These labels fall through to one shared position, so each of these backgrounds gets
            // the same 0.28 lift on y; scale and rotation are left to the "marineanimals" type
            // case.
            case "dabaisha":
            case "haigui":
            case "fufen":
            case "haima":
            case "haitun":
            case "haixiang":
            case "jianyu":
            case "shiziyu":
            case "xiaochouyu":
            case "zhangyu":
                pos = new Vector3(-0.0007f,0.28f,0.002f);
               
                break;
            // Several entries repeat identical values; changing one of them does not affect the
            // others, since each case assigns its own vectors.
            case "caomei":
                pos = new Vector3(0, 0, 0);
                rotation = new Vector3(0, 180f, 0);
                scale = new Vector3(0.656f, .6f, .5769f);
               
                break;
            case "fanqie":
                pos = new Vector3(0, 0, 0);
                rotation = new Vector3(0, 180f, 0);
                scale = new Vector3(0.656f, .6f, .5769f);
               
                break;
            case "pingguo":
                pos = new Vector3(0, 0, 0);
                rotation = new Vector3(0, 180f, 0);
                scale = new Vector3(0.656f, .6f, .5769f);
              
                break;
            case "putao":
                pos = new Vector3(0, 0, 0);
                rotation = new Vector3(-90f, 0, 0);
                scale = new Vector3(0.102f, .6f, .12f);
               
                break;
            case "yumi":
                pos = new Vector3(0, 0, 0);
                rotation = new Vector3(0, 180f, 0);
                scale = new Vector3(0.656f, .6f, .5769f);
               
                break;
            case "huluobo":
                pos = new Vector3(0, 0, 0);
                rotation = new Vector3(0, 0, 0);
                scale = new Vector3(0.498f, .4f, .58f);
                
                break;
            case "xigua":
                pos = new Vector3(0, 0, 0);
                rotation = new Vector3(0, 0, 0);
                scale = new Vector3(0.498f, .4f, .58f);
               
                break;
            case "chengzi":
                pos = new Vector3(0, 0, 0);
                rotation = new Vector3(-90f, 0, 0);
                scale = new Vector3(0.102f, 0.087f, 0.12f);
                
                break;
            case "yangtao":
                pos = new Vector3(0, 0, 0);
                rotation = new Vector3(-90f, 0, 0);
                scale = new Vector3(0.102f, 0.087f, 0.12f);
               
                break;
            case "lajiao":
                pos = new Vector3(-0.022f, 0, -0.036f);
                rotation = new Vector3(0, 0f, 0);
                scale = new Vector3(0.3195f,0.087f,0.4264f);
                
                break;

        }
       
        // The type overrides the name table for scale and rotation but never for position. For
        // example targetName "baozi" with type "animal" ends at position (-0.013, -0.018, 0),
        // rotation (0, 180, 0) and scale (0.176, 0.225, 0.1776).
        switch (type)
        {
            case "animal":
                scale = new Vector3(0.176f, 0.225f, 0.1776f);
                rotation = new Vector3(0, 180f, 0);
                break;
            // Keeps whatever the name switch chose, so a vehicle name missing from the first
            // switch keeps zero scale.
            case "vehicle":
                
                break;
            case "marineanimals":
                scale = new Vector3(0.3407885f, 0.34f, 0.3551731f);
                // A yaw of -180 gives the same orientation as 180; both turn the object half a
                // revolution around y.
                rotation = new Vector3(0, -180, 0);
                break;
        }
        // All three are written unconditionally, unlike setTransform, so a zero scale is applied
        // as zero and the object renders at no visible size.
        bgScene.transform.localEulerAngles = rotation;
        bgScene.transform.localPosition = pos;
        bgScene.transform.localScale = scale;
       
        // Only the position is returned, so a caller can reuse the same offset; scale and rotation
        // are not reported back.
        return pos;
    }
    public static void setTransform(GameObject model,string name) {
        // Unlike setBgSceneTransform, only position is always written; scale and rotation are
        // applied only when they differ from Vector3.zero, so an unlisted name moves the model to
        // the parent's origin but keeps its existing scale and rotation.
        Vector3 pos=Vector3.zero;
        Vector3 scale = Vector3.zero;
        Vector3 rotation = Vector3.zero;
        // Most entries use a uniform scale via Vector3.one times a factor, e.g. 0.35 gives (0.35,
        // 0.35, 0.35).
        switch (name)
        {
            case "baozi":
                pos = new Vector3(0,0,0);
                scale = Vector3.one * 0.35f;
                // Because a zero rotation is skipped at the end, this entry does not reset the
                // model to (0, 0, 0); it keeps whatever rotation it already had.
                rotation = new Vector3(0,0,0);
                break;
            case "changjinglu":
                pos = new Vector3(0, 0, 0);
                scale = Vector3.one * 0.35f;
                rotation = new Vector3(0, 0, 0);
                break;
            case "daxiang":
                pos = new Vector3(0.048f, 0.0091f, 0.046f);
                scale = Vector3.one * 0.35f;
                rotation = new Vector3(0, 0, 0);
                break;
            case "jianlong":
                pos = new Vector3(0.1f, 0, -0.0782f);
                scale = Vector3.one * 0.23f;
                // Values near 360 such as 359.9 are close to 0 degrees but still count as
                // non-zero, so this rotation is applied.
                rotation = new Vector3(0.9f, 267f, 359.9f);
                
                break;
            case "laohu":
                pos = new Vector3(0,0,0);
                scale = Vector3.one * 0.2f;
                rotation = new Vector3(0, 0, 0);
                break;
            case "meihualu":
                pos = new Vector3(0, 0, 0);
                scale = Vector3.one * 0.45f;
                rotation = new Vector3(0, 0, 0);
                break;
            case "niu":
                pos = new Vector3(0, 0, -0.076f);
                scale = Vector3.one * 0.35f;
                rotation = new Vector3(0, 0, 0);
                break;
            case "xiniu":
                pos = new Vector3(0, 0, 0);
                scale = Vector3.one * 0.4f;
                rotation = new Vector3(0, 0, 0);
                break;
            case "yang":
                pos = new Vector3(0, 0, 0);
                scale = Vector3.one * 0.3f;
                rotation = new Vector3(0, 0, 0);
                break;
            case "zhu":
                pos = new Vector3(0, 0, 0);
                scale = Vector3.one * 0.3f;
                rotation = new Vector3(0, 0, 0);
                break;
            case "caomei":
                pos = new Vector3(0.1015f, 0, -0.17f);
                scale = Vector3.one * 0.34f;
                rotation = new Vector3(0, -158, 0);
                break;
            case "chengzi":
                pos = new Vector3(0.0302f, 0.08f, 0);
                scale = Vector3.one * 0.7f;
                rotation = new Vector3(0, 151.7f, 0);
                break;
            case "fanqie":
                pos = new Vector3(0, 0.003f, -0.133f);
                scale = Vector3.one * 0.33f;
                rotation = new Vector3(0, 180f, 0);
                break;
            case "huluobo":
                pos = new Vector3(-0.033f, -0.024f, 0);
                scale = Vector3.one * 0.6f;
                rotation = new Vector3(0, 180, 0);
                break;
            case "lajiao":
                pos = new Vector3(0, 0, -0.026f);
                scale = Vector3.one * 0.426219613f;
                rotation = new Vector3(0, 180, 0);
                break;
            case "pingguo":
                pos = new Vector3(0, 0, 0);
                scale = Vector3.one * 0.6f;
                rotation = new Vector3(0, 180, 0);
                break;
            case "putao":
                pos = new Vector3(0, 0, 0);
                scale = Vector3.one * 0.05f;
                rotation = new Vector3(0, 180, 0);
                break;
            case "xigua":
                pos = new Vector3(0, 0.019f, 0);
                scale = Vector3.one * 0.4f;
                rotation = new Vector3(0, 180, 0);
                break;
            case "yangtao":
                pos = new Vector3(-0.0133f, 0, 0);
                scale = Vector3.one * 0.7f;
                rotation = new Vector3(0, 151.7f, 0);
                break;
            case "yumi":
                pos = new Vector3(0.106f, 0, -0.24f);
                scale = Vector3.one * 0.38f;
                rotation = new Vector3(0, 180f, 0);
                break;
            case "dabaisha":
                pos = new Vector3(0.136f, 0.214f, -0.043f);
                scale = Vector3.one * 0.3f;
                rotation = new Vector3(0, 269.7f, 0);
                break;
            case "haigui":
                pos = new Vector3(0.03f, 0.215f, -0.073f);
                scale = Vector3.one * 0.4f;
                rotation = new Vector3(0, 0, 0);
                break;
            case "fufen":
                pos = new Vector3(0.097f, 0.312f, 0f);
                scale = Vector3.one * 0.32f;
                rotation = new Vector3(0, 0, 0);
                break;
            case "haima":
                pos = new Vector3(0f, -0.147f, -0.174f);
                scale = Vector3.one * 0.4f;
                rotation = new Vector3(0, 0, 0);
                break;
            case "haitun":
                pos = new Vector3(0.086f, 0.18f, 0);
                scale = Vector3.one * 0.312f;
                rotation = new Vector3(0, 0, 0);
                break;
            case "haixiang":
                pos = new Vector3(0.072f, 0.271f, -0.056f);
                scale = Vector3.one * 0.3f;
                rotation = new Vector3(0, 0, 0);
                break;
            case "jianyu":
                pos = new Vector3(0.031f, 0.29f, -0.199f);
                scale = Vector3.one * 0.35f;
                rotation = new Vector3(0, 270, 0);
                break;
            case "shiziyu":
                pos = new Vector3(0.045f, 0f, -0.05f);
                scale = Vector3.one * 0.55f;
                rotation = new Vector3(0, 0, 0);
                break;
            case "xiaochouyu":
                pos = new Vector3(0.092f, -0.431f, -0.143f);
                scale = Vector3.one * 0.5f;
                rotation = new Vector3(0, 0, 0);
                break;

            case "zhangyu":
                pos = new Vector3(-0.023f, 0.1f, -0.035f);
                scale = Vector3.one *0.3f;
                rotation = new Vector3(0, 0, 0);
                break;
            case "fanchuan":
                pos = new Vector3(0f, 0.082f, 0);
                scale = Vector3.one * 0.5f;
                rotation = new Vector3(0, 0, 0);
                break;
            case "feiji":
                pos = new Vector3(0.115f, 0.005f, 0.038f);
                scale = Vector3.one * 0.5f;
                rotation = new Vector3(0, 0, 0);
                break;
            case "huoche":
                pos = new Vector3(0.06f, 0f, -0.091f);
                scale = Vector3.one * 0.8f;
                rotation = new Vector3(0, 0, 0);
                break;
            case "jipuche":
                pos = new Vector3(0.048f, 0f, -0.099f);
                scale = Vector3.one * 0.5f;
                rotation = new Vector3(0, 0, 0);
                break;
            case "jiaobanji":
                pos = new Vector3(0.072f, 0f, -0.088f);
                scale = Vector3.one * 0.75f;
                rotation = new Vector3(0, 0, 0);
                break;
            case "kuaiting":
                pos = new Vector3(0.188f, 0.085f, 0f);
                scale = Vector3.one * 0.55f;
                rotation = new Vector3(0, 0, 0);
                break;
            case "motuoche":
                pos = new Vector3(0.055f, 0f, -0.234f);
                scale = Vector3.one * 0.35f;
                rotation = new Vector3(0, 0, 0);
                break;
            case "xiaofangche":
                pos = new Vector3(0.110f, 0f, -0.019f);
                scale = Vector3.one * 0.6f;
                rotation = new Vector3(0, 0, 0);
                break;
            case "zhishengfeiji":
                pos = new Vector3(0f, 0f, 0f);
                scale = Vector3.one * 0.5f;
                rotation = new Vector3(0, 0, 0);
                break;
            case "zixingche":
                pos = new Vector3(0f, 0f, -0.282f);
                scale = Vector3.one * 0.4f;
                rotation = new Vector3(0, 0, 0);
                break;



        }
        // Set even when the name matched no case, which snaps the model to its parent's local
        // origin.
        model.transform.localPosition = pos;
        // Unity's Vector3 != compares approximately, so a scale extremely close to zero is treated
        // as unset here too.
        if (scale != Vector3.zero)
        {
            model.transform.localScale = scale;
        }
        // Every entry whose rotation is (0, 0, 0) leaves the current rotation in place; that
        // covers most of the listed names.
        if (rotation != Vector3.zero)
        {
            model.transform.localEulerAngles = rotation;
        }
        
    }
    /// <summary>
    /// 修正主摄像头的Marker丢失时，动物与画面位置对位的问题
    /// </summary>
    /// <param name="AnimalName"></param>
    /// <param name="modle"></param>
    public static void setLostPos(string AnimalName,Transform modle) {
        // Each case sets all three components directly; a name with no case leaves the transform
        // exactly as it was, whereas the other placement methods fall back to zeros. The z values,
        // from 1.29 to 2.5, place each pose that far along the parent's forward axis.
        switch (AnimalName) {        
            case "baozi":
                modle.localPosition = new Vector3(0.038f, -0.197f, 1.613f);
                // (0, -90, 30) recurs for many names; a -90 yaw equals 270, the form used for the
                // matching poses in setFrontCameraStaticTransform.
                modle.localEulerAngles = new Vector3(0, -90, 30f);
                modle.localScale = Vector3.one * 0.55f;
                break;
            case "changjinglu":
                modle.localPosition = new Vector3(0.136f, -0.49f, 1.95f);
                modle.localEulerAngles = new Vector3(0, -90, 30);
                modle.localScale = Vector3.one * 0.41f;
                break;
            case "daxiang":
                modle.localPosition = new Vector3(0.068f, -0.189f, 1.95f);
                modle.localEulerAngles = new Vector3(0, -90, 30);
                modle.localScale = Vector3.one * 0.5f;
                break;
            case "jianlong":
                modle.localPosition = new Vector3(0.161f, -0.24f, 1.6f);
                modle.localEulerAngles = new Vector3(0, -90, 30);
                modle.localScale = Vector3.one * 0.3f;
                break;
            case "laohu":
                modle.localPosition = new Vector3(0.117f, -0.244f, 1.67f);
                modle.localEulerAngles = new Vector3(0f, -90f, 30f);
                modle.localScale = Vector3.one * 0.305f;
                break;
            case "meihualu":
                modle.localPosition = new Vector3(0.072f, -0.413f, 1.77f);
                modle.localEulerAngles = new Vector3(0, -90, 30);
                modle.localScale = Vector3.one * 0.72f;
                break;
            case "niu":
                modle.localPosition = new Vector3(0.14f, -0.257f, 1.68f);
                // niu and xiniu share position and rotation and differ only in scale, 0.6 versus
                // 0.55.
                modle.localEulerAngles = new Vector3(0.8f, 268.7f, 30f);
                modle.localScale = Vector3.one * 0.6f;
                break;
            case "xiniu":
                modle.localPosition = new Vector3(0.14f, -0.257f, 1.68f);
                modle.localEulerAngles = new Vector3(0.8f, 268.7f, 30);
                modle.localScale = Vector3.one * 0.55f;
                break;
            case "yang":
                modle.localPosition = new Vector3(0.13f, -0.3f, 1.69f);
                modle.localEulerAngles = new Vector3(0, -90, 30);
                modle.localScale = Vector3.one * 0.5f;
                break;
            case "zhu":
                modle.localPosition = new Vector3(0.095f, -0.256f, 1.71f);
                modle.localEulerAngles = new Vector3(0, -90, 30);
                modle.localScale = Vector3.one * 0.55f;
                break;
            case "caomei":
                modle.localPosition = new Vector3(0.119f, -0.2829f, 1.69f);
                modle.localEulerAngles = new Vector3(27.5f, 205.8f, 12.6f);
                modle.localScale = Vector3.one * 0.34f;
                break;
            case "chengzi":
                modle.localPosition = new Vector3(0.13f, -0.077f, 1.67f);
                modle.localEulerAngles = new Vector3(25, 143.8f, 342.8f);
                modle.localScale = Vector3.one * 0.7f;
                break;
            case "fanqie":
                modle.localPosition = new Vector3(-0.0153f, -0.235f, 1.69f);
                modle.localEulerAngles = new Vector3(30, 180f, 0);
                modle.localScale = Vector3.one * 0.3227f;
                break;
            case "huluobo":
                modle.localPosition = new Vector3(0, 0, 1.6f);
                modle.localEulerAngles = new Vector3(30, 180f, 0);
                modle.localScale = Vector3.one * 0.55f;
                break;
            case "lajiao":
                modle.localPosition = new Vector3(0.0066f, -0.0174f, 1.63f);
                modle.localEulerAngles = new Vector3(30, 180f, 0);
                modle.localScale = Vector3.one * 0.4f;
                break;
            case "pingguo":
                modle.localPosition = new Vector3(-0.0096f, -0.1062f, 1.65f);
                modle.localEulerAngles = new Vector3(31.9f, 194.3f, 355.1f);
                modle.localScale = Vector3.one * 0.6f;
                break;
            case "putao":
                modle.localPosition = new Vector3(0.0125f, -0.155f, 1.71f);
                modle.localEulerAngles = new Vector3(24.5f, 217.8f, 17.8f);
                modle.localScale = Vector3.one * 0.05f;
                break;
            case "xigua":
                modle.localPosition = new  Vector3(0.04f, -0.0785f, 1.72f);
                modle.localEulerAngles = new Vector3(30, 180f, 0);
                modle.localScale = Vector3.one * 0.33f;
                break;
            case "yangtao":
                modle.localPosition = new Vector3(0.033f, -0.079f, 1.74f);
                modle.localEulerAngles = new Vector3(24.7f, 142.7f, 342.4f);
                modle.localScale = Vector3.one * 0.7f;
                break;
            case "yumi":
                modle.localPosition = new Vector3(0.0687f, -0.31719f, 1.71f);
                modle.localEulerAngles = new Vector3(30, 180f, 0);
                modle.localScale = Vector3.one * 0.3777f;
                break;

            case "dabaisha":
                modle.localPosition = new Vector3(0.135f, -0.119f, 1.48f);
                modle.localEulerAngles = new Vector3(0,-90, 30);
                modle.localScale = Vector3.one * 0.45f;
                break;
            case "haigui":
                modle.localPosition = new Vector3(-0.27f, -0.12f, 1.57f);
                modle.localEulerAngles = new Vector3(0, -90, 30);
                modle.localScale = Vector3.one * 0.74f;
                break;
            case "fufen":
                modle.localPosition = new Vector3(0.161f, -0.008f, 1.7f);
                modle.localEulerAngles = new Vector3(0, -90, 30);
                modle.localScale = Vector3.one * 0.5f;
                break;
            case "haima":
                // haima and xiaochouyu sit far lower and deeper than the rest, with y near -0.9
                // and z near 2.23, together with a larger scale of 0.89 and 0.79.
                modle.localPosition = new Vector3(-0.016f, -0.89f, 2.235f);
                modle.localEulerAngles = new Vector3(0, -90, 30);
                modle.localScale = Vector3.one * 0.89f;
                break;
            case "haitun":
                modle.localPosition = new Vector3(0.06f, -0.129f, 1.53f);
                modle.localEulerAngles = new Vector3(0, -90, 30);
                modle.localScale = Vector3.one * 0.5f;
                break;
            case "haixiang":
                modle.localPosition = new Vector3(0.041f, -0.09f, 1.37f);
                modle.localEulerAngles = new Vector3(0, -90, 30);
                modle.localScale = Vector3.one * 0.5f;
                break;
            case "jianyu":
                modle.localPosition = new Vector3(0.0713f, -0.051f, 1.29f);
                modle.localEulerAngles = new Vector3(0, -90, 30);
                modle.localScale = Vector3.one * 0.5f;
                break;
            case "shiziyu":
                modle.localPosition = new Vector3(0.087f, -0.253f, 1.71f);
                modle.localEulerAngles = new Vector3(0, -90, 30);
                modle.localScale = Vector3.one * 0.83f;
                break;
            case "xiaochouyu":
                modle.localPosition = new Vector3(0.05f, -0.9f, 2.232f);
                modle.localEulerAngles = new Vector3(0, -90, 30);
                modle.localScale = Vector3.one * 0.79f;
                break;
            case "zhangyu":
            modle.localPosition = new Vector3(-0.052f, -0.1243f, 1.677f);
            modle.localEulerAngles = new Vector3(356.4f, 276.2f, 30f);
            modle.localScale = Vector3.one * 0.5f;
            break;

            case "fanchuan":
                modle.localPosition = new Vector3(0.078f, -0.3f, 1.74f);
                modle.localEulerAngles = new Vector3(13.6f,245.2f,27f);
                modle.localScale = Vector3.one * 0.6f;
                break;
            case "feiji":
                modle.localPosition = new Vector3(-0.05128f, -0.0648f, 1.72f);
                modle.localEulerAngles = new Vector3(344.3f, 299.1f, 25.9f);
                modle.localScale = Vector3.one * 0.978f;
                break;
            case "huoche":
                modle.localPosition = new Vector3(0.124f, -0.19f, 1.71f);
                modle.localEulerAngles = new Vector3(16.8f, 238.5f, 25.2f);
                modle.localScale = Vector3.one * 0.75f;
                break;
            case "jipuche":
                modle.localPosition = new Vector3(0.100f, -0.1978f, 1.75f);
                modle.localEulerAngles = new Vector3(14.8f, 242.7f, 26.4f);
                modle.localScale = Vector3.one * 0.7215f;
                break;
            case "jiaobanji":
                modle.localPosition = new Vector3(0.081f, -0.139f, 1.71f);
                modle.localEulerAngles = new Vector3(0, -90, 30);
                modle.localScale = Vector3.one * 0.75f;
                break;
            case "kuaiting":
                modle.localPosition = new Vector3(0.073f, -0.126f, 1.67f);
                modle.localEulerAngles = new Vector3(17.2f, 237.5f, 24.9f);
                modle.localScale = Vector3.one * 0.97f;
                break;
            case "motuoche":
                // The farthest pose in the table, at z 2.5 with the largest scale, 1.41.
                modle.localPosition = new Vector3(0.1145f, -0.5464f, 2.5f);
                modle.localEulerAngles = new Vector3(0, -90, 30);
                modle.localScale = Vector3.one * 1.41f;
                break;
            case "xiaofangche":
                modle.localPosition = new Vector3(0.300f, -0.129f, 1.75f);
                modle.localEulerAngles = new Vector3(14.4f, 243.6f, 26.6f);
                modle.localScale = Vector3.one * 0.7f;
                break;
            case "zhishengfeiji":
                modle.localPosition = new Vector3(0.128f, -0.182f, 1.75f);
                modle.localEulerAngles = new Vector3(0, -90, 30);
                modle.localScale = Vector3.one * 0.9528f;
                break;
            case "zixingche":
                modle.localPosition = new Vector3(0.0412f, -0.327f, 1.75f);
                modle.localEulerAngles = new Vector3(6.6f, 258.6f, 29.4f);
                modle.localScale = Vector3.one *0.9453f;
                break;
        }
    }
    /// <summary>
    /// 针对横屏状态
    /// 修正后置摄像头对位问题
    /// </summary>
    public static void setFrontCameraStaticTransform(GameObject go,string transformName){
        // Vectors start at zero and all three are written at the end, so an unlisted name gives
        // zero position, rotation and scale. A null go returns before anything else runs.
        Vector3 pos = Vector3.zero;
        Vector3 rotate = Vector3.zero;
        Vector3 scale = Vector3.zero;

        // Checked first so callers may pass a missing object without their own guard.
        if(go==null){
            return;
        }
        // Many entries mirror setLostPos with a smaller scale and a shifted position. For example
        // "baozi" here is (0.038, -0.147, 1.613) with scale 0.35, against (0.038, -0.197, 1.613)
        // with scale 0.55 there: a 0.05 rise in y and a 0.2 drop in scale.
        switch (transformName)
        {
            case "feiji":
                pos = new Vector3(-0.05128f, -0.0148f, 1.67f);
                rotate = new Vector3(343.8001f,298.6002f,25.90002f);
                scale = new Vector3(0.7279999f, 0.7279999f, 0.7279999f);
                break;
            case "zhishengfeiji":
                pos = new Vector3(0.07800001f, -0.132f, 1.95f);
                // Tiny components such as 3.671226E-05 are effectively 0 degrees and give the same
                // result as writing 0.
                rotate = new Vector3(3.671226E-05f,270f,30.00002f);
                scale = new Vector3(0.7527999f, 0.7527999f, 0.7527999f);
                break;
            case "motuoche":
                pos = new Vector3(0.01450001f, -0.3464f, 2.5f);
                rotate = new Vector3(-1.707547E-06f,270f,30.00001f);
                scale = new Vector3(1.16f, 1.16f, 1.16f);
                break;
            case "zixingche":
                pos = new Vector3(-0.008799996f, -0.277f, 1.75f);
                rotate = new Vector3(6.599998f,258.6f,29.4f);
                scale = new Vector3(0.8453f,.8453f,.8453f);
                break;
            case "xiaofangche":
                pos = new Vector3(0.10f, -0.129f, 1.75f);
                rotate = new Vector3(14.4f, 243.6f, 26.6f);
                scale = new Vector3(.65f, .65f, .65f);
                break;
            case "huoche":
                pos = new Vector3(0.124f, -0.09f, 1.71f);
                rotate = new Vector3(16.8f, 238.5f, 25.2f);
                scale = new Vector3(.7f, .7f, .7f);
                break;
            case "jipuche":
                pos = new Vector3(0.1f, -0.1978f, 1.75f);
                rotate = new Vector3(14.8f, 242.7f, 26.4f);
                scale = new Vector3(.6715f, .6715f, .6715f);
                break;
            case "jiaobanji":
                pos = new Vector3(0.031f, -0.139f, 1.71f);
                rotate = new Vector3(0,270f,30.00001f);
                scale = new Vector3(.7f, .7f, .7f);
                break;
            case "kuaiting":
                pos = new Vector3(0.073f, -0.126f, 1.67f);
                rotate = new Vector3(17.2f, 237.5f, 24.90001f);
                scale = new Vector3(0.92f, .92f, .92f);
                break;
            case "fanchuan":
                pos = new Vector3(0.078f, -0.3f, 1.74f);
                rotate = new Vector3(13.6f, 245.2f, 27);
                scale = new Vector3(.6f, .6f, .6f);
                break;

            //海洋动物           
            case "jianyu":
                // jianyu differs from its setLostPos entry on x and z and uses a slightly
                // different rotation, not only a smaller scale, so the tables cannot be derived
                // from each other by a single offset.
                pos = new Vector3(-0.02869999f, -0.051f, 1.34f);
                rotate = new Vector3(359f,268.0002f,28.50005f);
                scale = new Vector3(0.35f, .35f, .35f);
                break;
            case "shiziyu":
                pos = new Vector3(0.037f, -0.253f, 1.71f);
                rotate = new Vector3(0, 270, 30.00001f);
                scale = new Vector3(.78f, .78f, .78f);
                break;
            case "haitun":
                pos = new Vector3(0.01f, -0.129f, 1.53f);
                rotate = new Vector3(0,270,30.00001f);
                scale = new Vector3(.4f, .4f, .4f);
                break;
            case "dabaisha":
                pos = new Vector3(0.03500001f, -0.119f, 1.48f);
                rotate = new Vector3(0, 270, 30.00001f);
                scale = new Vector3(0.4f, .4f, .4f);
                break;
            case "xiaochouyu":
                pos = new Vector3(0.05f, -0.85f, 2.232f);
                rotate = new Vector3(0,270,30.00001f);
                scale = new Vector3(.74f, .74f, .74f);
                break;
            case "zhangyu":
                pos = new Vector3(-0.052f, -0.1243f, 1.677f);
                rotate = new Vector3(356.4f, 276.2f, 30.00001f);
                scale = new Vector3(.5f, .5f, .5f);
                break;
            case "haixiang":
                pos = new Vector3(0.041f, -0.09f, 1.37f);
                rotate = new Vector3(0,270,30.00001f);
                scale = new Vector3(.4f, .4f, .4f);
                break;
            case "fufen":
                pos = new Vector3(0.111f, -0.008f, 1.7f);
                rotate = new Vector3(0,270,30.00001f);
                scale = new Vector3(.45f, .45f, .45f);
                break;
            case "haima":
                pos = new Vector3(-0.016f, -0.84f, 2.235f);
                rotate = new Vector3(0,270,30.00001f);
                scale = new Vector3(.89f, .89f, .89f);
                break;
            case "haigui":
                pos = new Vector3(-0.22f, -0.07f, 1.57f);
                rotate = new Vector3(0,270,30.00001f);
                scale = new Vector3(.69f, .69f, .69f);
                break;

                //农场动物
            case "fanqie":
                pos = new Vector3(0.0347f, -0.135f, 1.69f);
                rotate = new Vector3(30, 180f, 0);
                scale = new Vector3(.2727f, .2727f, .2727f);
                break;
            case "yumi":
                pos = new Vector3(0.0687f, -0.16719f, 1.71f);
                rotate = new Vector3(30, 180f, 0);
                scale = new Vector3(.2777f, .2777f, .2777f);
                break;
            case "huluobo":
                pos = new Vector3(0f, -0.05f, 1.6f);
                rotate = new Vector3(30, 180f, 0);
                scale = new Vector3(.45f, .45f, .45f);
                break;
            case "xigua":
                pos =new Vector3(0.04f, -0.0785f, 1.72f);
                rotate = new Vector3(30, 180f, 0);
                scale = new Vector3(.33f, .33f, .33f);
                break;
            case "putao":
                pos = new Vector3(0.0125f, -0.155f, 1.71f);
                rotate = new Vector3(24.5f, 217.8f, 17.8f);
                scale = new Vector3(.05f, .05f, .05f);
                break;
            case "pingguo":
                pos = new Vector3(0.0404f, -0.1062f, 1.65f);
                rotate = new Vector3(31.9f, 194.3f, 355.1f);
                scale = new Vector3(.5f, .5f, .5f);
                break;
            case "yangtao":
                pos = new Vector3(0.033f, -0.079f, 1.74f);
                rotate = new Vector3(24.7f, 142.7f, 342.4f);
                scale = new Vector3(.65f,.65f,.65f);
                break;
            case "caomei":
                pos = new Vector3(0.06900001f, -0.08290002f, 1.69f);
                rotate = new Vector3(27.5f, 205.8f, 12.6f);
                scale = new Vector3(.24f,.24f,.24f);
                break;
            case "lajiao":
                pos = new Vector3(0.0066f, -0.06739999f, 1.63f);
                rotate = new Vector3(30, 180f, 0);
                scale = new Vector3(.4f, .4f, .4f);
                break;
            //二维陆地动物
            case "baozi":
                pos = new Vector3(0.038f, -0.147f, 1.613f);
                rotate = new Vector3(0,270f,30.00001f);
                scale = new Vector3(.35f, .35f, .35f);
                break;
            case "laohu":
                pos = new Vector3(0.017f, -0.144f, 1.67f);
                rotate = new Vector3(0,270,30.00001f);
                scale = new Vector3(.205f, .205f, .205f);
                break;
            case "zhu":
                pos = new Vector3(0.045f, -0.156f, 1.71f);
                rotate = new Vector3(0,270,30.00001f);
                scale = new Vector3(.4f,.4f,.4f);
                break;
            case "daxiang":
                pos = new Vector3(0.118f, -0.189f, 1.95f);
                rotate = new Vector3(0,270,30.00001f);
                scale = new Vector3(.4f,.4f,.4f);
                break;
            case "xiniu":
                pos = new Vector3(0.09f, -0.157f, 1.68f);
                rotate = new Vector3(0.7999982f,268.7f,30f);
                scale = new Vector3(.45f,.45f,.45f);
                break;
            case "changjinglu":
                pos = new Vector3(0.136f, -0.44f, 1.95f);
                rotate = new Vector3(0,270,30.00001f); ;
                scale = new Vector3(.41f,.41f,.41f);
                break;
            case "jianlong":
                pos = new Vector3(0.061f, -0.19f, 1.6f);
                rotate = new Vector3(0,270,30.00001f);
                scale = new Vector3(.25f,.25f,.25f);
                break;
            case "meihualu":
                pos = new Vector3(0.072f, -0.363f, 1.77f);
                rotate = new Vector3(0,270,30.00001f);
                scale = new Vector3(.67f,.67f,.67f);
                break;
            case "niu":
                pos = new Vector3(0.09f, -0.207f, 1.68f);
                rotate = new Vector3(0.7999982f,268.7f,30);
                scale = new Vector3(.45f,.45f,.45f);
                break;          
            case "yang":
                pos=new Vector3(0.08f,-0.25f,1.69f);
                rotate = new Vector3(0,270.00f,30.00001f);
                scale = new Vector3(.35f,.35f,.35f);
                break;
            case "chengzi":
                pos = new Vector3(0.08f, -0.077f, 1.67f);
                rotate = new Vector3(25, 143.8f, 342.8f);
                scale = new Vector3(.6f, .6f, .6f);
                break;
        }
        // All three are assigned unconditionally, so each call fully replaces the previous pose
        // instead of building on it.
        go.transform.localPosition = pos;
        go.transform.localEulerAngles = rotate;
        go.transform.localScale = scale;
    } 

    /// <summary>
    /// Callback type that receives the completed WWW whether the request succeeded or failed.
    /// </summary>
    public delegate void HandleFinishDownload(WWW www);
    public static IEnumerator DownLoad(string url,HandleFinishDownload finishFun) { 
        Log.Debug("url------------>"+url);
        WWW www = new WWW(url);
        // Yielding the WWW suspends the coroutine until the download finishes or fails.
        yield return www;
        if (www.error == null)//失败时返回错误描述字符串，成功时为null
        {
            if (finishFun != null)
            {
                finishFun(www);
            }
        }
        else {
            // After logging, this branch passes the same object to the callback, so a failed
            // request is still reported to the caller, not dropped silently.
            Log.Debug("www.error:-----"+www.error);
            if (finishFun != null)
            {
                finishFun(www);
            } 
        }
        // Dispose runs only after the callback returns, so any text, bytes or texture the callback
        // needs later must be copied out before it returns. If the callback throws, the coroutine
        // stops and this line is not reached.
        www.Dispose();
    } 

    #endregion
}

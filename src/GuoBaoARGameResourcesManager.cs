/*
 * Static shared state: a flag, asset bundles loaded for models and voices (each keyed by name),
 * the share image path under persistentDataPath, and the screenshot texture, its bytes and the
 * last model shown.
 */
using UnityEngine;
using System.Collections.Generic;
using LitJson;
public class GuoBaoARGameResourcesManager : MonoBehaviour
{
	public static bool isStaticAnimal = false;
	public static Dictionary<string, AssetBundle> ModelResourceDic = new Dictionary<string, AssetBundle>();
	public static Dictionary<string, AssetBundle> VoiceResourceDic = new Dictionary<string, AssetBundle>();

	public static string sharefilePath = Application.persistentDataPath + "/guobaoAR.png";

	//手机截图
	public static Texture2D screenShot;
    public static byte[] bytes;
    public static GameObject _lastShowModel;


}

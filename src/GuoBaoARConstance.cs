/*
 * Shared string constants and shared data. MessageDefine holds Messenger event names for video
 * control. GuoBaoARConstance holds UI object names, a save-image prefix, the server locations of
 * the config file and asset bundles, and a static dictionary that maps each key to a set of named
 * floats.
 */
using UnityEngine;
using System.Collections.Generic;
public class MessageDefine
{
	/// <summary>
	/// These values match the literal strings used with Messenger. For example, GuoBaoARGameMain
	/// listens for "videoFound" and broadcasts "playVideo".
	/// </summary>
	public const string PLAYVIDEO = "playVideo";
	public const string PAUSEVIDEO = "pauseVideo";
	public const string CLOSEVIDEO = "closeVideo";
	public const string VIDEOFOUND = "videoFound";
	public const string VIDEOLOST = "videoLost";
}

public class GuoBaoARConstance : MonoBehaviour
{
	public const string MAIN_PANEL_NAME = "GuoBaoARGameMainPanel";
	public const string SHARE_PANEL_NAME = "GuoBaoARsharePanel";
	public const string GUOBAOAR_VIDEO_NAME = "GuoBaoARVideo";
	public const string SAVE_IMAGE_NAME_PRE = "guobaoAR";
	public const string CONFIGFILE_SERVER_PATH = "http://203.0.113.10:8085/test/Android/GuoBaoARconfig.txt";
	public const string AB_SETVER_PATH = "http://203.0.113.10:8085/test/Android/";

	public static Dictionary<string, Dictionary<string, float>> transfromDataDic = new Dictionary<string, Dictionary<string, float>>();
}

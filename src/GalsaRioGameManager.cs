using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Scene-wide state shared by the tracker, UI and video scripts; the scene scripts reset it in
/// OnDestroy.
/// </summary>
public class GalsaRioGameManager
{
	public static bool isLost =  true;
    public static GameObject _currShowModel;

    public static string lastTarget = string.Empty;
    /// <summary>
    /// Page name to "file_start_end", filled from videotimelist.txt.
    /// </summary>
    public static Dictionary<string, string> VideoTimeDictionary = new Dictionary<string, string>();

	/// <summary>
	/// Read as milliseconds; GalsaRioVideoController.playReady may turn them into seconds.
	/// </summary>
	public static int videoStartTime = 0;
	public static int videoEndTime = 0;
	public static bool isreplay = false;

	/// <summary>
	/// Loading bar counters: TotalNum is the number of valid targets in the list, CurrNum the number
	/// loaded so far.
	/// </summary>
	public static int TotalNum = 0;
	public static int CurrNum = 0;
    
}

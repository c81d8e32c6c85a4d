/*
 * Defines the two share channels and a static method that, for either channel, only logs a message
 * naming it.
 */
using UnityEngine;

public class GuoBaoARShareGame : MonoBehaviour {

    public enum SharePlatfrom
    {
        //微信
        WEIXIN,
        //朋友圈
        PYQUAN
    }

    /// <summary>
    /// 根据给定的渠道分享游戏
    /// </summary>
    /// <param name="Platfrom"></param>
    public static void ShareGame(SharePlatfrom Platfrom)
    {
        // Any value other than the two channels logs nothing.
        if (Platfrom.Equals(SharePlatfrom.WEIXIN))
        {
            Debug.Log("分享到微信");
        }
        else if (Platfrom.Equals(SharePlatfrom.PYQUAN))
        {
            Debug.Log("分享到朋友圈");
        }
    }
}

/*
 * Shares the saved photo through the share SDK to a chat contact or a moments feed, with a
 * six-second timeout. SharePhotoToPlatform checks the network, shows a waiting tip, sends the
 * content through shareMessage and starts a timer held in static fields. Update advances the timer
 * every frame; if no result arrives within six seconds, it shows a timeout tip and goes back.
 * ShareResultHandler clears the pending flag, shows a tip for success or failure, and goes back in
 * every case.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SocialPlatforms;
using System.IO;

using System;


/// <summary>
/// Fenlelix share game.
/// TUTULE分享游戏
/// </summary>
public class FenlelixShareGame : MonoBehaviour
{


    /// <summary>
    /// 分享标题
    /// </summary>
    static String shareTitle = "Hi CC";

    /// <summary>
    /// The share UR.
    /// </summary>
    static String shareURL = "http://www.share.example";

    /// <summary>
    /// Static, so every instance shares the pending flag and the timer.
    /// </summary>
    static bool _startShare;
    static float _startShareTime;

    // Use this for initialization
    void Start()
    {
        cn.sharesdk.unity3d.ShareSDK.setCallbackObjectName("GameManager");
        cn.sharesdk.unity3d.ShareSDK.open("YOUR_SHARESDK_APP_KEY");
    }

    // Update is called once per frame
    void Update()
    {
        // The timer runs even when no share is pending; SharePhotoToPlatform resets it to zero
        // when a share starts.
        _startShareTime += Time.deltaTime;

        // Example: a share starts at time 0; if no callback has cleared _startShare by the first
        // frame past 6 seconds, the timeout tip shows once and the flag is cleared so it does not
        // repeat.
        if (_startShare &&_startShareTime>6)
        {
            _startShare = false;
            UIManager.getInstance().showTextTips("分享超时，微信无响应", 2, -330);
            UIManager.getInstance().goBack();
        }
    }

    /// <summary>
    /// Shares the photo to platform.
    /// </summary>
    /// <param name="platform">Platform.</param>
    public void SharePhotoToPlatform(Constants.SHARE_PLATFORM platform)
    {
        // With no network, the method returns before sharing and before starting the timer.
        if (Application.internetReachability == NetworkReachability.NotReachable)
        {
            Debug.Log("NotReachable");
            UIManager.getInstance().showTextTips("请打开网络后再试", 2, -330);
            return;
        }
        if (Application.internetReachability == NetworkReachability.ReachableViaCarrierDataNetwork)
        {
        }
        else if (Application.internetReachability == NetworkReachability.ReachableViaLocalAreaNetwork)
        {
            Debug.Log("ReachableViaLocalAreaNetwork");
        }
        UIManager.getInstance().showTextTips("正在跳转，请稍后...", 2f, -330);
        // For platform values other than these two, nothing is sent, but the timer below still
        // starts.
        if (Constants.SHARE_PLATFORM.WECHAT.Equals(platform))
        {
            shareMessage(global::cn.sharesdk.unity3d.PlatformType.WeChat, new global::cn.sharesdk.unity3d.ShareResultEvent(ShareResultHandler));
        }
        else if (Constants.SHARE_PLATFORM.FRIEND_CIRCLE.Equals(platform))
        {
            shareMessage(global::cn.sharesdk.unity3d.PlatformType.WeChatMoments, new global::cn.sharesdk.unity3d.ShareResultEvent(ShareResultHandler));
        }
        _startShare = true;
        _startShareTime = 0;

    }

    void OnApplicationPause(bool pause)
    {
        if (pause)
        {
            UIManager.getInstance().showTextTips(string.Empty,1f, -330);
        }
    }


    public void shareMessage(global::cn.sharesdk.unity3d.PlatformType type, global::cn.sharesdk.unity3d.ShareResultEvent resultEvent)
    {
        global::System.Collections.Hashtable content = new global::System.Collections.Hashtable();

        content["content"] = shareTitle;
        // The image is attached only when the saved photo file exists; otherwise only the text is
        // sent.
        if (File.Exists(GameManager.sharefilePath))
        {
            content["image"] = GameManager.sharefilePath;
        }
        content["type"] = global::System.Convert.ToString(1);

        global::cn.sharesdk.unity3d.ShareResultEvent _resultEvent = new global::cn.sharesdk.unity3d.ShareResultEvent(resultEvent.Invoke);
        global::cn.sharesdk.unity3d.ShareSDK.shareContent(type, content, _resultEvent);
    }

    public void ShareResultHandler(cn.sharesdk.unity3d.ResponseState state, cn.sharesdk.unity3d.PlatformType type, System.Collections.Hashtable shareInfo, System.Collections.Hashtable error, bool end)
    {
        Debug.Log("state" + state.ToString());
        Debug.Log("error" + error.ToString());
        // Any callback state clears the pending flag, so Update's timeout no longer fires.
        _startShare = false;
        if (state == global::cn.sharesdk.unity3d.ResponseState.Success)
        {
            Debug.Log("share result :  Success");
            UIManager.getInstance().showTextTips("恭喜你，分享成功", 2f, 0);
        }
        else if (state == global::cn.sharesdk.unity3d.ResponseState.Fail)
        {
            Debug.Log("fail! error code = " + error["error_code"] + "; error msg = " + error["error_msg"]);

            // A failure whose message matches the not-installed text gets its own tip; every other
            // failure gets a generic retry tip.
            if (error["error_msg"] != null && error["error_msg"].ToString().Equals("尚未安装微信"))
            {
                UIManager.getInstance().showTextTips("尚未安装微信", 2f, 330);
            }
            else
            {
                 UIManager.getInstance().showTextTips("打开微信失败!请稍后重试！", 2f, 0);
            }
        }
        else if (state == global::cn.sharesdk.unity3d.ResponseState.Cancel)
        {
            //分享被取消
        }

        // Runs for success, failure and cancel alike.
        UIManager.getInstance().goBack();//返回地三界面
    }
}

/*
 * Shares the saved screenshot to WeChat or WeChat Moments through ShareSDK. SharePhotoToPlatform
 * sends the content and starts a six-second timeout. ShareResultHandler clears that timeout, shows
 * a result tip and goes back. If no result arrives in time, Update shows a timeout tip, goes back
 * and restores the FenlelixGameManager flags. The timeout flag and timer are static, so all
 * instances share them.
 */
#region

using cn.sharesdk.unity3d;
using LitJson;
using System.Collections;
using System.IO;
using System;
using System.Security.Cryptography;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
#endregion

public class ShareGame : MonoBehaviour
{
    string strSusscess = "恭喜你，分享成功";
    string strFail = "分享失败!请稍后重试！";
    private static bool _startShare = false;
    private static float _startShareTime = 0f;
    

	void Start ()
	{
        // Sets the name of the GameObject that ShareSDK sends its callbacks to.
        ShareSDK.setCallbackObjectName("GameManager");
        ShareSDK.open("YOUR_SHARESDK_APP_KEY");
    }
    static string shareTitle = "Hi CC";
    static string shareURL = "http://www.share-app.example";
	// Update is called once per frame
	void Update ()
    {
        // The timer runs every frame and is reset at each share. It matters only while _startShare
        // is set.
        _startShareTime += Time.deltaTime;
        if (_startShare && _startShareTime > 6f) {
            _startShare = false;
            UIManager.getInstance().showTextTips("分享超时，微信无响应", 2f, 0f);
            UIManager.getInstance().goBack();
            FenlelixGameManager.isStaticAnimal = true;
            Messenger.Broadcast("playSound");
            FenlelixGameManager.isTakePhotos = false;
        }
	}

    public void SharePhotoToPlatform(Constants.SHARE_PLATFORM platform)
    {
        UIManager.getInstance().showTextTips("正在跳转，请稍后...",2f,0f);
        // With no network, the "jumping" tip has already been shown, but nothing is shared and no
        // timeout starts.
        if (Application.internetReachability == NetworkReachability.NotReachable) {
            Debug.Log ("NotReachable");
            return;
        } else if (Application.internetReachability == NetworkReachability.ReachableViaCarrierDataNetwork) {
        } else if (Application.internetReachability == NetworkReachability.ReachableViaLocalAreaNetwork) {
            Debug.Log ("ReachableViaLocalAreaNetwork");
        }
        if (Constants.SHARE_PLATFORM.WECHAT.Equals(platform))
        {
            shareMessage(PlatformType.WeChat, ShareResultHandler);
        }
        else if (Constants.SHARE_PLATFORM.FRIEND_CIRCLE.Equals(platform))
        {
            shareMessage(PlatformType.WeChatMoments, ShareResultHandler);
        }
        // A platform other than the two handled sends nothing, but the timeout still starts and
        // shows its tip after 6 s.
        _startShare = true;
        _startShareTime = 0f;
    }

    void OnApplicationPause(bool pause)
    {
        if (pause)
        {
            // Shows an empty tip at vertical offset -330 when the app is paused.
            UIManager.getInstance().showTextTips(string.Empty, 1f, -330f);
        }

    }

    public void shareMessage(PlatformType type, ShareResultEvent resultEvent)
    {
        Hashtable content = new Hashtable();
        content["content"] = shareTitle;
        // The image is attached only if the screenshot file exists. Without it, only text, title
        // and URL are sent.
        if (File.Exists(GameManager.sharefilePath))
        {
            Debug.Log(GameManager.sharefilePath);
            content["image"] = GameManager.sharefilePath;
        }
        //これは必須パラメータでテキストは共有する種類
        ////====================================
        //// 1：图片分享，attributes为ShareSDKImage类型
        //// 2：文本分享，attributes为string类型
        //// 3：图文分享，attributes为ShareSDKImage类型
        //// 4：音乐分享，attributes为ShareSDKMusic类型
        //// 5：视频分享，attributes为ShareSDKMusic类型
        //// 6：网页分享，attributes为ShareSDKMusic类型
        //// 7：自定义平台分享内容
        //====================================

        content["type"] = Convert.ToString("1");
        content["title"] = "Hi CC";
        content["url"] = "http://www.share-app.example";

        ShareResultEvent savedResultEvent = new ShareResultEvent(resultEvent.Invoke);
        ShareSDK.shareContent(type, content, savedResultEvent);
    }

    public void ShareResultHandler(ResponseState state, PlatformType type, Hashtable shareInfo, Hashtable error, bool end)
    {
        // Cleared on every result so the Update timeout does not fire afterwards.
        _startShare = false;
        if (state == ResponseState.Success)
        {

            Debug.Log("share result :  Success");
            UIManager.getInstance().showTextTips(strSusscess,2f,0f);
            
            
        }
        else if (state == ResponseState.Fail)
        {
            Debug.Log("fail! error code = " + error["error_code"] + "; error msg = " + error["error_msg"]);

            // The error message for "WeChat not installed" gets its own tip. Error code -22005 is
            // shown with the success text. Any other failure shows the failure text.
            if (error["error_msg"].ToString().Equals("尚未安装微信"))
            {
                UIManager.getInstance().showTextTips("尚未安装微信", 2f, 0f);
            }
            else if (error["error_code"].ToString().Equals("-22005"))
            {
                UIManager.getInstance().showTextTips(strSusscess, 2f, 0f);
            }
            else 
            {
                UIManager.getInstance().showTextTips(strFail, 2f, 0f);
            }
        }else if(state == ResponseState.Cancel) {
            
        }
        // Every result goes back, including Cancel, which shows no tip.
        UIManager.getInstance().goBack();
    }
	
}

/*
 * Shows the captured screenshot inside a photo frame and offers share and retake buttons. Awake
 * finds the frame textures and buttons at fixed child paths, hooks up their click handlers, and
 * then sizes and fills either the iPad frame or the other frame. The share handlers pass a
 * platform to the ShareGame component, which Start takes from the object named "GameManager".
 * Retake destroys the panel and resets the shared flags so the AR scene goes back to normal.
 */
using UnityEngine;

/// <summary> UI布局的文件
/// 新动动涂b游戏界面中的图片UI的布局
/// </summary>
public class FenlelixGamePhotoUI : MonoBehaviour
{
    private UITexture _photoIpad;//相框中的照片--ipad
    private UITexture _photoOther;//相框中的照片--手机
    private UITexture _photoKuangIpad;//相框--ipad
    private UITexture _photoKuangOther;//相框--other

    private ShareGame _share;//分享工具类

    private GameObject _wechat;//微信的分享
    private GameObject _cricle;//朋友圈的分享
    private GameObject _retake_btn;//重拍

    void Awake()
    {
        _photoIpad = transform.FindChild("kuang_ipad/Anchor/photo_ipad").GetComponent<UITexture>();
        _photoOther = transform.FindChild("kuang_other/Anchor/photo_other").GetComponent<UITexture>();
        _photoKuangIpad = transform.FindChild("kuang_ipad").GetComponent<UITexture>();
        _photoKuangOther = transform.FindChild("kuang_other").GetComponent<UITexture>();
        _wechat = transform.FindChild("bottom/wechat").gameObject;
        _cricle = transform.FindChild("bottom/cricle").gameObject;
        _retake_btn = transform.FindChild("bottom/retake_btn").gameObject;
        UIEventListener.Get(_wechat).onClick = onClickShareToWechat;
        UIEventListener.Get(_cricle).onClick = onClickShareToFriendCircle;
        UIEventListener.Get(_retake_btn).onClick = onClickReturn;
        // Only one frame is active at a time. On an iPad the photo is 550x730 (portrait) for the
        // front camera and 730x550 (landscape) for the rear one. Other devices always use 680x390.
        if (DeviceUtil.isIpad())        //示范改横屏的ipad
        {
            _photoKuangIpad.gameObject.SetActive(true);
            _photoKuangOther.gameObject.SetActive(false);
            if (GameManager.IsFrontCamera)
            {
                _photoIpad.width = 550;
                _photoIpad.height = 730;
            }else{
                _photoIpad.width = 730;
                _photoIpad.height = 550;
            }
            // The frame is reset to its texture's native size, while the photo inside keeps the
            // size set just above.
            _photoKuangIpad.MakePixelPerfect();
            _photoIpad.mainTexture = GameManager.screenShot;
        }
        else
        {
            _photoKuangIpad.gameObject.SetActive(false);
            _photoKuangOther.gameObject.SetActive(true);
            _photoOther.width = 680;
            _photoOther.height = 390;
            _photoKuangOther.MakePixelPerfect();
            _photoOther.mainTexture = GameManager.screenShot;
        }
    }

    void Start()
    {
        // The share handlers use _share, which is assigned here rather than in Awake, so a click
        // before Start runs would find it null.
        _share = GameObject.Find("GameManager").GetComponent<ShareGame>();
    }

    /// <summary>
    /// 分享至微信
    /// </summary>
    /// <param name="go"></param>
    public void onClickShareToWechat(GameObject go)
    {
        _share.SharePhotoToPlatform(Constants.SHARE_PLATFORM.WECHAT);
    }

    /// <summary>
    /// 分享到朋友圈
    /// </summary>
    /// <param name="go"></param>
    public void onClickShareToFriendCircle(GameObject go)
    {
        _share.SharePhotoToPlatform(Constants.SHARE_PLATFORM.FRIEND_CIRCLE);
    }

    /// <summary>
    /// 点击重新
    /// </summary>
    /// <param name="go"></param>
    public void onClickReturn(GameObject go)
    {
        // Destroy takes effect at the end of the frame, so the lines after it still run.
        Destroy(gameObject);
        FenlelixGameManager.isStaticAnimal = true;
        // fenlelix_imageTarget listens for "playSound" and sets its animator speed back to 1,
        // undoing the pause from "StopAnimation".
        Messenger.Broadcast("playSound");
        GameManager._isAnyUIshow = false;
        FenlelixGameManager.isTakePhotos = false;
    }

}

/*
 * Runs the photo preview panel that GameMainUI.load attaches after instantiating the photo prefab.
 * Awake finds the buttons, sizes and rotates the photo for the device and screen orientation, and
 * shows GameManager.screenShot. The share buttons forward to ShareGame on the GameManager object,
 * and the return button closes the panel.
 */
using UnityEngine;

public class GamePhotoUI : MonoBehaviour
{
	private UITexture _photo;
	private UISprite _photoKuang;
	private ShareGame _share;
	private GameObject _wechat,_cricle,_retake_btn;
	
	#region
	void Awake(){
		_wechat = transform.FindChild("bottom/wechat").gameObject;
		_cricle = transform.FindChild("bottom/cricle").gameObject;
		_retake_btn=transform.FindChild("bottom/retake_btn").gameObject;
		UIEventListener.Get(_wechat).onClick = onClickShareToWechat;
		UIEventListener.Get (_cricle).onClick = onClickShareToFriendCircle;
        UIEventListener.Get(_retake_btn).onClick = onClickReturn;
		_photo = transform.FindChild ("kuang/Anchor/photo").GetComponent<UITexture>();
		_photoKuang = transform.FindChild ("kuang").GetComponent<UISprite>();
		// In landscape the photo is turned -90° on Z and its sizes are swapped; for example, on a
		// non-iPad screen it is 680x390 in landscape and 390x680 in portrait.
		if (DeviceUtil.isIpad()) {
			if(Screen.width > Screen.height){
				_photo.transform.localEulerAngles = new Vector3(0,0,-90f);
				_photo.width = 730;
				_photo.height = 550;
			}else{
				_photo.transform.localEulerAngles = new Vector3(0,0,0);
				_photo.width = 550;
				_photo.height = 730;
			}
			_photoKuang.spriteName = "photo_window_ipad";
		}else{
			if(Screen.width > Screen.height){
				_photo.transform.localEulerAngles = new Vector3(0,0,-90f);
				_photo.width = 680;
				_photo.height = 390;
			}else{
				_photo.transform.localEulerAngles = new Vector3(0,0,0);
				_photo.width = 390;
				_photo.height = 680;
			}
			_photoKuang.spriteName = "photo_window";
		}
		// Resizes the frame to its sprite's native size after the sprite name changes.
		_photoKuang.MakePixelPerfect();
		// The screenshot is read once, when the component is added, and is not refreshed later.
		_photo.mainTexture = GameManager.screenShot;
	}
	#endregion

	void Start(){
		_share = GameObject.Find("GameManager").GetComponent<ShareGame>();
		Screen.orientation =  ScreenOrientation.Portrait;
	}

	public void onClickShareToWechat(GameObject go){
		_share.SharePhotoToPlatform (Constants.SHARE_PLATFORM.WECHAT);
	}

	public void onClickShareToFriendCircle(GameObject go){
		_share.SharePhotoToPlatform (Constants.SHARE_PLATFORM.FRIEND_CIRCLE);
	}

	public void onClickReturn(GameObject go)
	{	
		// QITIANZHEN cleans up here directly; other types go through closePhotoPlane, which also
		// clears GameManager._isAnyUIshow.
		if (GameManager.assetType == AssetType.QITIANZHEN)
        {
	        LANNOTROGameManager.Instance.IsPhoto = false;
			DestroyObject(gameObject);
			GameManager.gameAtlas.Unload (false);
			Resources.UnloadUnusedAssets();
		}else{
			GameMainUI.closePhotoPlane(gameObject);
		}
	}
}

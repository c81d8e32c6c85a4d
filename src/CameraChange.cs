/*
 * Switches between the front and default cameras when its button is clicked, except for MAGICMAT
 * content, which only shows a text tip. ChangeClick may first show FrontCameraTip and run the
 * switch from that tip's close callback. changeState flips the local flag, copies it into
 * GameManager.IsFrontCamera, and restarts either the EasyAR camera device or the metaio camera,
 * depending on GameManager.assetType. Awake hides the object, and OnDestroy sets the shared flag
 * back to false.
 */
using UnityEngine;
using EasyAR;

/// <summary>
/// 相机切换脚本
/// </summary>
public class CameraChange : MonoBehaviour {

	/// <summary>
	/// Holds the camera in use. It starts false, so the first switch goes to the front camera.
	/// </summary>
	bool _isFrontCamera = false;

	UIManager _uiManager;

	CameraDeviceBehaviour _cameraDevice;

	void Awake () {

		_uiManager = GameObject.FindObjectOfType<UIManager> ();

		string deviceName = SystemInfo.deviceName;
        gameObject.SetActive(false);
	}

    public void ChangeClick()
    {
        if (GameManager.assetType == AssetType.MAGICMAT)
        {
            _uiManager.showTextTips("地垫不支持相机切换功能。", 2, 0f);
        }
        else
        {

            // The tip appears only when switching toward the front camera. Switching back goes
            // straight to changeState.
            if (GameManager.NeedFrontTipShow() && !_isFrontCamera)
            {
                //判断是否是水果英语，将游戏设置竖屏
                if (GameManager.assetType == AssetType.TIYANGUAN)
                {
                    Screen.orientation = ScreenOrientation.Portrait;
                }
                FrontCameraTip.Instance().Init(() =>
                {
                    changeState();
                });

            }
            else
            {
                changeState();
            }
        }
    }

    private void changeState()
    {
        // The flag flips before either camera path runs, so both paths read the new target.
        // Content types in neither list still flip the flag but restart no camera.
        _isFrontCamera = !_isFrontCamera;
        GameManager.IsFrontCamera = _isFrontCamera;
        if (GameManager.assetType == AssetType.TIYANGUAN||GameManager.assetType==AssetType.MAGICFRUITSENGLISH)
        {
            changeEzArCameraView();
        }
        if (GameManager.assetType == AssetType.MAGICDINOSAUR || GameManager.assetType == AssetType.MAGICZOO)
        {
            changeMetaioCameraView();
        }
    }
  
    /// <summary>
    /// ezar神器的灵魔相机切换方式
    /// </summary>
    void changeEzArCameraView()
    {
        // Looked up on first use and cached after that.
        if (_cameraDevice == null)
        {
            _cameraDevice = GameObject.FindObjectOfType<CameraDeviceBehaviour>();
        }
        // Capture stops and the device closes before the device type and flip change, and
        // OpenAndStart then applies them.
        _cameraDevice.StopCapture();
        _cameraDevice.Close();
        if (_isFrontCamera)
        {
            //判断是否是水果英语，将游戏设置竖屏
            if (GameManager.assetType == AssetType.TIYANGUAN)
            {
                Screen.orientation = ScreenOrientation.Portrait;
            }
            // Images from the front camera are mirrored horizontally.
            _cameraDevice.HorizontalFlip = true;
            _cameraDevice.CameraDeviceType = CameraDevice.Device.Front;

        }
        else
        {
            _cameraDevice.HorizontalFlip = false;
            _cameraDevice.CameraDeviceType = CameraDevice.Device.Default;
        }
        _cameraDevice.OpenAndStart();
    }

    void changeMetaioCameraView()
    {
        // Passes 2 to startCamera for the front state and 1 otherwise.
        if (_isFrontCamera)
        {
            GameManager.IsFrontCamera = true;
            metaio.MetaioSDKUnity.stopCamera();
            metaio.MetaioSDKUnity.startCamera(2);
        }
        else
        {
            GameManager.IsFrontCamera = false;
            metaio.MetaioSDKUnity.stopCamera();
            metaio.MetaioSDKUnity.startCamera(1);
        }
    }

    /// <summary>
    /// Stops other code from still seeing a front camera once this object is gone.
    /// </summary>
    void OnDestroy()
    {
        GameManager.IsFrontCamera = false;
    }
}

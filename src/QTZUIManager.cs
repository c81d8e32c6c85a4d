/*
 * An NGUI toolbar for the AR scene. Awake wires each button's onClick to a handler: camera
 * switching, name-voice replay, a background click animation, hiding the mask hint, and returning
 * to the bookshelf scene. Taking a photo captures the main camera, plays a sound from Resources,
 * and loads two bundles in sequence. The shared game atlas loads first, then the photo panel,
 * which is instantiated under "UI Root". Update spins TrLoad while _isLoading is true.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
public class QTZUIManager : MonoBehaviour {

    public GameObject GoName;
    public UILabel LbName;

    public UIButton BtChangeCamera;
    public UIButton BtVoice;
    public UIButton BtBack;
    public UIButton BtPhoto;
    public UIButton BtMask;
    public UIButton BtBg;

    public GameObject GoLoading;
    public Transform TrLoad;


    //退出小组件
    public GameObject GoBg;

    bool _isFrontCamera;
    bool _isLoading=false;
    Vector3 _prePos;
    float _rotateSpeed = 200;

    public void ShowName(string name)
    {
        LbName.text = name;
        GoName.SetActive(true);
    }

    //工具栏按钮绑定点击回调方法
    void Awake()
    {
        EventDelegate.Add(BtChangeCamera.onClick, () => { ChangeCamera(); });
        EventDelegate.Add(BtVoice.onClick, () => { ClickVoice(); });
        EventDelegate.Add(BtBack.onClick, () => { Back(); });
        EventDelegate.Add(BtPhoto.onClick, () => { TakePhoto(); });
        EventDelegate.Add(BtMask.onClick, () => { MaskTip(); });
        EventDelegate.Add(BtBg.onClick, () => { ClickBackground(); });
    }

    //重播
    public void ClickVoice()
    {
        MyDebug.Log("重播音乐");
        LANNOTROGameManager.Instance.PlayNameVoice();
    }

    /// <summary>
    /// 切换摄像头
    /// </summary>
    public void ChangeCamera()
    {
        // _isFrontCamera starts false, so the first click passes true.
        _isFrontCamera = !_isFrontCamera;
        MyDebug.Log("前置摄像头======="+_isFrontCamera);
        LANNOTROGameManager.Instance.ChangeCameraView(_isFrontCamera);
    }

    void Update()
    {
        if (_isLoading&&TrLoad!=null)
        {
            _prePos = TrLoad.localRotation.eulerAngles;
            // Turns the Z angle by -200 degrees per second, scaled by deltaTime. At 0.02 s per
            // frame that is 4 degrees.
            TrLoad.localRotation = Quaternion.Euler(new Vector3(_prePos.x, _prePos.y, _prePos.z - _rotateSpeed * Time.deltaTime));
        }
    }
    /// <summary>
    /// 切换摄像头点击提示框
    /// </summary>
    public void MaskTip()
    {
        BtMask.gameObject.SetActive(false);
    }
    /// <summary>
    /// 背景响应点击事件动画播放
    /// </summary>
    public void ClickBackground()
    {
        LANNOTROGameManager.Instance.ClickAnimPlay();
    }
    /// <summary>
    /// 拍照
    /// </summary>
    public void TakePhoto()
    {
        PhotoUtils.CaptureCamera(Camera.main.camera, Camera.main.camera, new Rect(0, 0, Screen.width, Screen.height));
        StartCoroutine(load());
        // The sound starts at once, while the load coroutine is still running.
        LANNOTROMusicManager.Instance.PlayResourceSounds("UISounds/xj");
    }

    IEnumerator load()
    {
        //调用加载该共用的gameAtlas图集资源到内存中
        yield return StartCoroutine(ComUtil.LoadResoures(Util.DataPath + "uiprefabs/game/gameAtlas.assetbundle", (WWW loadFile) =>
        {
            // The atlas is stored before the panel loads, because the coroutine waits for this
            // first load to finish.
            GameManager.gameAtlas = loadFile.assetBundle;
        }));
        yield return new WaitForEndOfFrame();
        //调用加载图片显示预制
        yield return StartCoroutine(ComUtil.LoadResoures(Util.DataPath + "uiprefabs/game/photoPanel.assetbundle", (WWW loadFile) =>
        {
            AssetBundle temp = loadFile.assetBundle;
            GameObject loadObj = temp.Load("photoPanel", typeof(GameObject)) as GameObject;
            GameObject obj = Instantiate(loadObj) as GameObject;
            obj.AddComponent<GamePhotoUI>();
            Util.SetTransform(obj, GameObject.Find("UI Root"));
            // Unload(false) frees the bundle but keeps the instantiated panel.
            temp.Unload(false);
            LANNOTROGameManager.Instance.IsPhoto = true;
            // Stops both music sources and cancels their pending callbacks.
            LANNOTROMusicManager.Instance.Stop();
            PhotoUtils.SavePhoto();
        }));
    }
    /// <summary>
    /// 返回
    /// </summary>
    public void Back()
    {

        Application.LoadLevel(SceneName.BookShelft);

    }
}

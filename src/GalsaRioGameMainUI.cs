/*
 * Runs the NGUI overlay of the AR video scene. Start keeps the screen awake, subscribes to the
 * target-found message, and hooks the close, save, pause and border objects to one click handler
 * that branches on the clicked object's name. The border shows while a page with a clip is found,
 * and tapping it pauses the clip and shows the pause button. That button later resumes the clip
 * or, after the clip stopped at its end time, replays it from the start time. OnDestroy resets the
 * shared state in GalsaRioGameManager.
 */
using UnityEngine;
using System.Collections;
using System;

/// <summary>
/// Message name that GalsaRioImageTarget broadcasts; true means a page with a clip was found, false
/// means a cover or endpaper.
/// </summary>
public class GalsaRioConst
{
    public const string TARGETFOUND = "targetFound";
}

public class GalsaRioGameMainUI : MonoBehaviour
{

    GameObject _closeBtn;
    GalsaRioVideoController _controller;
    GameObject _saveBtn;
    public GameObject _pauseBtn;
    GameObject _broder;
    EasyAR.ImageTrackerBehaviour _imageTrackerBehaviour;

    UITexture _target;
    UILabel _videoSlider;
    private bool _isFound = false;

    void Start()
    {
        //屏幕不休眠
        Screen.sleepTimeout = SleepTimeout.NeverSleep;

		// Cleared so the pause button resumes rather than replays until the controller reaches the
		// end time.
		GalsaRioGameManager.isreplay = false;

        UnityEngine.Debug.Log(UnityEngine.Application.dataPath);

        addListen();

        _imageTrackerBehaviour = FindObjectOfType<EasyAR.ImageTrackerBehaviour>();
        _closeBtn = transform.FindChild("closeBtn").gameObject;
        _saveBtn = transform.FindChild("saveBtn").gameObject;
        _pauseBtn = transform.FindChild("pauseBtn").gameObject;
        _broder = transform.FindChild("broder").gameObject;
        _target = transform.FindChild("target").GetComponent<UITexture>();
        // The label under the border shows the position text that the video controller sends every
        // frame.
        _videoSlider =( _broder.transform.FindChild("Label")).GetComponent<UILabel>();
        _pauseBtn.SetActive(false);
        _broder.SetActive(false);


        GameObject test = new GameObject();
        if (_closeBtn != null)
        {
            UIEventListener.Get(_closeBtn).onClick = NguiClick;
            UIEventListener.Get(_saveBtn).onClick = NguiClick;
            UIEventListener.Get(_pauseBtn).onClick = NguiClick;
            UIEventListener.Get(_broder).onClick = NguiClick;


        }
    }

    void OnDestroy()
    {
        // Static state outlives the scene. If lastTarget were not cleared, the same page's first
        // detection would return early, and the reloaded time list's Add calls would meet keys
        // that already exist.
        GalsaRioGameManager.VideoTimeDictionary.Clear();
        GalsaRioGameManager.lastTarget = string.Empty;
        removeListen();
    }

    void addListen()
    {
        Messenger.AddListener<bool>(GalsaRioConst.TARGETFOUND, targetFound);
    }

    void removeListen()
    {
        Messenger.RemoveListener<bool>(GalsaRioConst.TARGETFOUND, targetFound);
    }
    void Update()
    {

    }

    void FixedUpdate()
    {
        // Gives the shown clip object the render queue of the target texture's NGUI draw call, so
        // it sorts in step with the UI.
        if (GalsaRioGameManager._currShowModel != null && _target != null && _target.drawCall != null)
        {
            Renderer renderer = GalsaRioGameManager._currShowModel.GetComponent<Renderer>();

            if (renderer != null && renderer) 
            {
                renderer.material.renderQueue = _target.drawCall.renderQueue;

            } 

        }
    
    }


    void targetFound(bool isFound)
    {
        // false, sent for a cover or endpaper, hides the border; the pause button is hidden either
        // way.
        _broder.SetActive(isFound);
        _pauseBtn.SetActive(false);
        _isFound = true;
    }

    public void updateVideoSlider(string value)
    {
        if (_videoSlider != null)
            _videoSlider.text = value.ToString();
    }

    void NguiClick(GameObject go)
    {
        // Looked up on each click because each found page instantiates a new clip object with its
        // own controller.
        _controller = FindObjectOfType<GalsaRioVideoController>();
        if (go != null)
        {
            switch (go.name)
            {
                case "closeBtn":
                    Resources.UnloadUnusedAssets();
                    Application.LoadLevel(SceneName.BookShelft);
                    break;
                case "saveBtn":
					if (GalsaRioGameManager._currShowModel != null) 
					{
						// isLost starts true and becomes false when the first target is found, and
						// nothing shown sets it back.
						if(GalsaRioGameManager.isLost)
						{
							my_xml.createXml(	GalsaRioGameManager._currShowModel.transform , 1 );
						}else
						{
							my_xml.createXml(	GalsaRioGameManager._currShowModel.transform , 0 );
						}
					}
					break;
                case "pauseBtn":
                    if (_controller != null)
                    {
                        _pauseBtn.SetActive(false);
                        Debug.Log("+++++++++++" + GalsaRioGameManager.isreplay);
                        // isreplay is set when the controller pauses at the end time, so the
                        // button seeks back to the start time; otherwise it resumes where the clip
                        // was paused.
                        if (GalsaRioGameManager.isreplay)
                        {
                            //重放
                            _controller.PlaySeek(GalsaRioGameManager.videoStartTime);
                            GalsaRioGameManager.isreplay = false;
                        }
                        else
                        {
                            _controller.PlayContinues();
                        }
                    }


                    break;
                case "broder":
                    UnityEngine.Debug.Log("1245454212");
                    if (_controller != null)
                    {
                        _pauseBtn.SetActive(true);
                        _controller.PuaseVideo();
                    }
                    break;
            }
        }
    }


    public void SetBorderTexture(string path)
    {
        StartCoroutine(DownLoad(fileUrl + path, (WWW download) =>
        {

            _broder.GetComponent<UITexture>().mainTexture = download.texture;

        }));
    }

    #region Download

    string fileUrl = "file:///";
    public delegate void HandleFinishDownload(WWW www);
    IEnumerator DownLoad(string url, HandleFinishDownload finishFun)
    {
        Log.Debug("url------------>" + url);
        WWW www = new WWW(url);
        // Polls once per frame until the request finishes. The callback runs only on success, and
        // www is disposed right after it returns, so the callback must take what it needs during
        // the call.
        while (!www.isDone)
        {
            Log.Debug("progress---------->" + www.progress + "--------------");

            yield return null;
        }



        yield return www;

        if (www.error == null)
        {
            if (null != finishFun)
            {
                finishFun(www);
            }
        }
        else
        {
            Log.Debug("www.error-----" + www.error);
            if (www.error.Equals("couldn't connect to host") || www.error.Equals("Recv failure: Connection was aborted"))
            {
            }
        }
        www.Dispose();
    }
    #endregion

}

/*
 * Drives the NGUI screen for video pages. The close, pause, frame and back buttons are wired to
 * one click handler, and the screen switches between the watch and listen panels and shows
 * playback progress. It subscribes to the "targetFound" message through Messenger to show the
 * frame, and unsubscribes in OnDestroy. Each frame it copies the render queue of the NGUI target
 * texture to the material of the model held in RainyDropGameManager. The video controller is
 * looked up again on each click, because its object is hidden while no page is playing.
 */
using UnityEngine;
using EasyAR;

public class RainDropGameMainUI : MonoBehaviour {
    private GameObject _closeBtn;
	private RainDropVideoController _controller;
    public GameObject _pauseBtn;
    private GameObject _backBtn;
    private GameObject _broder;
    private ImageTrackerBehaviour _imageTrackerBehaviour;
    private UITexture _target;
    private UILabel _videoSlider;
    private bool _isFound = false;
    public GameObject Tip;

    private Renderer _renderer;
    private GameObject _curGo;
    public GameObject Watch;
    public GameObject Listen;
    public GameObject RealityPanel;
    public Transform VideoGo;
	// Use this for initialization
	void Start () {
        // Keeps the screen from sleeping while pages are being tracked.
        Screen.sleepTimeout = SleepTimeout.NeverSleep;
        addListen();
        RainyDropGameManager.Inst.transformSavePath = Application.persistentDataPath;
        _imageTrackerBehaviour = FindObjectOfType<ImageTrackerBehaviour>();
        _closeBtn = transform.FindChild("watch/closeBtn").gameObject;
        _pauseBtn = transform.FindChild("watch/pauseBtn").gameObject;
        _broder = transform.FindChild("watch/broder").gameObject;
        _backBtn = transform.FindChild("watch/backBtn").gameObject;
        _target = transform.FindChild("watch/target").GetComponent<UITexture>();
        _videoSlider = _broder.transform.FindChild("VideoSlider").GetComponent<UILabel>();
        // The pause button and frame stay hidden until a page is found.
        _pauseBtn.SetActive(false);
        _broder.SetActive(false);
		GameObject trackerParentGo = new GameObject();

		// All four buttons share NguiClick, which tells them apart by their GameObject names.
		if (_closeBtn != null)
		{
           
			UIEventListener.Get(_closeBtn).onClick = NguiClick;
            UIEventListener.Get(_pauseBtn).onClick = NguiClick;
            UIEventListener.Get(_broder).onClick = NguiClick;
            UIEventListener.Get(_backBtn).onClick = NguiClick;
		}

        // The crossing is intended: the button named "listen" in the Listen panel switches to
        // watching, and the one in the Watch panel switches to listening.
        EventDelegate.Add(Listen.transform.Find("listen").GetComponent<UIButton>().onClick, ChangeWatchState);
        EventDelegate.Add(Watch.transform.Find("listen").GetComponent<UIButton>().onClick, ChangeListenState);
	}

    void OnDestroy()
    {
        removeListen();
    }

    void addListen()
    {
        Messenger.AddListener<bool>("targetFound", targetFound);
    }
    /// <summary>
    /// 移除监听
    /// </summary>
    void removeListen()
    {
        Messenger.RemoveListener<bool>("targetFound", targetFound);
    }

    void Update()
    {
        if (RainyDropGameManager.Inst._currShowModel != null && _target != null && _target.drawCall != null)
        {
            // The Renderer is fetched again only when the shown model changes. _curGo is set only
            // once a material was found, so a model without one is retried every frame.
            if (_curGo == null || _curGo != RainyDropGameManager.Inst._currShowModel)
            {
                _renderer = RainyDropGameManager.Inst._currShowModel.GetComponent<Renderer>();
            }

           
            if (_renderer != null && _renderer.material!=null)
            {
              
                // Giving the model the render queue of the NGUI texture's draw call makes the
                // model draw in the same order as that texture.
                _renderer.material.renderQueue = _target.drawCall.renderQueue;
                _curGo = RainyDropGameManager.Inst._currShowModel;
            }
        }
    }



    void targetFound(bool isFound)
    {
        _broder.SetActive(isFound);
        // The pause button is hidden on every message, so a newly found page starts without it.
        _pauseBtn.SetActive(false);
        _isFound = true;
       
    }

    public void updateVideoSlider(string value)
    {
        if (_videoSlider != null)
            _videoSlider.text = value.ToString();
    }

    public void ChangeListenState()
    {
        Watch.SetActive(false);
        RealityPanel.SetActive(false);
        Listen.SetActive(true);
        // The video object is moved to y = 1000 here, and ChangeWatchState puts it back at y =
        // 139.
        VideoGo.localPosition = new Vector3(0, 1000, 0);

    }

    public void ChangeWatchState()
    {
        Watch.SetActive(true);
        Listen.SetActive(false);
        RealityPanel.SetActive(true);
        VideoGo.localPosition = new Vector3(0, 139, 0);

    }




    private void NguiClick(GameObject go)
    {

        _controller = FindObjectOfType<RainDropVideoController>();
        if (go != null)
        {
            switch (go.name)
            {
                // If a video is active, closing ends it and resets the page. If no video object is
                // active, the application quits.
                case "closeBtn":
                    if (_controller != null)
                    {

                        _controller.CloseVideo();
                        RainyDropGameManager.Inst.lastTarget = string.Empty;
                        _broder.SetActive(false);
                        _pauseBtn.SetActive(false);
                        if (_imageTrackerBehaviour != null)
                        {
                            _imageTrackerBehaviour.StopTrack();
                            // Tracking is stopped and restarted, and the last page forgotten above, so
                            // that the page can be recognised again.
                            _imageTrackerBehaviour.StartTrack();
                        }


                       
                    }
                    else
                    {
                        Application.Quit();
                    }
               
                    break;
                case "pauseBtn":
                    if (_controller != null)
                    {
                        _pauseBtn.SetActive(false);

                        Debug.Log(RainyDropGameManager.Inst.isreplay + "*************************");
                        // The controller sets isreplay when playback reaches videoEndTime. In that
                        // case, resuming restarts from videoStartTime instead of continuing.
                        if (RainyDropGameManager.Inst.isreplay)
                        {
                           
                            _controller.PlaySeek(RainyDropGameManager.Inst.videoStartTime );
                            RainyDropGameManager.Inst.isreplay = false;
                        }
                        else
                        {
                            _controller.PlayContinues();
                        }
                       
                    }
                    
                    break;
                // Tapping the frame pauses the video and shows the pause button, which is then
                // used to resume.
                case "broder":
                    if (_controller != null)
                    {
                        _pauseBtn.SetActive(true);
                        _controller.PuaseVideo();
                       
                    }
                    break;
                case "backBtn":
                    // Loads the scene named by SceneName.BookShelft.
                    Application.LoadLevel(SceneName.BookShelft);
                    break;
            }
        }
    }
}

/*
 * Plays a video on an image target only once the video has finished loading and the target is
 * being tracked. The video object arrives in an asset bundle through
 * GuoBaoARGameUIManager.LoadVideoSuccess and sits under a parent that stays inactive until the
 * target is first found. Whichever of OnVideoReady and OnTargetFound happens second starts
 * playback.
 */
using UnityEngine;
using EasyAR;

public class GuoBaoVideoTargetBehavior :ImageTargetBehaviour {
	private bool loaded = false;
    private bool found = false;
    System.EventHandler videoReayEvent;

    private VideoPlayerBaseBehaviour videoPlayer;
	Transform _videoParent;

	string video = "bookOne_Video.mp4";

	AugmenterBehaviour _augmenter;

	GuoBaoARGameLogic _gamelogic;

	GameObject _pauseBtn;

    protected override void Start()
    {
		_pauseBtn = transform.FindChild("").gameObject;
        TargetFound += OnTargetFound;
        TargetLost += OnTargetLost;
        TargetLoad += OnTargetLoad;
        TargetUnload += OnTargetUnload;

        videoReayEvent = new System.EventHandler(OnVideoReady);
        base.Start();

		_videoParent=new GameObject("VideoParent").transform;
		_videoParent.gameObject.SetActive(false);
		_augmenter=GameObject.FindObjectOfType<AugmenterBehaviour>();

    }
	void OnEnable()
	{
		GuoBaoARGameUIManager.LoadVideoSuccess+=LoadVideo;
	}
	void OnDisable()
	{
		GuoBaoARGameUIManager.LoadVideoSuccess-=LoadVideo;
	}
	/// <summary>
	/// Configures the new instance to loop and autoplay the video from the app's assets, and
	/// listens for its ready event so that loaded gets set.
	/// </summary>
	public void LoadVideo(AssetBundle ab)
	{
		
		GameObject go=Instantiate(ab.mainAsset) as GameObject;
		go.transform.parent=_videoParent;
		go.transform.localPosition=new Vector3(0f,0f,0f);
		go.transform.localRotation=new Quaternion(0,0,0,0);
		go.transform.localScale=new Vector3(2,1f,1);
		videoPlayer=go.GetComponent<VideoPlayerBaseBehaviour>();
		if (videoPlayer) {
			videoPlayer.Storage =StorageType.Assets;
			videoPlayer.Path =video;
			videoPlayer.EnableAutoPlay = true;
			videoPlayer.EnableLoop = true;
			videoPlayer.Type = VideoPlayer.VideoType.Normal;
			videoPlayer.VideoReadyEvent+=videoReayEvent;
			videoPlayer.Open ();
		}
	}
	public void UnLoadVideo()
	{
		if(!videoPlayer)
		{
			return;
		}
		
		// Clearing loaded means a later target found does not call Play on the closed player.
		videoPlayer.VideoReadyEvent-=videoReayEvent;
		videoPlayer.Close();
		loaded = false;
	}

    private void OnVideoReady(object sender, System.EventArgs e) {
		Debug.Log("Load video success");

        VideoPlayerBaseBehaviour vb = sender as VideoPlayerBaseBehaviour;
        loaded = true;
        if (vb && found)
            vb.Play();
    }

   private void OnTargetFound(ImageTargetBaseBehaviour target)
    {
        found = true;

		if(_gamelogic==null)
		{
			_gamelogic=GameObject.FindObjectOfType<GuoBaoARGameLogic>();
		}
		
		// Without game logic in the scene the method stops here, so the video parent stays
		// inactive.
		if(_gamelogic==null)
		{
			return;
		}
		// When the game logic holds a static object, the whole game logic object is destroyed
		// before the video shows.
		if(_gamelogic._staticObject!=null)
		{
			Destroy(_gamelogic.gameObject);
		}
		
		_videoParent.gameObject.SetActive(true);

		if (videoPlayer && loaded)
            videoPlayer.Play();
    }
	
   private void OnTargetLost(ImageTargetBaseBehaviour target)
    {
        found = false;
		// On loss the augmenter is moved to a fixed local pose, and found is cleared so that a
		// ready event will not start playback.
		_augmenter.transform.localPosition=new Vector3(0,20,-2);
		_augmenter.transform.localEulerAngles=new Vector3(90,0,0);
    }
    
    private void OnTargetLoad(ImageTargetBaseBehaviour target, ImageTrackerBaseBehaviour tracker, bool status)
    { 

        Debug.Log("Load target (" + status + "): " + target.Name + " -> " + target.Name);
    }
    private void OnTargetUnload(ImageTargetBaseBehaviour target, ImageTrackerBaseBehaviour tracker, bool status)
    {
        Debug.Log("Unload target (" + status + "): " + target.Name + " -> " + target.Name);
    }

}

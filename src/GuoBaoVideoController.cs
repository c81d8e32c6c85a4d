/*
 * Opens a video whose file path comes from the parent object's name, and lets messages or direct
 * calls pause, resume or close it.
 */
using UnityEngine;
using System.IO;
using EasyAR;
public class GuoBaoVideoController : MonoBehaviour {

	private VideoPlayerBaseBehaviour videoPlayer;
	private System.EventHandler videoOpenScuess;
	// Use this for initialization
	void Start () {         

		videoOpenScuess=new System.EventHandler(OnVideoReady);
		videoPlayer = FindObjectOfType<VideoPlayerBaseBehaviour>();
		videoPlayer.Storage = StorageType.Absolute;
		// For example, a parent named bookOne_Video gives persistentDataPath +
		// /HiCC/Res/ThreeCountry/bookOne_Video.mp4.
		videoPlayer.Path =Application.persistentDataPath + "/HiCC/Res/ThreeCountry/"+transform.parent.name+".mp4";

		Debug.Log(videoPlayer.Path);
		videoPlayer.Open ();
		
		addListener();
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	private void OnVideoReady(object sender, System.EventArgs e) {

	}
	
	void OnDisable()
	{
		removeListener();
	}
	void addListener()
	{
		Messenger.AddListener("playVideo",PlayContinues);
		Messenger.AddListener("closeVideo",CloseVideo);
		Messenger.AddListener("pauseVideo",PuaseVideo);
	}
	void removeListener()
	{
		Messenger.RemoveListener("playVideo",PlayContinues);
		Messenger.RemoveListener("closeVideo",CloseVideo);
		Messenger.RemoveListener("pauseVideo",PuaseVideo);
	}
	/// <summary>
	/// Destroying this object disables it first, which runs OnDisable and removes the message
	/// listeners.
	/// </summary>
	public void CloseVideo()
	{
		Destroy(gameObject);
	}
	public void PuaseVideo()
	{
		if(videoPlayer!=null)
		{
			videoPlayer.Pause();
		}
	}
	public void PlayContinues()
	{
		if(videoPlayer!=null)
		{
			videoPlayer.Play();
		}
	}
}

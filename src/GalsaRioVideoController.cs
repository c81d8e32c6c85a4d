/*
 * Controls one clip object created by GalsaRioImageTarget. Once the player is ready, it plays from
 * the page's start time. Each frame it sends the position text to the main UI and pauses at the
 * end time, setting isreplay so the pause button seeks back to the start. The main UI calls
 * PuaseVideo, PlayContinues and PlaySeek from its buttons.
 */
using UnityEngine;
using System;

public class GalsaRioVideoController : MonoBehaviour
{
    EasyAR.VideoPlayerBaseBehaviour videoPlayer;
    GalsaRioGameMainUI _mainUI;
    void Awake()
    {
        // Its own clip's player: the previous page's clip is destroyed only at the end of the frame.
        videoPlayer = GetComponent<EasyAR.VideoPlayerBaseBehaviour>();
        _mainUI = FindObjectOfType<GalsaRioGameMainUI>();
        videoPlayer.VideoReachEndEvent += PalyEndPause;
        videoPlayer.VideoReadyEvent += playReady;

        Debug.Log("==================start=================");

    }

    void Update()
    {
        if (_mainUI != null && videoPlayer != null)
        {
            // Float division, so a position of zero gives infinity rather than throwing.
            float num = (float)videoPlayer.Duration() / (float)videoPlayer.CurPosition();

            string value = videoPlayer.CurPosition().ToString() + "/" + videoPlayer.Duration().ToString() ;
            _mainUI.updateVideoSlider(value);

            // Runs on every frame past the end time, so the pause and the flag are reapplied until
            // the clip is replayed.
            if (videoPlayer.CurPosition( ) >= GalsaRioGameManager.videoEndTime)
            {
				_mainUI._pauseBtn.SetActive(true);
				PuaseVideo();
				
                GalsaRioGameManager.isreplay = true;
            }
        }
    }


    public void CloseVideo()
    {
        videoPlayer.Close();
        Destroy(this.gameObject);
    }


    public void PuaseVideo()
    {
        if (videoPlayer != null)
        {

            videoPlayer.Pause();
        }
    }

    public void PlayContinues()
    {
        if (videoPlayer != null)
        {
          	Debug.Log("play not null");
            videoPlayer.Play();
        }else
		{
			Debug.Log("play null");
		}
    }
    public void PalyEndPause(object sender, EventArgs e)
    {
        // Skipped for targets whose name contains "audio". Otherwise it pauses and shows the pause
        // button without setting isreplay, so the button then resumes rather than seeks.
        if(!GalsaRioGameManager.lastTarget.Contains("audio"))
        {
	        UnityEngine.Debug.Log("===============bo fang wan bi");
	     	if (_mainUI != null)
	        {
	
	            _mainUI._pauseBtn.SetActive(true);
	
	        }
	        PuaseVideo();
        }
    }

    public void PlaySeek(int t)
    {
        
        if (videoPlayer != null)
        {
            videoPlayer.Play();
            videoPlayer.Seek(t);
            PlayContinues();
            Debug.Log("==========not null first===============" + t);
        }
        else
        {
            // With no player of its own, it uses the first player found in the scene.
            videoPlayer = FindObjectOfType<EasyAR.VideoPlayerBaseBehaviour>();
            videoPlayer.Seek(t);
            PlayContinues();
            Debug.Log("==========not null===============" + t);
        }
    }

    public void playReady(object sender, EventArgs e)
    {
        UnityEngine.Debug.Log("==========ready play===================");

        videoPlayer.Play();
		// Durations over 100000 use the stored times as they are. Otherwise both are divided by
		// 1000 in the shared state before seeking, so 5000 and 12000 become 5 and 12.
		if (videoPlayer.Duration()  > 100000 )
		{
			videoPlayer.Seek(GalsaRioGameManager.videoStartTime);
		}else
		{
			GalsaRioGameManager.videoStartTime = GalsaRioGameManager.videoStartTime/1000;
			GalsaRioGameManager.videoEndTime = GalsaRioGameManager.videoEndTime /1000;
			videoPlayer.Seek(GalsaRioGameManager.videoStartTime);
		}

        PlayContinues();
    }

}

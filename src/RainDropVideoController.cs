/*
 * Wraps the EasyAR video player on the same object. When the video is ready it plays from
 * videoStartTime. Each frame it shows progress in the main UI, and it pauses once the position
 * reaches videoEndTime, setting isreplay so the UI's resume seeks back to the start. The main UI,
 * gesture and audio scripts call its pause, resume, seek and close methods.
 */
using UnityEngine;
using EasyAR;

public class RainDropVideoController : MonoBehaviour
{

    VideoPlayerBehaviour videoPlayer;
    RainDropGameMainUI _mainUI;

    private bool _inited = false;


    void Start()
    {
        if (_inited) {
            return;
        }
        videoPlayer = GetComponent<VideoPlayerBehaviour>();
        _mainUI = FindObjectOfType<RainDropGameMainUI>();
        videoPlayer.VideoReachEndEvent+=PalyEndPause;
        videoPlayer.VideoReadyEvent += playReady;
        _inited = true;
        Debug.Log("==================start=================");
       
    }

    void Update()
    {
        if (_mainUI != null && videoPlayer != null)
            _mainUI.updateVideoSlider(videoPlayer.CurPosition() + "/" + videoPlayer.Duration());
        // This check runs every frame, so while the video sits at or past videoEndTime the pause
        // repeats and isreplay stays true. For example, with videoEndTime 30 the video stops on
        // the first frame whose position is 30 or more.
        if (_mainUI !=null && videoPlayer != null && videoPlayer.CurPosition() >= RainyDropGameManager.Inst.videoEndTime)
        {
            _mainUI._pauseBtn.SetActive(true);
            this.PuaseVideo();
            
            RainyDropGameManager.Inst.isreplay = true;
            
           
        }
    }
    public void CloseVideo()
    {
        // Closing hides the scene's video object, which the next page shows again; while it is
        // hidden FindObjectOfType does not find this controller.
        videoPlayer.Close();
        gameObject.SetActive(false);
    }
    /// <summary>
    /// 点击帧暂停视频
    /// </summary>
    public void PuaseVideo()
    {
        if(videoPlayer!=null)
            videoPlayer.Pause();
    }

    public void PlayContinues()
    {
        if (videoPlayer != null)
        {
            Debug.Log("play not null");
            videoPlayer.Play();
        }
        else
        { 
            Debug.Log("play null");
        }
        
    }

    public void PalyEndPause(object sender, System.EventArgs e)
    {
        // Audio pages are skipped here because RainDropAduioControl times their pause by the
        // clip's length.
        if (!RainyDropGameManager.Inst.lastTarget.Contains("audio"))
        {
            Debug.Log("===============bo fang wan bi");
            if (_mainUI != null)
            {
                _mainUI._pauseBtn.SetActive(true);
            }
            this.PuaseVideo();
        }
       
    }

    public void  PlaySeek(int t)
    {
        if (videoPlayer != null)
        {
            videoPlayer.Seek(t);
            PlayContinues();
            Debug.Log("==========not null first==============="+t);
        }
        else
        {
            // If Start has not run yet, the player is fetched here before seeking.
            videoPlayer=GetComponent<VideoPlayerBehaviour>();
            videoPlayer.Seek(t);
            PlayContinues();
            Debug.Log("==========not null==============="+t);
        }
    }

    public void playReady(object sender, System.EventArgs e)
    {
        Debug.Log("==========ready play===================");
        videoPlayer.Play();
        // Playback starts first and is then moved to videoStartTime.
        videoPlayer.Seek(RainyDropGameManager.Inst.videoStartTime);
        PlayContinues();
    }
}

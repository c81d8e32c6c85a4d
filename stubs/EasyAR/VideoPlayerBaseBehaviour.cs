// Stand-in for the EasyAR SDK (EasyAR 1.x): VideoPlayerBaseBehaviour and VideoPlayer.VideoType; a player device whose position runs with the frame loop.
using System;
using UnityEngine;

namespace EasyAR
{
    public class VideoPlayer
    {
        public enum VideoType { Normal }
    }

    public class VideoPlayerBaseBehaviour : MonoBehaviour
    {
        /// <summary>Stand-in only (not part of the SDK): the length in seconds that an opened video gets.</summary>
        public static float StandInDuration = 60f;

        bool opening, ready, playing;
        int openFrame;
        float duration, position;

        public string Path { get; set; } = "";
        public StorageType Storage { get; set; } = StorageType.App;
        public VideoPlayer.VideoType Type { get; set; } = VideoPlayer.VideoType.Normal;
        public bool EnableAutoPlay { get; set; }
        public bool EnableLoop { get; set; }

        public event EventHandler VideoReadyEvent;
        public event EventHandler VideoReachEndEvent;

        /// <summary>Opens the video at Path; it is ready (VideoReadyEvent) on a later frame of this object's Update.</summary>
        public bool Open()
        {
            Close();
            if (string.IsNullOrEmpty(Path)) return false;
            opening = true;
            openFrame = Time.frameCount;
            return true;
        }

        public bool Play() { if (!ready) return false; playing = true; return true; }
        public bool Pause() { playing = false; return true; }
        /// <summary>To the position in milliseconds.</summary>
        public bool Seek(float position) { if (!ready) return false; this.position = Mathf.Clamp(position / 1000f, 0f, duration); return true; }
        public void Close() { opening = ready = playing = false; position = duration = 0f; }
        /// <summary>Milliseconds, as the phone's player gives them; 0 until ready.</summary>
        public int Duration() { return (int)(duration * 1000); }
        public int CurPosition() { return (int)(position * 1000); }

        protected virtual void Update()
        {
            if (opening && Time.frameCount > openFrame)
            {
                opening = false;
                ready = true;
                duration = StandInDuration;
                if (EnableAutoPlay) playing = true;
                VideoReadyEvent?.Invoke(this, EventArgs.Empty);
                return;
            }
            if (!playing) return;
            position += Time.deltaTime;
            if (position < duration) return;
            position = duration;
            if (EnableLoop) position = 0f; else playing = false;
            VideoReachEndEvent?.Invoke(this, EventArgs.Empty);
        }
    }
}

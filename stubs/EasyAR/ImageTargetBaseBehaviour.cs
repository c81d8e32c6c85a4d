// Stand-in for the EasyAR SDK (EasyAR 1.x): ImageTargetBaseBehaviour, an image target that is bound to a tracker and reports its events.
using System;
using UnityEngine;

namespace EasyAR
{
    public class ImageTargetBaseBehaviour : MonoBehaviour
    {
        ImageTrackerBaseBehaviour tracker;
        internal bool loaded, found;
        internal int readyFrame;

        public event Action<ImageTargetBaseBehaviour> TargetFound;
        public event Action<ImageTargetBaseBehaviour> TargetLost;
        public event Action<ImageTargetBaseBehaviour, ImageTrackerBaseBehaviour, bool> TargetLoad;
        public event Action<ImageTargetBaseBehaviour, ImageTrackerBaseBehaviour, bool> TargetUnload;

        public string Name { get; set; } = "";
        public Vector2 Size { get; set; }
        public ImageTarget Target { get; private set; }

        /// <summary>
        /// Empty here: nothing moves this object to the page's pose, which the SDK does.
        /// </summary>
        protected virtual void Awake() { }
        protected virtual void Start() { }
        protected virtual void Update() { }

        /// <summary>Registers this target with the tracker (null unbinds); the tracker loads it a frame later.</summary>
        public bool Bind(ImageTrackerBaseBehaviour imageTracker)
        {
            if (tracker != null && !ReferenceEquals(tracker, imageTracker))
            {
                ImageTrackerBaseBehaviour old = tracker;
                old.targets.Remove(this);
                tracker = null;
                if (loaded) { loaded = false; found = false; TargetUnload?.Invoke(this, old, true); }
            }
            tracker = imageTracker;
            if (imageTracker != null && !imageTracker.targets.Contains(this)) imageTracker.targets.Add(this);
            readyFrame = Time.frameCount;
            return true;
        }

        public bool SetupWithTarget(ImageTarget target)
        {
            Target = target;
            if (target == null) return false;
            Name = target.Name;
            Size = target.Size;
            loaded = false;
            found = false;
            readyFrame = Time.frameCount;
            return target.IsValid;
        }

        internal void RaiseLoad(ImageTrackerBaseBehaviour by) { loaded = true; TargetLoad?.Invoke(this, by, true); }
        internal void RaiseFound() { found = true; TargetFound?.Invoke(this); }
        internal void RaiseLost() { found = false; TargetLost?.Invoke(this); }
        internal bool Matches(string targetName) { return Name == targetName || (Target != null && Target.Name == targetName); }
    }
}

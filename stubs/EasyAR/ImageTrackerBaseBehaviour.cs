// Stand-in for the EasyAR SDK (EasyAR 1.x): ImageTrackerBaseBehaviour, the tracker (a device): it loads the bound targets and, through stand-in-only calls, reports them found or lost.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace EasyAR
{
    public class ImageTrackerBaseBehaviour : MonoBehaviour
    {
        internal readonly List<ImageTargetBaseBehaviour> targets = new List<ImageTargetBaseBehaviour>();
        bool tracking = true;
        internal bool paused;

        public bool Initialized { get { return true; } }

        public bool StartTrack() { tracking = true; return true; }

        /// <summary>Stops tracking; targets that were in view are forgotten silently, so a later find is reported again.</summary>
        public bool StopTrack()
        {
            tracking = false;
            foreach (ImageTargetBaseBehaviour t in targets) t.found = false;
            return true;
        }

        /// <summary>Loads each bound and set-up target on a frame after it was set up (after its Start), raising TargetLoad.</summary>
        protected virtual void Update()
        {
            targets.RemoveAll(t => t == null);
            foreach (ImageTargetBaseBehaviour t in targets.ToList())
                if (!t.loaded && t.Target != null && t.Target.IsValid && Time.frameCount > t.readyFrame && targets.Contains(t))
                    t.RaiseLoad(this);
        }

        /// <summary>Tracking, not paused, and the camera (if the scene has one) capturing.</summary>
        bool Sees
        {
            get
            {
                CameraDeviceBaseBehaviour[] cameras = FindObjectsOfType<CameraDeviceBaseBehaviour>();
                return tracking && !paused && isActiveAndEnabled && (cameras.Length == 0 || cameras.Any(c => c.Capturing));
            }
        }

        static IEnumerable<ImageTargetBaseBehaviour> Loaded(string targetName)
        {
            return FindObjectsOfType<ImageTrackerBaseBehaviour>()
                .SelectMany(tr => tr.targets.Where(t => t != null && t.loaded && t.Matches(targetName)).Select(t => (tr, t)))
                .Where(p => p.tr.Sees).Select(p => p.t).Distinct().ToList();
        }

        /// <summary>Stand-in only (not part of the SDK): the named target came into view. Raises TargetFound on each loaded target
        /// behaviour of that Name (or Target.Name) whose tracker is tracking and not yet seeing it. Returns how many were raised.</summary>
        public static int ReportFound(string targetName)
        {
            int n = 0;
            foreach (ImageTargetBaseBehaviour t in Loaded(targetName))
                if (!t.found) { n++; t.RaiseFound(); }
            return n;
        }

        /// <summary>Stand-in only (not part of the SDK): the named target left view. Raises TargetLost on each such target that was found. Returns how many were raised.</summary>
        public static int ReportLost(string targetName)
        {
            int n = 0;
            foreach (ImageTargetBaseBehaviour t in Loaded(targetName))
                if (t.found) { n++; t.RaiseLost(); }
            return n;
        }

        /// <summary>Stand-in only (not part of the SDK): whether a target of that name is loaded into a live tracker.</summary>
        public static bool IsLoaded(string targetName)
        {
            return FindObjectsOfType<ImageTrackerBaseBehaviour>().Any(tr => tr.targets.Any(t => t != null && t.loaded && t.Matches(targetName)));
        }
    }
}

// Stand-in for the EasyAR SDK (EasyAR 1.x): the cloud recognizer. The cloud recognition service is not rebuilt: a
// stand-in-only call tells that the camera shows a page the cloud knows, and the recognizer hands its target on.
using System;
using UnityEngine;

namespace EasyAR
{
    public partial class CloudRecognizerBaseBehaviour
    {
        /// <summary>Raised with the target of each page the cloud recognises.</summary>
        public event Action<CloudRecognizerBaseBehaviour, ImageTarget> TargetRecognized;

        /// <summary>Stand-in only (not part of the SDK): the cloud recognises the named page of the given size. Raises
        /// TargetRecognized on each live recognizer; returns how many had listeners.</summary>
        public static int ReportRecognized(string targetName, Vector2 size)
        {
            int n = 0;
            foreach (CloudRecognizerBaseBehaviour r in FindObjectsOfType<CloudRecognizerBaseBehaviour>())
            {
                Action<CloudRecognizerBaseBehaviour, ImageTarget> handler = r.TargetRecognized;
                if (handler == null || !r.isActiveAndEnabled) continue;
                n++;
                handler(r, new ImageTarget { Name = targetName, Size = size });
            }
            return n;
        }
    }
}

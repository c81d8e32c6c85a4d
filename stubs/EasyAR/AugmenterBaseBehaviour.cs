// Stand-in for the EasyAR SDK (EasyAR 1.x): AugmenterBaseBehaviour, which places the AR view and passes on text the scanner reads.
using System;
using UnityEngine;

namespace EasyAR
{
    public class AugmenterBaseBehaviour : MonoBehaviour
    {
        public enum CenterMode { CAMERA, TARGET }

        public event Action<AugmenterBaseBehaviour, string> TextMessage;
        public CenterMode WorldCenter { get; set; } = CenterMode.TARGET;

        /// <summary>Stand-in only (not part of the SDK): a scanned code or text was read. Raises TextMessage on every
        /// live augmenter (those ARBuilder.Instance.AugmenterBehaviours lists). Returns how many augmenters had listeners.</summary>
        public static int ReportText(string text)
        {
            int n = 0;
            foreach (AugmenterBaseBehaviour a in FindObjectsOfType<AugmenterBaseBehaviour>())
            {
                Action<AugmenterBaseBehaviour, string> handler = a.TextMessage;
                if (handler == null) continue;
                n++;
                handler(a, text);
            }
            return n;
        }
    }
}

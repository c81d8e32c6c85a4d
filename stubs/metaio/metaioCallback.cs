// Stand-in for the metaio SDK's metaioCallback: the base the game logic derives from to get tracking events.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace metaio
{
    public class metaioCallback : MonoBehaviour
    {
        protected virtual void Start() { }

        protected virtual void Update() { }

        /// <summary>Called with the targets that came into or left view.</summary>
        protected virtual void onTrackingEvent(List<TrackingValues> trackingValues) { }

        /// <summary>
        /// STAND-IN ONLY, not the SDK's API: the tracker (a device here) reports that the target named
        /// cosName came into view (found) or left it. Every live, enabled metaioCallback gets its own
        /// one-entry list through onTrackingEvent, as the SDK would deliver it. An exception in a
        /// handler is logged, as the engine logs one from a message, and the others still get theirs.
        /// </summary>
        public static void ReportTracking(string cosName, bool found, int coordinateSystemID = 1)
        {
            foreach (metaioCallback callback in FindObjectsOfType<metaioCallback>())
            {
                if (!callback.isActiveAndEnabled) continue;
                var values = new List<TrackingValues>
                {
                    new TrackingValues
                    {
                        state = found ? TrackingState.Found : TrackingState.Lost,
                        cosName = cosName,
                        coordinateSystemID = coordinateSystemID,
                    }
                };
                try { callback.onTrackingEvent(values); }
                catch (Exception ex) { Debug.LogException(ex); }
            }
        }
    }
}

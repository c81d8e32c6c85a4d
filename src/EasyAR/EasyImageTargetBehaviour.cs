/*
 * An image target that keeps all its descendants inactive until the target is found, hides them
 * again when it is lost, and logs found, lost, load and unload events with the target's id. The
 * handlers are attached in Awake, and the children are hidden in Start after the base setup.
 */
using UnityEngine;

namespace EasyAR
{
    public class EasyImageTargetBehaviour : ImageTargetBehaviour
    {
        protected override void Awake()
        {
            base.Awake();
            TargetFound += OnTargetFound;
            TargetLost += OnTargetLost;
            TargetLoad += OnTargetLoad;
            TargetUnload += OnTargetUnload;
        }

        protected override void Start()
        {
            base.Start();
            HideObjects(transform);
        }

        /// <summary>
        /// The recursion handles children before their parent. The root is skipped so the object
        /// carrying this behaviour stays active and keeps receiving tracking events.
        /// </summary>
        private void HideObjects(Transform trans)
        {
            for (int i = 0; i < trans.childCount; i++)
            {
                HideObjects(trans.GetChild(i));
            }
            if (transform != trans)
            {
               trans.gameObject.SetActive(false);
            }
        }

        /// <summary>
        /// Mirrors HideObjects; the recursion walks children whether or not they are active, so
        /// nested objects are all shown again.
        /// </summary>
        private void ShowObjects(Transform trans)
        {
            for (int i = 0; i < trans.childCount; i++)
            {
                ShowObjects(trans.GetChild(i));
            }
            if (transform != trans)
            {
                trans.gameObject.SetActive(true);
            }
        }

        private void OnTargetFound(ImageTargetBaseBehaviour behaviour)
        {
            ShowObjects(transform);
            // Logs the id of the target this behaviour tracks, not the one passed in.
            Debug.Log("Found: " + Target.Id);

            
        }

        private void OnTargetLost(ImageTargetBaseBehaviour behaviour)
        {
            HideObjects(transform);
            Debug.Log("Lost: " + Target.Id);
        }

        private void OnTargetLoad(ImageTargetBaseBehaviour behaviour, ImageTrackerBaseBehaviour tracker, bool status)
        {
            Debug.Log("Load target (" + status + "): " + Target.Id + " (" + Target.Name + ")  -> " + tracker);
        }

        private void OnTargetUnload(ImageTargetBaseBehaviour behaviour, ImageTrackerBaseBehaviour tracker, bool status)
        {
            Debug.Log("Unload target (" + status + "): " + Target.Id + " (" + Target.Name + ")  -> " + tracker);
        }
    }
}

/*
 * Connects an image target's found, lost, load and unload events to the LANNOTROGameManager
 * singleton. On found, it fetches the model configuration by target name and asks the manager to
 * create the model under this object. In the callback it passes, it records the model's rotation
 * and scale. On lost, it hands resetModel to the manager, which restores the model's pose from the
 * configuration and those recorded values. During loading it counts targets, shows a percentage,
 * and restarts tracking after the last one.
 */
using UnityEngine;
using System;
using UnityEngine.UI;

namespace EasyAR
{
    public class LANNOTROEasyImageTargetBehaviour : ImageTargetBaseBehaviour
    {
        private ModelConfigure _mc;
        private Quaternion _ro;
        private Vector3 _prePos = new Vector3(0, 1.5f, 0.8f);

        /// <summary>
        /// Euler angles applied to the Augmenter's rotation in resetModel, for non-static models
        /// only.
        /// </summary>
        private Vector3 _preRo = new Vector3(25, 180, 0);

        /// <summary>
        /// Replaced in the creation callback by the model's own scale, which resetModel restores.
        /// </summary>
        private Vector3 _preScale = Vector3.one;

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

        }



        private void OnTargetFound(ImageTargetBaseBehaviour behaviour)
        {

            MyDebug.Log("Found: " + Target.Name);


            // resetModel reads this configuration, so it relies on a found event having set it
            // first.
            _mc = ConfigureManager.Instance.GetModelConfigure(Target.Name);
            LANNOTROGameManager.Instance.CreateModel(_mc, gameObject, () =>
            {
                LANNOTROGameManager.Instance.IsTargetLost = false;

                // Captured right after creation; resetModel restores this rotation only for static
                // models.
                _ro = LANNOTROGameManager.Instance.GetCurrentModel().transform.localRotation;
                _preScale = LANNOTROGameManager.Instance.GetCurrentModel().transform.localScale;

                transform.localPosition = Vector3.zero;
                transform.localEulerAngles = Vector3.zero;

            });




        }

        private void OnTargetLost(ImageTargetBaseBehaviour behaviour)
        {
            MyDebug.Log("Lost: " + Target.Name);

            // resetModel runs only if the manager invokes this callback.
            LANNOTROGameManager.Instance.LostTarget(resetModel);
        }

        private void resetModel()
        {

            if (!_mc.IsStatic)
            {
                LANNOTROGameManager.Instance.Augmenter.transform.localRotation = Quaternion.Euler(_preRo);
                // Scales the configured position, e.g. Positon (0, 3, 2) puts the Augmenter at (0,
                // 2.01, 3).
                LANNOTROGameManager.Instance.Augmenter.transform.position = new Vector3 (_mc.Positon.x, _mc.Positon.y * .67f, _mc.Positon.z * 1.5f);
            }
            Vector3 ro = _mc.Rotation;

            // For types other than 4, the configured yaw is mirrored: y = 30 becomes -30 with the
            // front camera and 150 with the back camera.
            if (_mc.Type != 4)
            {
                if (LANNOTROGameManager.Instance.IsFrontCamera)
                {
                    ro = new Vector3(ro.x, -ro.y, ro.z);
                }
                else
                {
                    ro = new Vector3(ro.x, 180 - ro.y, ro.z);
                }
            }

            LANNOTROGameManager.Instance.GetCurrentModel().transform.localPosition = Vector3.zero;
            LANNOTROGameManager.Instance.GetCurrentModel().transform.localScale = _preScale;
            LANNOTROGameManager.Instance.GetCurrentModel().transform.localRotation = _mc.IsStatic ? _ro : Quaternion.Euler(ro);

            // These per-name overrides run after the general rotation and replace it, for static
            // models too.
            if (Target.Name.Equals("qie") || Target.Name.Equals("zhangyu") || Target.Name.Equals("zhizhu") ||
                Target.Name.Equals("houzi"))
            {
                if (LANNOTROGameManager.Instance.IsFrontCamera)
                {
                    LANNOTROGameManager.Instance.GetCurrentModel().transform.localRotation = Quaternion.Euler(new Vector3(0, 180, 0));
                }
            }

            if (Target.Name.Equals("yaoyu") )
            {
                if (LANNOTROGameManager.Instance.IsFrontCamera)
                {
                    LANNOTROGameManager.Instance.GetCurrentModel().transform.localRotation = Quaternion.Euler(Vector3.zero) ;
                }

            }


            if (Target.Name.Equals("zhanglang") || Target.Name.Equals("wuzei") || Target.Name.Equals("pangxie") || Target.Name.Equals("hudie"))
            {
                if (!LANNOTROGameManager.Instance.IsFrontCamera)
                {
                    LANNOTROGameManager.Instance.GetCurrentModel().transform.localRotation = Quaternion.Euler(new Vector3(0, _mc.Rotation.y, 0));
                }

            }

            if (!LANNOTROGameManager.Instance.IsFrontCamera && !_mc.IsStatic)
            {
                LANNOTROGameManager.Instance.DirLight.rotation = Quaternion.Euler (new Vector3(60, 150, 150));
            }


            // Set false again in the creation callback when the target is next found.
            LANNOTROGameManager.Instance.IsTargetLost = true;
            LANNOTROGameManager.Instance.GetCurrentModel().SetActive(true);

            Debug.Log(LANNOTROGameManager.Instance.GetCurrentModel().transform.localEulerAngles);
        }

   

        private void OnTargetLoad(ImageTargetBaseBehaviour behaviour, ImageTrackerBaseBehaviour tracker, bool status)
        {

            int curNum;

            // Post-increment, so the shown percentage counts earlier targets only: with TotalNum 4
            // it shows 0, 25, 50, 75 by integer division.
            curNum = LANNOTROGameManager.Instance.CurNum++;
            UILoadingPanel.OnInstance().OnShowToPer(curNum * 100 / LANNOTROGameManager.Instance.TotalNum);
  

            // Tracking stops on every load and restarts once CurNum reaches TotalNum.
            tracker.StopTrack();

            if (LANNOTROGameManager.Instance.CurNum >= LANNOTROGameManager.Instance.TotalNum)
            {
               
                UILoadingPanel.OnInstance().OnHide();
                
                tracker.StartTrack();
            }

        }

        /// <summary>
        /// Unload events are subscribed but take no action.
        /// </summary>
        private void OnTargetUnload(ImageTargetBaseBehaviour behaviour, ImageTrackerBaseBehaviour tracker, bool status)
        {


        }



    }
}

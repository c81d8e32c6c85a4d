/*
 * When its image target is found, clears the shown model and card game, then loads a
 * DragDropAnimals panel from its own asset bundle under the UI root. The panel is driven through
 * its DragDropAnimals component, which receives only a close callback, and it is registered with
 * SanGuoUI under the target's name so later finds just reactivate it. Music starts once the panel
 * is shown, and no callback is attached to the music.
 */
using UnityEngine;

namespace EasyAR
{
    public class DragAnimalsToImage : ImageTargetBehaviour
    {
        /// <summary>
        /// Looked up once in Awake. If it is null, the load callback returns before the panel is
        /// parented or set up.
        /// </summary>
        protected GameObject uiRoot;
        /// <summary>
        /// Holds the instantiated panel between finds; the close callback destroys it and nulls it.
        /// </summary>
        private GameObject _drag;
        private DragDropAnimals _dd;

        protected override void Awake()
        {
            base.Awake();	// note: do not remove this.
            TargetFound += OnTargetFound;
            TargetLost += OnTargetLost;
            TargetLoad += OnTargetLoad;
            TargetUnload += OnTargetUnload;
            uiRoot = GameObject.Find("UI Root");

        }

        protected override void Start()
        {
            base.Start();	// note: do not remove this.
        }

        private void OnTargetFound(ImageTargetBaseBehaviour behaviour)
        {
            Messenger.Broadcast<bool,string>("SHODGUIDE",false,"clik2");
            // The found target's name is stored statically before earlier model objects are
            // destroyed.
            GameAnimationController._currentModelName = behaviour.Name;
            if (GameAnimationController._currentModelObj != null) {
                UnityEngine.Object.Destroy (GameAnimationController._currentModelObj);
            }
            if (GuoBaoGameManager._currShowModel != null) {
                UnityEngine.Object.Destroy (GuoBaoGameManager._currShowModel);
            }
            var gbgLogic = Object.FindObjectOfType<GuoBaoARGameLogic>();
            if (gbgLogic != null) {
                gbgLogic.hideCardGame();
            }
            var gbgMain = Object.FindObjectOfType<GuoBaoARGameMain>();
            if (gbgMain != null) {
                gbgMain.ShowBGMask(true);
            }
            if (gbgMain != null) {
                gbgMain.ShowBGMask(true);
            }
            Messenger.Broadcast ("videoLost");
            // The load happens only when SanGuoUI has nothing under this target's name; otherwise
            // the panel in _drag is only reactivated.
            if (!SanGuoUI.Instance.HadPrefb (behaviour.Name)) {
                StartCoroutine (
                    ComUtil.LoadResoures (
                        Util.DataPath + "ThreeCountry/DragDropAnimals.assetbundle",
                        loadFile => {
                        var assetBundle = loadFile.assetBundle;
                        _drag = GameObject.Instantiate (assetBundle.Load ("DragDropAnimals", typeof(GameObject))) as GameObject;
                        // Music stops after instantiation and before the UI root check.
                        GuoBaoMusicManager.Instance.Stop ();
                        // Unload(false) frees the bundle while keeping the instantiated panel's
                        // assets.
                        assetBundle.Unload (false);
                        if (uiRoot == null) {
                            return;
                        }
                        GuoBaoGameManager._currentUIPrefab = _drag;
                        // Assigning parent keeps the world transform, so local scale and position
                        // are reset afterwards.
                        _drag.transform.parent = uiRoot.transform;
                        _drag.transform.localScale = Vector3.one;
                        _drag.transform.localPosition = Vector3.zero;

                        _dd = _drag.GetComponent<DragDropAnimals> ();
                        // The close callback stops music before destroying the panel, then clears
                        // _drag and resets the SanGuoUI prefab name.
                        _dd.InitData (() => {
                            GuoBaoMusicManager.Instance.Stop ();
                            GameObject.Destroy (_drag);
                            _drag = null;
                            SanGuoUI.Instance.resetPrefabName ();
                        });
                        // Registers the panel under the target's name, the key HadPrefb checks on
                        // the next find.
                        SanGuoUI.Instance.ChangeCurrentPrefb (_drag, behaviour.Name);


                        if (_dd != null) {
                            _dd.Show ();
                            // Music is started without a callback, so nothing here waits for it to
                            // finish.
                            GuoBaoMusicManager.Instance.PlayMusic (MusicName.Book4_3);
                        }
                    }
                )
                );
            } else {
                // Reuses the panel from an earlier load.
                _drag.SetActive(true);
            }
        }


        /// <summary>
        /// Hooked in Awake but empty; losing the target leaves the panel as it is.
        /// </summary>
        private void OnTargetLost(ImageTargetBaseBehaviour behaviour)
        {

        }

        private void OnTargetLoad(ImageTargetBaseBehaviour behaviour, ImageTrackerBaseBehaviour tracker, bool status)
        {
        }

        private void OnTargetUnload(ImageTargetBaseBehaviour behaviour, ImageTrackerBaseBehaviour tracker,bool status) 
        {
        }


    }
}

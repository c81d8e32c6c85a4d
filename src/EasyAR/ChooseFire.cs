/*
 * Handles an image target being found: it clears any model or card game already on screen, then
 * loads a choice panel from an asset bundle under the UI root and drives it through its WhichOne
 * component. Awake looks up the UI root once and hooks the tracking events, but only the found
 * event does any work. The panel is registered with SanGuoUI under the target's name, so a later
 * find of a registered target reactivates the cached panel instead of loading it again.
 */
using UnityEngine;

namespace EasyAR
{
    public class ChooseFire : ImageTargetBehaviour
    {
        /// <summary>
        /// Looked up by name once in Awake; if nothing is named UI Root it stays null and the load
        /// callback stops right after instantiating.
        /// </summary>
        protected GameObject uiRoot;
        /// <summary>
        /// Set only after a panel has loaded and never reset in this class; while it is non-null, a
        /// find of an unregistered target stops music and returns without loading.
        /// </summary>
        private GameObject _currentObj;

        private WhichOne _wo;
        private GameObject _choose;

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
            // The found target's name goes into static state before the previous model objects are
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
            // If SanGuoUI has nothing registered under this target's name, the panel is loaded and
            // built; otherwise the panel kept in _choose is only reactivated.
            if (!SanGuoUI.Instance.HadPrefb (behaviour.Name)) {
                // Music stops before the _currentObj guard, so it stops even when no load follows.
                GuoBaoMusicManager.Instance.Stop();
                if (_currentObj != null) {
                    return;
                }
                StartCoroutine (
                    ComUtil.LoadResoures (
                        Util.DataPath + "ThreeCountry/ChooseRight.assetbundle",
                        loadFile => {
                        var assetBundle = loadFile.assetBundle;
                        _choose = GameObject.Instantiate (assetBundle.Load ("ChooseRight", typeof(GameObject))) as GameObject;
                        // Unload(false) releases the bundle but keeps assets already loaded from
                        // it, so the instantiated panel stays valid.
                        assetBundle.Unload (false);
                        // Without a UI root the panel is left unparented, and it is not
                        // initialised, registered or shown.
                        if (uiRoot == null) {
                            return;
                        }

                        // Assigning parent keeps the world transform, so scale and local position
                        // are reset to put the panel at the root's origin at unit scale.
                        _choose.transform.parent = uiRoot.transform;
                        _choose.transform.localScale = Vector3.one;
                        _choose.transform.localPosition = Vector3.zero;

                        _wo = _choose.GetComponent<WhichOne> ();
                        string[] img = new string[2];
                        img [0] = "book4__huoba";
                        img [1] = "book4_chong";
                        // The close callback destroys the panel, sets _choose to null, calls
                        // resetPrefabName on SanGuoUI and stops music.
                        _wo.InitData (LanguageManager.Instance.book4_1, 3, img, "book4__huoba", () => {
                            GameObject.Destroy (_choose);
                            _choose = null;
                            SanGuoUI.Instance.resetPrefabName ();
                            GuoBaoMusicManager.Instance.Stop ();
                        });

                        // The panel is registered under the target's name, the same key that
                        // HadPrefb checks on the next find.
                        SanGuoUI.Instance.ChangeCurrentPrefb (_choose, behaviour.Name);
                        _currentObj = _choose;
                        if (_wo != null) {
                            _wo.Show ();
                            // The panel's buttons are enabled only from the callback passed to
                            // PlayMusic.
                            GuoBaoMusicManager.Instance.PlayMusic (MusicName.Book4_1, () => {
                                _wo.ButtonEnable (true);
                            });
                        }
                    }
                )
                );
            } else {
                _choose.SetActive(true);
            }
        }


        /// <summary>
        /// Subscribed in Awake but empty, so losing the target leaves the panel as it is.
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

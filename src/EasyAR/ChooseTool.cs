/*
 * On each find of its image target, clears the current model and card game and then loads the
 * ChooseRight panel from an asset bundle. The panel is parented under the UI root, set up through
 * its WhichOne component with three image names, stored in GuoBaoGameManager._currentUIPrefab and
 * registered with SanGuoUI by the target's name. When that name is already registered, only the
 * panel kept in _choose is reactivated. Music for the panel starts once it is shown, and its
 * buttons are enabled from the music callback.
 */
using UnityEngine;

namespace EasyAR
{
    public class ChooseTool : ImageTargetBehaviour
    {
        /// <summary>
        /// Looked up once in Awake. A null value makes the load callback stop right after
        /// instantiation, so the panel is never set up or shown.
        /// </summary>
        protected GameObject uiRoot;

        private WhichOne _wo;
        /// <summary>
        /// Holds the loaded panel across finds. The close callback sets it back to null.
        /// </summary>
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
            // Stores the found target's name in a static field, then destroys any model objects
            // still referenced by static fields.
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
            // HadPrefb is checked with the same target name that ChangeCurrentPrefb later
            // registers.
            if (!SanGuoUI.Instance.HadPrefb (behaviour.Name)) {
                StartCoroutine (
                    ComUtil.LoadResoures (
                        Util.DataPath + "ThreeCountry/ChooseRight.assetbundle",
                        loadFile => {
                        var assetBundle = loadFile.assetBundle;
                        _choose = GameObject.Instantiate (assetBundle.Load ("ChooseRight", typeof(GameObject))) as GameObject;
                        // Music stops after instantiation and before the UI root check, so it
                        // stops even when setup ends early.
                        GuoBaoMusicManager.Instance.Stop ();
                        // Unload(false) releases the bundle and keeps the instantiated panel's
                        // assets alive.
                        assetBundle.Unload (false);
                        if (uiRoot == null) {
                            return;
                        }
                        GuoBaoGameManager._currentUIPrefab = _choose;
                        // Reparenting keeps the world transform, so local scale and position are
                        // reset afterwards.
                        _choose.transform.parent = uiRoot.transform;
                        _choose.transform.localScale = Vector3.one;
                        _choose.transform.localPosition = Vector3.zero;

                        _wo = _choose.GetComponent<WhichOne> ();
                        string[] img = new string[3];
                        img [0] = "book3_shuitong";
                        img [1] = "book3_shanzi";
                        img [2] = "book3_zhadan";
                        // Three image names are passed to InitData; the first, book3_shuitong, is
                        // also passed as a separate argument, along with the book3_2 text. The
                        // close callback destroys the panel, clears the reference, resets the
                        // SanGuoUI prefab name and stops music.
                        _wo.InitData (LanguageManager.Instance.book3_2, 2, img, "book3_shuitong", () => {
                            GameObject.Destroy (_choose);
                            _choose = null;
                            SanGuoUI.Instance.resetPrefabName ();
                            GuoBaoMusicManager.Instance.Stop ();
                        });

                        // The panel is registered under the target's name, so the next find takes
                        // the reactivate branch.
                        SanGuoUI.Instance.ChangeCurrentPrefb (_choose, behaviour.Name);
                        if (_wo != null) {
                            _wo.Show ();
                            // The buttons are enabled only inside the callback passed to
                            // PlayMusic.
                            GuoBaoMusicManager.Instance.PlayMusic (MusicName.Book3_2, () => {
                                _wo.ButtonEnable (true);
                            });
                        }
                    }
                )
                );
            } else {
                // Reactivates the panel from an earlier load instead of loading the bundle again.
                _choose.SetActive(true);
            }
        }


        /// <summary>
        /// Subscribed in Awake but empty, so the panel stays when the target is lost.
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

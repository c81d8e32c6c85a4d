/*
 * Responds to its image target being found by clearing the shown model and card game and loading
 * the ChooseRight panel from an asset bundle. The panel is placed under the UI root, set up
 * through WhichOne with three image names, stored in GuoBaoGameManager._currentUIPrefab and
 * registered with SanGuoUI under the target's name. A later find of a registered target skips
 * loading and reactivates _choose. Closing the panel destroys it, clears _choose, resets the
 * SanGuoUI prefab name and stops music.
 */
using UnityEngine;

namespace EasyAR
{
    public class ChooseShadow : ImageTargetBehaviour
    {
        /// <summary>
        /// Looked up once in Awake by the name UI Root. If it is null, the load callback returns
        /// before parenting or setting up the panel.
        /// </summary>
        protected GameObject uiRoot;

        private WhichOne _wo;
        /// <summary>
        /// The instantiated panel. It is replaced on each load and nulled by the close callback.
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
            // Records the found target's name before the old model objects are destroyed.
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
            // These broadcasts and teardown steps run on every find, whether or not a panel is
            // already registered.
            Messenger.Broadcast ("videoLost");
            if (!SanGuoUI.Instance.HadPrefb (behaviour.Name)) {
                StartCoroutine (ComUtil.LoadResoures(
                    Util.DataPath + "ThreeCountry/ChooseRight.assetbundle",
                    loadFile => {
                        var assetBundle=loadFile.assetBundle;
                        _choose=GameObject.Instantiate(assetBundle.Load("ChooseRight", typeof(GameObject))) as GameObject;
                        // Stops music as soon as the panel exists and before the UI root check.
                        GuoBaoMusicManager.Instance.Stop();
                        // The bundle is released with false, so the instantiated panel keeps its
                        // assets.
                        assetBundle.Unload(false);
                        if (uiRoot == null) {
                            return;
                        }
                        // The panel becomes GuoBaoGameManager's current UI prefab.
                        GuoBaoGameManager._currentUIPrefab=_choose;
                        // Assigning parent keeps world placement, so local scale and position are
                        // reset to place the panel at the root's origin.
                        _choose.transform.parent = uiRoot.transform;
                        _choose.transform.localScale = Vector3.one;
                        _choose.transform.localPosition=Vector3.zero;

                        _wo=_choose.GetComponent<WhichOne>();
                        string[] img=new string[3];
                        img[0]="book3_jianying1";
                        img[1]="book3_jianying2";
                        img[2]="book3_jianying3";
                        // Three image names are handed to InitData; the third, book3_jianying3, is
                        // also passed as its own argument, together with the text from
                        // LanguageManager.book3_3.
                        _wo.InitData(LanguageManager.Instance.book3_3,2,img,"book3_jianying3",()=>{
                            GameObject.Destroy(_choose);
                            _choose=null;
                            SanGuoUI.Instance.resetPrefabName();
                            GuoBaoMusicManager.Instance.Stop();
                        });

                        // The panel is registered with SanGuoUI under the target's name, which
                        // HadPrefb checks on later finds.
                        SanGuoUI.Instance.ChangeCurrentPrefb(_choose,behaviour.Name);
                        if(_wo!=null){
                            _wo.Show();
                            // The buttons are enabled only from PlayMusic's callback.
                            GuoBaoMusicManager.Instance.PlayMusic(MusicName.Book3_3,()=>{
                                _wo.ButtonEnable(true);
                            });
                        }
                    }
                )
                );
            } else {
                // A registered target reactivates the panel from the earlier load.
                _choose.SetActive(true);
            }


        }


        /// <summary>
        /// Subscribed in Awake but empty, so losing the target does not hide the panel.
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

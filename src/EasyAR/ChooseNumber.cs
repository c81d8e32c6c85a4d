/*
 * When its image target is found, clears the current model and card game, then loads the
 * ChooseRight panel from an asset bundle, places it under the UI root and sets it up through its
 * WhichOne component with four image names. The panel is stored in
 * GuoBaoGameManager._currentUIPrefab and registered with SanGuoUI under the target's name; a later
 * find of a registered target only reactivates _choose. Music starts once the panel is shown, and
 * its buttons are enabled from the music callback. The lost, load and unload events are hooked but
 * do nothing.
 */
using UnityEngine;
namespace EasyAR
{
    public class ChooseNumber : ImageTargetBehaviour
    {
        /// <summary>
        /// Looked up by name once in Awake. A null value makes the load callback return right after
        /// the panel is instantiated.
        /// </summary>
        protected GameObject uiRoot;

        private WhichOne _wo;
        /// <summary>
        /// Holds the panel between finds. The close callback destroys it and sets it back to null.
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
            // These static fields are shared with other classes, so each find clears whatever
            // model they still point to.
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
            // The branch depends on whether SanGuoUI already has a prefab under the found target's
            // name.
            if (!SanGuoUI.Instance.HadPrefb (behaviour.Name)) {
                StartCoroutine (ComUtil.LoadResoures(
                    Util.DataPath + "ThreeCountry/ChooseRight.assetbundle",
                    loadFile => {
                        var assetBundle=loadFile.assetBundle;
                        _choose=GameObject.Instantiate(assetBundle.Load("ChooseRight", typeof(GameObject))) as GameObject;
                        // Music stops right after instantiation and before the UI root check, so
                        // it stops even if setup goes no further.
                        GuoBaoMusicManager.Instance.Stop();
                        // Passing false keeps the loaded prefab usable after the bundle is
                        // released.
                        assetBundle.Unload(false);
                        if (uiRoot == null) {
                            return;
                        }
                        // Stores the panel in a static field on GuoBaoGameManager where other code
                        // can reach it.
                        GuoBaoGameManager._currentUIPrefab=_choose;
                        // Reparenting keeps the world transform, so scale and position are reset
                        // afterwards.
                        _choose.transform.parent = uiRoot.transform;
                        _choose.transform.localScale = Vector3.one;
                        _choose.transform.localPosition=Vector3.zero;

                        _wo=_choose.GetComponent<WhichOne>();
                        // Four image names go to InitData along with the text from
                        // LanguageManager; the fourth, book4_9, is also passed as a separate
                        // argument.
                        var img=new string[4];
                        img[0]="book4_6";
                        img[1]="book4_7";
                        img[2]="book4_8";
                        img[3]="book4_9";
                        _wo.InitData(LanguageManager.Instance.book4_2,3,img,"book4_9",()=>{
                            GameObject.Destroy(_choose);
                            _choose=null;
                            SanGuoUI.Instance.resetPrefabName();
                            GuoBaoMusicManager.Instance.Stop();
                        });

                        // The panel is registered under the target's name, which is the key
                        // HadPrefb checks on the next find.
                        SanGuoUI.Instance.ChangeCurrentPrefb(_choose,behaviour.Name);

                        if(_wo!=null){
                            _wo.Show();
                            // Buttons are enabled only through the callback handed to PlayMusic.
                            GuoBaoMusicManager.Instance.PlayMusic(MusicName.Book4_2,()=>{
                                _wo.ButtonEnable(true);
                            });
                        }
                    }
                )
                );
            } else {
                // Reuses the panel from an earlier find rather than loading the bundle again.
                _choose.SetActive(true);
            }

        }


        /// <summary>
        /// Hooked in Awake but empty, so the panel stays up when tracking is lost.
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

/*
 * Responds to its image target being found by clearing the current model and card game, then
 * loading the DragDrop panel from an asset bundle and placing it under the UI root. The panel's
 * DragDrop component is given text from LanguageManager, a number and five pairs of image names,
 * then three child objects are moved to fixed heights before the panel is shown at index 0. The
 * panel is stored in GuoBaoGameManager._currentUIPrefab and registered with SanGuoUI under the
 * target's name, so a later find of that target only reactivates _drag. The panel's callback
 * removes it only when it reports null.
 */
using UnityEngine;
using System.Collections.Generic;
namespace EasyAR
{
    public class DragBookNumber : ImageTargetBehaviour
    {
        /// <summary>
        /// Looked up once in Awake. If it is null, the load callback returns right after
        /// instantiating, before any setup.
        /// </summary>
        protected GameObject uiRoot;
        /// <summary>
        /// Holds the panel across finds; set to null when the panel reports null through its
        /// callback.
        /// </summary>
        private GameObject _drag;
        private DragDrop _dd;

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
            // Records the target name statically, then destroys model objects left by other
            // targets or earlier finds.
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
            // HadPrefb is checked with the target name that ChangeCurrentPrefb registers further
            // down.
            if (!SanGuoUI.Instance.HadPrefb (behaviour.Name)) {
                StartCoroutine (ComUtil.LoadResoures(
                    Util.DataPath + "ThreeCountry/DragDrop.assetbundle",
                    loadFile => {
                        var assetBundle=loadFile.assetBundle;
                        _drag=GameObject.Instantiate(assetBundle.Load("DragDrop", typeof(GameObject))) as GameObject;
                        // Music stops after instantiation and before the UI root check, so it
                        // stops even when setup ends early.
                        GuoBaoMusicManager.Instance.Stop();
                        // With false, the bundle is released but the instantiated panel keeps its
                        // assets.
                        assetBundle.Unload(false);
                        if (uiRoot == null) {
                            return;
                        }
                        // Exposes the panel through GuoBaoGameManager's static field.
                        GuoBaoGameManager._currentUIPrefab=_drag;
                        // Reparenting keeps world placement, so local scale and position are
                        // reset.
                        _drag.transform.parent = uiRoot.transform;
                        _drag.transform.localScale = Vector3.one;
                        _drag.transform.localPosition=Vector3.zero;

                        _dd=_drag.GetComponent<DragDrop>();
                        // Five two-element entries are added in order: index 0 follows book3_2_N
                        // and index 1 follows book3_N, for N from 1 to 5.
                        var listInfo=new List<string[]>();
                        var d1=new string[2];
                        d1[0]="book3_2_1";
                        d1[1]="book3_1";
                        listInfo.Add(d1);
                        var d2=new string[2];
                        d2[0]="book3_2_2";
                        d2[1]="book3_2";
                        listInfo.Add(d2);
                        var d3=new string[2];
                        d3[0]="book3_2_3";
                        d3[1]="book3_3";
                        listInfo.Add(d3);
                        var d4=new string[2];
                        d4[0]="book3_2_4";
                        d4[1]="book3_4";
                        listInfo.Add(d4);
                        var d5=new string[2];
                        d5[0]="book3_2_5";
                        d5[1]="book3_5";
                        listInfo.Add(d5);
                        // The callback receives a string from DragDrop, and teardown runs only for
                        // null: stop music, destroy the panel, clear _drag and reset the SanGuoUI
                        // prefab name. Any non-null string is ignored here.
                        _dd.InitData(LanguageManager.Instance.book3_1,2,listInfo,str=>{
                            if(str==null){
                                GuoBaoMusicManager.Instance.Stop();
                                GameObject.Destroy(_drag);
                                _drag=null;
                                SanGuoUI.Instance.resetPrefabName();
                            }
                        });
                        // The panel is registered under the target's name, so the next find takes
                        // the reactivate branch.
                        SanGuoUI.Instance.ChangeCurrentPrefb(_drag,behaviour.Name);



                        // The Vector2 assignments keep each child's x, set y and make z 0; for
                        // example, a Tip at (10, 100, 5) ends up at (10, 387, 0). If any of these
                        // children is missing, FindChild returns null, the next line throws, and
                        // Show and music are skipped.
                        Transform tran=_drag.transform.FindChild("Tip");
                        tran.localPosition=new Vector2(tran.localPosition.x,387);
                        Transform tran1=_drag.transform.FindChild("ButtonGrid1");
                        tran1.localPosition=new Vector2(tran1.localPosition.x,250);
                        Transform tran2=_drag.transform.FindChild("ButtonGrid2");
                        tran2.localPosition=new Vector2(tran2.localPosition.x,250);

                        if(_dd!=null){
                            // The panel is shown only after the children have been moved, so it
                            // appears in the new layout.
                            _dd.Show(0);
                            // Music is started without a completion callback.
                            GuoBaoMusicManager.Instance.PlayMusic(MusicName.Book3_1);
                        }
                    }
                )
                );
            } else {
                // Reactivates the panel from an earlier load instead of loading again.
                _drag.SetActive(true);
            }
        }


        /// <summary>
        /// Subscribed in Awake but empty, so the panel stays when tracking is lost.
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

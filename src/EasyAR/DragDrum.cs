/*
 * An image target that, when found, clears the model or prefab left by the previous target, hides
 * the card game, shows the background mask, stops video and opens a one-pair DragDrop game. If the
 * UI registry has no prefab for this target name, it loads the DragDrop bundle, parents it under
 * the UI Root, registers it and shows it with the left column shuffled. Otherwise it reactivates
 * the stored instance. When the game reports null, music stops, the panel is destroyed and the
 * registered name is reset. Lost, load and unload events are subscribed but do nothing.
 */
using EasyAR;
using System.Collections.Generic;
using UnityEngine;

namespace EasyAR {
    public class DragDrum : ImageTargetBehaviour {
        protected GameObject uiRoot;

        private DragDrop _dd;
        private GameObject _drag;

        protected override void Awake() {
            base.Awake();
            TargetFound += OnTargetFound;
            TargetLost += OnTargetLost;
            TargetLoad += OnTargetLoad;
            TargetUnload += OnTargetUnload;
            // The UI Root is looked up only once here; if it is missing, a loaded panel is left
            // unparented at the early return below.
            uiRoot = GameObject.Find("UI Root");
        }

        protected override void Start() {
            base.Start();
        }

        private void OnTargetFound(ImageTargetBaseBehaviour behaviour) {
            Messenger.Broadcast<bool, string>("SHODGUIDE", false, "clik2");
            // Sets the shared model name, which GameAnimationController.playAnimation uses as the
            // bundle and asset name when the game finishes.
            GameAnimationController._currentModelName = behaviour.Name;

            if (GameAnimationController._currentModelObj != null) {
                GameObject.Destroy(GameAnimationController._currentModelObj);
            }

            if (GuoBaoGameManager._currShowModel != null) {
                GameObject.Destroy(GuoBaoGameManager._currShowModel);
            }

            GuoBaoARGameLogic game = FindObjectOfType<GuoBaoARGameLogic>();
            if (game != null) {
                game.hideCardGame();
            }

            GuoBaoARGameMain main = FindObjectOfType<GuoBaoARGameMain>();
            if (main != null) {
                main.ShowBGMask(true);
            }

            if (main != null) {
                main.ShowBGMask(true);
            }

            Messenger.Broadcast("videoLost");

            if (!SanGuoUI.Instance.HadPrefb(behaviour.Name)) {
                StartCoroutine(
                FenlelixGameManager.DownLoad(Util.DataPath + "ThreeCountry/DragDrop.assetbundle",
                                           (loadFile) => {
                                               AssetBundle bd = loadFile.assetBundle;
                                               _drag = Instantiate(bd.Load("DragDrop", typeof(GameObject))) as GameObject;
                                               GuoBaoMusicManager.Instance.Stop();

                                               bd.Unload(false);
                                               // This return skips parenting, registration and
                                               // setup, so the new instance stays outside the UI
                                               // Root.
                                               if (uiRoot == null) {
                                                   return;
                                               }
                                               GuoBaoGameManager._currentUIPrefab = _drag;

                                               _drag.transform.parent = uiRoot.transform;
                                               _drag.transform.localScale = Vector3.one;
                                               _drag.transform.localPosition = Vector3.zero;

                                               _dd = _drag.GetComponent<DragDrop>();
                                               List<string[]> _bts = new List<string[]>();
                                               // The single pair: the left button shows book4_gu
                                               // and must land on the right button named
                                               // book4_lvbu, and the right button does the reverse.
                                               // Atlas index 3 selects ChooseUI4.assetbundle.
                                               string[] strArray = new string[2] { "book4_gu", "book4_lvbu" };
                                               _bts.Add(strArray);
                                               // With one pair, the first correct drop already
                                               // reaches the count, so only the null completion
                                               // signal reaches this handler and triggers the
                                               // teardown.
                                               _dd.InitData(LanguageManager.Instance.book4_4, 3, _bts, (str) => {
                                                   if (str == null) {
                                                       GuoBaoMusicManager.Instance.Stop();
                                                       GameObject.Destroy(_drag);
                                                       _drag = null;
                                                       SanGuoUI.Instance.resetPrefabName();
                                                   }
                                               });

                                               SanGuoUI.Instance.ChangeCurrentPrefb(_drag, behaviour.Name);

                                               // Turns off dragging of the right-hand button, so
                                               // only the left one can be moved. The lookup uses
                                               // the name the item gives itself after its atlas
                                               // loads, and nothing happens if that child is not
                                               // found.
                                               Transform tr = _drag.transform.FindChild("ButtonGrid2/book4_lvbu");
                                               if (tr != null) {
                                                   tr.GetComponent<DragDropItem>().enabled = false;
                                               }

                                               // Moves the panel 150 units down from the UI Root
                                               // centre, overriding the zero position set above.
                                               _drag.transform.localPosition = new Vector2(0, -150);
                                               if (_dd != null) {
                                                   // Show(0) resets the drop counter and shuffles only
                                                   // the left column, then the page's audio starts.
                                                   _dd.Show(0);
                                                   GuoBaoMusicManager.Instance.PlayMusic(MusicName.Book4_4);
                                               }
                                           }));
            } else {
                _drag.SetActive(true);
            }
        }

        private void OnTargetLost(ImageTargetBaseBehaviour behaviour) {
        }

        private void OnTargetLoad(ImageTargetBaseBehaviour behaviour, ImageTrackerBaseBehaviour tracker, bool status) {
        }

        private void OnTargetUnload(ImageTargetBaseBehaviour behaviour, ImageTrackerBaseBehaviour tracker, bool status) {
        }
    }
}

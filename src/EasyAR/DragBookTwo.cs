/*
 * Runs on recognition of its image target. It removes the previous target's model and card game,
 * then builds a drag-and-drop matching panel from an asset bundle under the UI root and fills it
 * with three pairs of keys. SanGuoUI records the panel by target name, so a repeat find
 * re-activates the kept instance and skips the load. When the panel reports a null string, the
 * panel is destroyed, SanGuoUI is reset and music stops. This component shares the statics on
 * GameAnimationController and GuoBaoGameManager with the other target handlers that clear and
 * replace the current model.
 */
using UnityEngine;
using System.Collections.Generic;

namespace EasyAR
{
    public class DragBookTwo : ImageTargetBehaviour
    {
        /// <summary>
        /// Set in Awake by searching for "UI Root"; when that is null, the panel is instantiated
        /// but never parented, registered or initialised.
        /// </summary>
        protected UnityEngine.GameObject uiRoot;
        protected override void Awake()
        {
            base.Awake();
            // The found handler is the only one of these four with any code.
            TargetFound += OnTargetFound;
            TargetLost += OnTargetLost;
            TargetLoad += OnTargetLoad;
            TargetUnload += OnTargetUnload;
            uiRoot = GameObject.Find("UI Root");
        }

        protected override void Start()
        {
            base.Start();
        }
        private DragDrop _dd;
        private GameObject _drag;
        void OnTargetFound(ImageTargetBaseBehaviour behaviour)
        {
            Messenger.Broadcast("SHODGUIDE", false, "clik2");
            // Marks this target as the current model name, then schedules the prior model objects
            // for destruction at the end of the frame.
            GameAnimationController._currentModelName = behaviour.Name;
            if (GameAnimationController._currentModelObj != null)
            {
                GameObject.Destroy(GameAnimationController._currentModelObj);
            }
            if (GuoBaoGameManager._currShowModel != null)
            {
                GameObject.Destroy(GuoBaoGameManager._currShowModel);
            }
            GuoBaoARGameLogic _logic = GameObject.FindObjectOfType<GuoBaoARGameLogic>();
            if (_logic != null)
            {
                _logic.hideCardGame();
            }
            GuoBaoARGameMain _main = GameObject.FindObjectOfType<GuoBaoARGameMain>();
            if (_main != null)
            {
                _main.ShowBGMask(true);
            }

            if (_main != null)
            {
                _main.ShowBGMask(true);
            }

            Messenger.Broadcast("videoLost");

            // Loads only if SanGuoUI has nothing stored under this target name; otherwise the else
            // branch reuses the field.
            if (SanGuoUI.Instance.HadPrefb(behaviour.Name) == false)
            {
                // The lambda runs after the bundle coroutine finishes, so OnTargetFound has
                // already returned by then.
                StartCoroutine(ComUtil.LoadResoures(Util.DataPath + "ThreeCountry/DragDrop.assetbundle",
                (loadFile) =>
                {
                    AssetBundle bundle = loadFile.assetBundle;
                    _drag = Instantiate(bundle.Load("DragDrop", typeof(GameObject))) as GameObject;
                    // Music is stopped once the panel is instantiated and before it is configured.
                    GuoBaoMusicManager.Instance.Stop();
                    // Unload(false) drops the bundle but keeps the panel created from it.
                    bundle.Unload(false);
                    if (uiRoot == null)
                        return;
                    GuoBaoGameManager._currentUIPrefab = _drag;
                    GuoBaoGameManager._currentUIPrefab = _drag;

                    // The parent setter keeps world transform, so local scale and position are
                    // reset afterward to place the panel at the UI root's origin.
                    _drag.transform.parent = uiRoot.transform;
					_drag.transform.localScale = Vector3.one;
					_drag.transform.localPosition = Vector3.zero;
                    _dd = _drag.GetComponent<global::DragDrop>();

                    // The list holds three two-element arrays, each a pair the panel will present,
                    // in the order added.
                    List<string[]> list = new List<string[]>();
                    string[] data = new string[] { "book2_liubei", "book2_zhugeliang" };
                    list.Add(data);
                    data = new string[] { "book2_guanyu", "book2_baoxiang" };
                    list.Add(data);
                    data = new string[] { "book2_zhangfei", "book2_ma" };
                    list.Add(data);
                    // The handler acts only on a null string: it stops music, destroys the panel,
                    // clears the field and resets SanGuoUI so HadPrefb is false next time.
                    // Non-null strings pass without effect.
                    _dd.InitData(LanguageManager.Instance.book2_1, 1, list, (str) =>
                    {

                        if (str == null)
                        {
                            GuoBaoMusicManager.Instance.Stop();
                            Destroy(_drag);
                            _drag = null;
                            SanGuoUI.Instance.resetPrefabName();
                        }
                    });
                    // This registration under the target name is what routes later finds into the
                    // else branch.
                    SanGuoUI.Instance.ChangeCurrentPrefb(_drag, behaviour.Name);

                    if (_dd != null)
                    {
                        _dd.Show(2);
                        // The track plays with no completion callback.
                        GuoBaoMusicManager.Instance.PlayMusic(MusicName.Book2_1);
                    }
                })
                );
            }
            else
            {
                // Re-activates the panel kept from this component's previous load.
                _drag.SetActive(true);
            }
        }

        /// <summary>
        /// The panel is not hidden when tracking is lost.
        /// </summary>
        void OnTargetLost(ImageTargetBaseBehaviour behaviour)
        {

        }
        void OnTargetLoad(ImageTargetBaseBehaviour behaviour, ImageTrackerBaseBehaviour tracker, bool status)
        {

        }

        void OnTargetUnload(ImageTargetBaseBehaviour behaviour, ImageTrackerBaseBehaviour tracker, bool status)
        {

        }

    }
}

/*
 * When its image target is recognized, this handler tears down the model or card game left by an
 * earlier target. It then shows a four-picture choice panel built from an asset bundle and placed
 * under the UI root. The panel is loaded only if SanGuoUI has none registered for this target
 * name; otherwise the instance kept in a field is shown again. The choice panel's close callback
 * destroys the instance and resets SanGuoUI, so the following find starts a new load. Shared
 * statics on GameAnimationController and GuoBaoGameManager carry the current model and the current
 * UI prefab.
 */
using UnityEngine;

namespace EasyAR
{
    public class ChooseJigsaw : ImageTargetBehaviour
    {
        /// <summary>
        /// Filled in Awake from the object named "UI Root"; if none exists it stays null and the
        /// load callback returns before parenting the panel.
        /// </summary>
        protected UnityEngine.GameObject uiRoot;
        protected override void Awake()
        {
            base.Awake();
            // Only OnTargetFound does work; the other three subscribed handlers are empty.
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
        private WhichOne _wo;
        private GameObject _choose;
        void OnTargetFound(ImageTargetBaseBehaviour behaviour)
        {
            Messenger.Broadcast("SHODGUIDE", false, "clik2");
            // The target's name becomes the current model name before the previous model objects
            // are destroyed; Destroy takes effect at the end of the frame.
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

            // SanGuoUI keys its stored panel by target name, so a name it already holds skips the
            // load.
            if (SanGuoUI.Instance.HadPrefb(behaviour.Name) == false)
            {
                StartCoroutine(ComUtil.LoadResoures(Util.DataPath + "ThreeCountry/ChooseRight.assetbundle",
                (loadFile) =>
                {
                    AssetBundle bundle = loadFile.assetBundle;
                    _choose = Instantiate(bundle.Load("ChooseRight", typeof(GameObject))) as GameObject;
                    // Music stops only once the bundle has loaded and the panel is instantiated,
                    // so any earlier track plays through the load.
                    GuoBaoMusicManager.Instance.Stop();
                    // Passing false unloads the bundle's data but leaves the instantiated panel
                    // alive.
                    bundle.Unload(false);
                    if (uiRoot == null)
                        return;
                    GuoBaoGameManager._currentUIPrefab = _choose;

                    // The transform parent setter keeps world values, which is why local scale and
                    // position are reset just after reparenting.
                    _choose.transform.parent = uiRoot.transform;
					_choose.transform.localScale = Vector3.one;
					_choose.transform.localPosition = Vector3.zero;
                    _wo = _choose.GetComponent<global::WhichOne>();

                    string[] list = new string[] { "book2_pintu1", "book2_pintu2", "book2_pintu3", "book2_pintu4" };
                    // The list holds four picture keys and the answer argument is its second
                    // entry. The callback undoes the load: it destroys the panel, clears the field
                    // and SanGuoUI's record, and stops music.
                    _wo.InitData(LanguageManager.Instance.book2_2, 1, list, "book2_pintu2", (() =>
                    {
                        Destroy(_choose);
                        _choose = null;
                        SanGuoUI.Instance.resetPrefabName();
                        GuoBaoMusicManager.Instance.Stop();
                    }));

                    // Registration happens only after InitData, so a find before the load
                    // completes still sees HadPrefb as false and starts another load.
                    SanGuoUI.Instance.ChangeCurrentPrefb(_choose, behaviour.Name);

                    if (_wo != null)
                    {
                        _wo.Show();
                        // The buttons of the choice panel are switched on only by this callback
                        // handed to PlayMusic.
                        GuoBaoMusicManager.Instance.PlayMusic(MusicName.Book2_2, ((() =>
                        {
                            _wo.ButtonEnable(true);
                        })));
                    }
                })
                );
            }
            else
            {
                // Re-shows the panel this component kept from its own earlier load.
                _choose.SetActive(true);
            }
        }

        /// <summary>
        /// Losing the target leaves the panel as it is.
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

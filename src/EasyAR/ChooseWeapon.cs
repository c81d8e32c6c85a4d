/*
 * Image target that, when found, removes other models and the card game and shows a three-option
 * weapon picker from the ChooseRight bundle. It follows the same flow as the other target
 * behaviours: Awake hooks events and caches UI Root, the first found event loads and registers the
 * picker, and later ones re-show it. The option ids are book1_bingjia1 to book1_bingjia3, and
 * book1_bingjia3 is also passed alone to InitData. The completion callback destroys the picker,
 * clears _choose, resets SanGuoUI's prefab name and then stops the music.
 */
using UnityEngine;  
using EasyAR;

namespace EasyAR
{
    public class ChooseWeapon :ImageTargetBehaviour
    {
        /// <summary>
        /// UI parent resolved by name once in Awake; a null value stops setup after the picker is
        /// instantiated.
        /// </summary>
        protected GameObject uiRoot;
        WhichOne _wo;
        GameObject _choose;
        protected override void Awake()
        {
            base.Awake();
            TargetFound += OnTargetFound;
            TargetLost += OnTargetLost;

            TargetLoad += OnTargetLoad;
            TargetUnload += OnTargetUnload;
            uiRoot = GameObject.Find("UI Root");
        }
		protected override void Start ()
		{
			base.Start ();
		}
        void OnTargetFound(ImageTargetBaseBehaviour behaviour)
        {
            Messenger.Broadcast<bool, string>("SHODGUIDE", false, "clik2");
            // Makes this target the current model name and destroys leftover models before showing
            // the picker.
            GameAnimationController._currentModelName = behaviour.Name;
            if (GameAnimationController._currentModelObj != null)
            {
                Destroy(GameAnimationController._currentModelObj);
            }
            if (GuoBaoGameManager._currShowModel != null)
            {
                Destroy(GuoBaoGameManager._currShowModel);
            }
            GuoBaoARGameLogic logici = GameObject.FindObjectOfType<GuoBaoARGameLogic>();
            if (logici != null)
            {
                logici.hideCardGame();
            }
            GuoBaoARGameMain main = GameObject.FindObjectOfType<GuoBaoARGameMain>();
            if (main != null)
            {
                main.ShowBGMask(true);
            }
            if (main != null)
            {
                main.ShowBGMask(true);
            }
            Messenger.Broadcast("videoLost");
            // HadPrefb picks between a fresh bundle load and re-showing the stored picker.
            if (!SanGuoUI.Instance.HadPrefb(behaviour.Name))
            {
                StartCoroutine(ComUtil.LoadResoures(Util.DataPath + "ThreeCountry/ChooseRight.assetbundle", delegate(WWW loadFile)
                {
                    AssetBundle bundle = loadFile.assetBundle;
                    // The picker is loaded from the same bundle and prefab as the water target;
                    // only the data passed to InitData differs.
                    _choose = Instantiate(bundle.Load("ChooseRight", typeof(GameObject))) as GameObject;
                    // Music stops and the bundle unloads before the uiRoot check.
                    GuoBaoMusicManager.Instance.Stop();
                    bundle.Unload(false);
                    if (uiRoot == null)
                    {
                        return;
                    }
                    GuoBaoGameManager._currentUIPrefab = _choose;
                    _choose.transform.parent = uiRoot.transform;
                    _choose.transform.localScale = Vector3.one;
                    _choose.transform.localPosition = Vector3.zero;
                    _wo = _choose.GetComponent<WhichOne>();
                    string[] names = new string[3];
                    names[0] = "book1_bingjia1";
                    names[1] = "book1_bingjia2";
                    names[2] = "book1_bingjia3";
                    // whichWeapon supplies the question text; the callback destroys the UI instead
                    // of hiding it.
                    _wo.InitData(LanguageManager.Instance.whichWeapon, 0, names, "book1_bingjia3", delegate()
                    {
                        Destroy(_choose);
                        _choose = null;
                        SanGuoUI.Instance.resetPrefabName();
                        GuoBaoMusicManager.Instance.Stop();
                    });
                    // Registers the picker with SanGuoUI under this target's name.
                    SanGuoUI.Instance.ChangeCurrentPrefb(_choose, behaviour.Name);
                    if (_wo != null)
                    {
                        // Shows the picker; buttons are enabled only once the Book1_1 music
                        // callback runs.
                        _wo.Show();
                        GuoBaoMusicManager.Instance.PlayMusic(MusicName.Book1_1, delegate()
                        {
                            _wo.ButtonEnable(true);
                        });
                    }
                }));
            }
            else
            {
                // Re-activates the picker held in _choose.
                _choose.SetActive(true);
            }
        }
        /// <summary>
        /// The remaining tracking handlers are subscribed but empty.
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

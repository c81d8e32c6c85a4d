/*
 * Image target that, when found, removes other models and the card game and shows a three-option
 * picker loaded from the ChooseRight bundle. It hooks events in Awake and caches UI Root. On a
 * found event it either loads, parents and registers the picker with SanGuoUI, or re-shows the
 * stored one. InitData gets book1_xigua, one of the three option ids, as a separate argument. When
 * the picker calls back, the UI is destroyed rather than hidden, _choose is cleared and
 * SanGuoUI.resetPrefabName is called.
 */
using UnityEngine;  
using EasyAR;

namespace EasyAR
{
    public class ChooseWater :ImageTargetBehaviour
    {

        /// <summary>
        /// UI parent found by name once in Awake; if it is missing, a loaded picker is left
        /// unparented and uninitialised.
        /// </summary>
        protected GameObject uiRoot;
        GameObject _choose;
        WhichOne _wo;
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
            Messenger.Broadcast<bool,string>("SHODGUIDE", false,"clik2");
            // Takes over as the current model name and destroys the models other targets left,
            // before any UI is loaded.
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
            // HadPrefb decides between loading the bundle and re-showing the picker from an
            // earlier find.
            if (!SanGuoUI.Instance.HadPrefb(behaviour.Name))
            {
                StartCoroutine(ComUtil.LoadResoures(Util.DataPath + "ThreeCountry/ChooseRight.assetbundle", delegate(WWW loadFile)
                {
                    AssetBundle bundle = loadFile.assetBundle;
                    _choose = Instantiate(bundle.Load("ChooseRight", typeof(GameObject))) as GameObject;
                    // Music stops before the uiRoot check, so it stops even when the picker cannot
                    // be placed.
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
                    // Three option ids shown by the picker; book1_xigua is also passed on its own
                    // to InitData.
                    string[] names = new string[3];
                    names[0] = "book1_baozi";
                    names[1] = "book1_xigua";
                    names[2] = "book1_jitui";
                    // Unlike the soldier picker, this callback destroys the UI and nulls _choose
                    // instead of deactivating it.
                    _wo.InitData(LanguageManager.Instance.whichWater, 0, names, "book1_xigua", delegate()
                    {
                        GuoBaoMusicManager.Instance.Stop();
                        Destroy(_choose);
                        _choose = null;
                        SanGuoUI.Instance.resetPrefabName();
                    });
                    // Registers the new picker under this target's name, the key HadPrefb checks
                    // on later finds.
                    SanGuoUI.Instance.ChangeCurrentPrefb(_choose, behaviour.Name);
                    if (_wo != null)
                    {
                        // Show runs first; the buttons stay disabled until the Book1_2 music
                        // callback enables them.
                        _wo.Show();
                        GuoBaoMusicManager.Instance.PlayMusic(MusicName.Book1_2, delegate()
                        {
                            _wo.ButtonEnable(true);
                        });
                    }
                }));
            }
            else
            {
                // Re-activates the picker stored in _choose.
                _choose.SetActive(true);
            }
        }
        /// <summary>
        /// Lost, load and unload are subscribed but take no action.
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

/*
 * Image target that, when the camera finds it, removes the models and card game left by other
 * content and shows a four-option picker loaded from the ChooseOne asset bundle. Awake hooks the
 * tracking events and caches the UI Root object; only the found event does any work. When
 * SanGuoUI.HadPrefb reports nothing for this target's name, the bundle is loaded, instantiated
 * under UI Root and registered with SanGuoUI under that name. Otherwise the picker kept in _choose
 * is re-shown. Choosing an option plays a clip on the scene's GameAnimationController and hides
 * the picker.
 */
using UnityEngine;  
using EasyAR;

namespace EasyAR
{
    public class ChooseSoldier :ImageTargetBehaviour
    {

        /// <summary>
        /// Parent for the picker, looked up by name once in Awake, so a UI Root created later is
        /// not seen.
        /// </summary>
        protected GameObject uiRoot;
        ChooseOne _co;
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
            Messenger.Broadcast<bool,string>("SHODGUIDE", false,"clik2");
            // Records this target as the current model name, then destroys the model objects held
            // by the animation controller and game manager, so only this target's content stays on
            // screen.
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
            // HadPrefb chooses between loading the bundle and re-showing the picker kept from an
            // earlier find.
            if (!SanGuoUI.Instance.HadPrefb(behaviour.Name))
            {
                // Loading is asynchronous: the callback runs once the bundle has been read, so
                // OnTargetFound returns before the picker exists.
                StartCoroutine(ComUtil.LoadResoures(Util.DataPath + "ThreeCountry/ChooseOne.assetbundle", delegate(WWW loadFile)
                {
                    AssetBundle bundle = loadFile.assetBundle;
                    _choose = Instantiate(bundle.Load("ChooseOne", typeof(GameObject))) as GameObject;
                    // Unload(false) frees the bundle but keeps the copy already instantiated from
                    // it.
                    bundle.Unload(false);
                    GuoBaoMusicManager.Instance.Stop();
                    // Without UI Root the picker stays instantiated but is never parented,
                    // registered or initialised.
                    if (uiRoot == null)
                    {
                        return;
                    }
                    GuoBaoGameManager._currentUIPrefab = _choose;
                    _choose.transform.parent = uiRoot.transform;
                    _choose.transform.localScale = Vector3.one;
                    _choose.transform.localPosition = Vector3.zero;
                    _co = _choose.GetComponent<ChooseOne>();
                    // Option ids passed to the picker. The callback maps each id to a clip; for
                    // example, book1_jijia2 plays C. Any other id plays nothing but still hides
                    // the picker.
                    string[] images = new string[4];
                    images[0] = "book1_jijia1";
                    images[1] = "book1_jijia2";
                    images[2] = "book1_jijia3";
                    images[3] = "book1_jijia4";
                    _co.InitData(LanguageManager.Instance.fightWho, 0, images, delegate(string chooseStr)
                    {
                        GuoBaoMusicManager.Instance.Stop();
                        GameAnimationController ga = GameObject.FindObjectOfType<GameAnimationController>();
                        if (ga != null)
                        {
                            switch (chooseStr)
                            {
                                case "book1_jijia1":
                                    {
                                        ga.playAnimation("A");
                                    }
                                    break;
                                case "book1_jijia2":
                                    {
                                        ga.playAnimation("C");
                                    }
                                    break;
                                case "book1_jijia3":
                                    {
                                        ga.playAnimation("D");
                                    }
                                    break;
                                case "book1_jijia4":
                                    {
                                        ga.playAnimation("E");
                                    }
                                    break;
                            }
                        }
                        _choose.SetActive(false);
                    });
                    // Registers the picker with SanGuoUI under this target's name, the same key
                    // HadPrefb is asked about on the next find.
                    SanGuoUI.Instance.ChangeCurrentPrefb(_choose, behaviour.Name);
                    if (_co != null)
                    {
                        // Buttons are enabled only from the callback that PlayMusic is given for
                        // Book1_4, so input waits for that callback.
                        GuoBaoMusicManager.Instance.PlayMusic(MusicName.Book1_4, delegate()
                        {
                            _co.ButtonEnable(true);
                        });
                    }
                }));
            }
            else
            {
                // Re-shows the picker this instance stored in _choose during an earlier load.
                _choose.SetActive(true);
            }
        }
        /// <summary>
        /// The lost, load and unload events are subscribed in Awake but do nothing here.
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

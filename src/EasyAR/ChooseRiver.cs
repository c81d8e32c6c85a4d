/*
 * Handles one image target. On recognition it removes the previous target's model and card game,
 * then loads a three-option choice panel from an asset bundle and places it under the UI root.
 * SanGuoUI remembers the panel by target name, so a repeat find re-shows the stored instance
 * instead of reloading. The panel's close callback destroys it and resets that record, which makes
 * the next find load afresh. Statics on GameAnimationController and GuoBaoGameManager hold the
 * model and UI prefab that this handler replaces.
 */
using UnityEngine;

namespace EasyAR
{
    public class ChooseRiver : ImageTargetBehaviour
    {
        /// <summary>
        /// Null when no object named "UI Root" exists at Awake; the load callback then stops before
        /// placing or registering the panel.
        /// </summary>
        protected UnityEngine.GameObject uiRoot;
        protected override void Awake()
        {
            base.Awake();
            // Subscriptions are made after base.Awake; the lost, load and unload handlers have
            // empty bodies.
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
        private void OnTargetFound(ImageTargetBaseBehaviour behaviour)
        {
            Messenger.Broadcast("SHODGUIDE", false, "clik2");
            // Stores this target as current and schedules the earlier model objects for
            // destruction at the end of the frame.
            GameAnimationController._currentModelName = behaviour.Name;
			if(GameAnimationController._currentModelObj != null)
			{
				GameObject.Destroy(GameAnimationController._currentModelObj);
			}
			if(GuoBaoGameManager._currShowModel != null)
			{
				GameObject.Destroy(GuoBaoGameManager._currShowModel);		
			}
			GuoBaoARGameLogic _logic = GameObject.FindObjectOfType<GuoBaoARGameLogic>();
			if(_logic != null)
			{
				_logic.hideCardGame();
			}
			GuoBaoARGameMain _main = GameObject.FindObjectOfType<GuoBaoARGameMain>();
			if(_main != null)
			{
				_main.ShowBGMask(true);
			}
			
			if(_main != null)
			{
				_main.ShowBGMask(true);
			}
			
			Messenger.Broadcast("videoLost");
            
            // Loading happens only when SanGuoUI has no panel recorded under this target name.
            if (SanGuoUI.Instance.HadPrefb(behaviour.Name) == false)
            {
                // The bundle loads in a coroutine, and the lambda runs when it finishes, after
                // this method has returned.
                StartCoroutine(ComUtil.LoadResoures(Util.DataPath + "ThreeCountry/ChooseRight.assetbundle",
                (loadFile) =>
                {
                    AssetBundle bundle = loadFile.assetBundle;
                    _choose = Instantiate(bundle.Load("ChooseRight", typeof(GameObject))) as GameObject;
                    GuoBaoMusicManager.Instance.Stop();
                    // Unloading with false keeps the instantiated panel while dropping the
                    // bundle's data.
                    bundle.Unload(false);
                    if (uiRoot == null)
                        return;
					GuoBaoGameManager._currentUIPrefab = _choose;
                    // Reparenting keeps the world transform, so local scale and position are reset
                    // next. The panel is then activated explicitly before use.
                    _choose.transform.parent = uiRoot.transform;
					_choose.transform.localScale = Vector3.one;
					_choose.transform.localPosition = Vector3.zero;
					_choose.SetActive(true);
                    _wo = _choose.GetComponent<global::WhichOne>();
					
					string[] list = new string[] {"book3_hequ1", "book3_hequ2", "book3_hequ3" };
                    // The answer argument is the list's first entry, and the number passed is 2.
                    // The close callback destroys the panel and resets SanGuoUI so HadPrefb
                    // becomes false again.
                    _wo.InitData(LanguageManager.Instance.book3_4, 2, list, "book3_hequ1", (() =>
                    {
                        Destroy(_choose);
                        _choose = null;
                        SanGuoUI.Instance.resetPrefabName();
						GuoBaoMusicManager.Instance.Stop();
                    }));

                    SanGuoUI.Instance.ChangeCurrentPrefb(_choose, behaviour.Name);

                    if (_wo != null)
                    {
                        _wo.Show();
                        // Buttons are enabled by the callback given to PlayMusic, not when Show
                        // runs.
                        GuoBaoMusicManager.Instance.PlayMusic(MusicName.Book3_4, ((() =>
                        {
                            _wo.ButtonEnable(true);
                        })));
                    }
                })
                );
            }
            else
            {
                // Re-activates the panel this component stored when SanGuoUI reports one for this
                // name.
                _choose.SetActive(true);
            }
        }

        /// <summary>
        /// No hiding happens on loss; the panel stays until closed.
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

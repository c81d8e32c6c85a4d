/*
 * Responds to recognition of one image target. It clears whatever model or card game is on screen,
 * then shows a three-way picture choice panel loaded from an asset bundle and placed under the
 * scene's UI root. SanGuoUI tracks the panel by target name: the first find loads it, and a later
 * find re-shows the instance this component stored. Closing the panel destroys it and clears
 * SanGuoUI's record, so the next find loads it again. Statics on GameAnimationController and
 * GuoBaoGameManager hold the current model and UI prefab that each of these target handlers
 * replaces.
 */
using UnityEngine;

namespace EasyAR
{
    public class ChooseBlock : ImageTargetBehaviour
    {
        /// <summary>
        /// Looked up by name in Awake and null when the scene has no object called "UI Root"; in
        /// that case a loaded panel is left unparented and unregistered.
        /// </summary>
        protected UnityEngine.GameObject uiRoot;
        protected override void Awake()
        {
            base.Awake();
            // Of the four handlers attached here, only OnTargetFound has a body.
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
            // Records this target as current, then destroys the model and the shown model left by
            // whichever target was found before.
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

            if (SanGuoUI.Instance.HadPrefb(behaviour.Name) == false)
            {
                // Music stops here, before the bundle load starts, so the old track is silent
                // while the bundle loads.
                GuoBaoMusicManager.Instance.Stop();
                // The load is asynchronous, so the lambda runs after OnTargetFound has already
                // returned.
                StartCoroutine(ComUtil.LoadResoures(Util.DataPath + "ThreeCountry/ChooseRight.assetbundle",
                (loadFile) =>
                {
                    AssetBundle bundle = loadFile.assetBundle;
                    _choose = Instantiate(bundle.Load("ChooseRight", typeof(GameObject))) as GameObject;
                    // Unload(false) frees the bundle but keeps the panel already instantiated from
                    // it, so each fresh load opens the bundle again.
                    bundle.Unload(false);
                    if (uiRoot == null)
                        return;
					GuoBaoGameManager._currentUIPrefab = _choose;
					
                    // Setting parent keeps the world transform, so scale and local position are
                    // reset right after to sit the panel at the UI root's origin at unit scale.
                    _choose.transform.parent = uiRoot.transform;
					_choose.transform.localScale = Vector3.one;
					_choose.transform.localPosition = Vector3.zero;
                    _wo = _choose.GetComponent<global::WhichOne>();
					
					string[] list = new string[] {"book2_jimu1", "book2_jimu2", "book2_jimu3" };
                    // The answer argument is the second entry of the list. The closing callback
                    // destroys the panel, nulls the field and resets SanGuoUI, so HadPrefb is
                    // false on the next find.
                    _wo.InitData(LanguageManager.Instance.book2_4, 1, list, "book2_jimu2", (() =>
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
                        // The choice buttons are enabled only through this PlayMusic callback.
                        GuoBaoMusicManager.Instance.PlayMusic(MusicName.Book2_4, ((() =>
                        {
                            _wo.ButtonEnable(true);
                        })));
                    }
                })
                );
            }
            else
            {
                // Runs when SanGuoUI already holds a panel for this name, and re-activates the
                // stored instance instead of loading another.
                _choose.SetActive(true);
            }
        }

        /// <summary>
        /// Nothing here hides the panel when tracking is lost; it stays until its close callback
        /// runs.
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

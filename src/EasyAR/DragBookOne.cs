/*
 * Clears the model or card game left by an earlier image target once this target is recognized. It
 * then shows a drag-and-drop matching panel loaded from an asset bundle and placed under the UI
 * root. The panel is filled with three pairs of item keys. SanGuoUI tracks the panel by target
 * name: the first find loads it, a later one re-shows the stored instance, and a null result from
 * the panel's callback destroys it and resets that record. The current model and UI prefab live in
 * statics on GameAnimationController and GuoBaoGameManager.
 */
using UnityEngine;
using System.Collections.Generic;

namespace EasyAR
{
    public class DragBookOne : ImageTargetBehaviour
    {
        /// <summary>
        /// Looked up by name during Awake; if absent, the load callback returns right after
        /// instantiating, leaving the panel unplaced.
        /// </summary>
        protected UnityEngine.GameObject uiRoot;

        protected override void Awake()
        {
            base.Awake();
            // Only the found handler has a body among the four attached here.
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

        GameObject _drag;
        DragDrop _dd;
        void OnTargetFound(ImageTargetBaseBehaviour behaviour)
        {
            Messenger.Broadcast("SHODGUIDE", false, "clik2");
            // Sets the current model name to this target and destroys both previously shown model
            // objects, effective at frame end.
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
            
            // A panel SanGuoUI already holds for this name is reused instead of loading the bundle
            // again.
            if (SanGuoUI.Instance.HadPrefb(behaviour.Name) == false)
            {
                // The callback runs once the coroutine has loaded the bundle, which is after
                // OnTargetFound has returned.
                StartCoroutine(ComUtil.LoadResoures(Util.DataPath + "ThreeCountry/DragDrop.assetbundle",
                (loadFile) =>
                {
                    AssetBundle bundle = loadFile.assetBundle;
                    _drag = Instantiate(bundle.Load("DragDrop", typeof(GameObject))) as GameObject;
                    GuoBaoMusicManager.Instance.Stop();
                    // The bundle is released with false, keeping the instantiated panel intact.
                    bundle.Unload(false);
                    if (uiRoot == null)
                        return;
					GuoBaoGameManager._currentUIPrefab = _drag;
					
                    // Parenting keeps world values, so local scale and position are reset to
                    // centre the panel on the UI root at unit scale.
                    _drag.transform.parent = uiRoot.transform;
					_drag.transform.localScale = Vector3.one;
					_drag.transform.localPosition = Vector3.zero;
                    _dd = _drag.GetComponent<global::DragDrop>();
                    // Each array is one pair, so the panel gets three pairs of item keys in this
                    // order.
                    List<string[]> list = new List<string[]>();
                    string[] data = new string[] { "book1_jianba", "book1_gong" };
                    list.Add(data);
					data = new string[] { "book1_chahu", "book1_jiubei" };
                    list.Add(data);
					data = new string[] { "book1_caochuan", "book1_jiang" };
                    list.Add(data);
					
                    // Only a null string from the panel triggers teardown: music stops, the panel
                    // is destroyed and SanGuoUI is reset so the next find reloads. Any non-null
                    // string is ignored here.
                    _dd.InitData(LanguageManager.Instance.bookOneDrag, 0, list, (str) =>
                    {

                        if (str == null)
                        {
							GuoBaoMusicManager.Instance.Stop();
                            Destroy(_drag);
                            _drag = null;
                            SanGuoUI.Instance.resetPrefabName();
                        }


                    });

                    // Recording the panel under the target name is what makes HadPrefb true on
                    // later finds.
                    SanGuoUI.Instance.ChangeCurrentPrefb(_drag, behaviour.Name);

                    if (_dd != null)
                    {
                        _dd.Show(2);
                        // No callback is passed, so nothing further waits on this track.
                        GuoBaoMusicManager.Instance.PlayMusic(MusicName.Book1_3);
                    }
                })
                );
            }
            else
            {
                // Shows again the panel this component stored from its earlier load.
                _drag.SetActive(true);
            }
        }

        /// <summary>
        /// Losing the target leaves the panel untouched.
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

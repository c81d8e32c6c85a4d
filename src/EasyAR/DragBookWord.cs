/*
 * Once its image target is seen, this handler clears the model or card game left from an earlier
 * target. It then shows a drag-and-drop panel from an asset bundle under the UI root. The panel is
 * filled with three pairs in which the second key is the first with "1" appended. SanGuoUI holds
 * the panel by target name, so repeat finds re-show the stored instance. A null result from the
 * panel destroys it and resets that record for a fresh load next time. Statics on
 * GameAnimationController and GuoBaoGameManager carry the current model and UI prefab.
 */
using UnityEngine;
using System.Collections.Generic;

namespace EasyAR
{
    public class DragBookWord : ImageTargetBehaviour
    {
        /// <summary>
        /// Resolved by name in Awake; null if no "UI Root" exists, which makes the load callback
        /// stop before placing the panel.
        /// </summary>
        protected UnityEngine.GameObject uiRoot;
        protected override void Awake()
        {
            base.Awake();
            // The found handler is the only one of the four subscriptions with a body.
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
            // Makes this target the current model and queues the earlier model objects for
            // destruction at frame end.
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
            
            // SanGuoUI decides by target name whether a load is needed; a name it already holds
            // falls through to the else branch.
            if (SanGuoUI.Instance.HadPrefb(behaviour.Name) == false)
            {
                // The bundle loads asynchronously, so this lambda runs after OnTargetFound has
                // returned.
                StartCoroutine(ComUtil.LoadResoures(Util.DataPath + "ThreeCountry/DragDrop.assetbundle",
                (loadFile) =>
                {
                    AssetBundle bundle = loadFile.assetBundle;
                    _drag = Instantiate(bundle.Load("DragDrop", typeof(GameObject))) as GameObject;
                    // The bundle is unloaded before music stops; with false, the instantiated
                    // panel survives the unload.
                    bundle.Unload(false);
                    GuoBaoMusicManager.Instance.Stop();
                    if (uiRoot == null)
                        return;
                    GuoBaoGameManager._currentUIPrefab = _drag;
					
                    // Because assigning parent preserves world transform, local scale and position
                    // are set right after to fit the panel to the UI root.
                    _drag.transform.parent = uiRoot.transform;
					_drag.transform.localScale = Vector3.one;
					_drag.transform.localPosition = Vector3.zero;
                    _dd = _drag.GetComponent<global::DragDrop>();
                    // Three pairs are built, each a base key and the same key with "1" appended,
                    // passed in this order.
                    List<string[]> list = new List<string[]>();
                    string[] data = new string[] { "book2_gaoai", "book2_gaoai1" };
                    list.Add(data);
					data = new string[] { "book2_pangshou", "book2_pangshou1" };
                    list.Add(data);
					data = new string[] { "book2_zhengfan", "book2_zhengfan1" };
                    list.Add(data);
					
                    // A null string from the panel is the teardown signal: music stops, the panel
                    // is destroyed and SanGuoUI is reset. Other strings are ignored here.
                    _dd.InitData(LanguageManager.Instance.book2_3, 1, list, (str) =>
                    {

                        if (str == null)
                        {
                            GuoBaoMusicManager.Instance.Stop();
                            Destroy(_drag);
                            _drag = null;
                            SanGuoUI.Instance.resetPrefabName();
                        }
                    });
                    // Registers the panel under the target name so later finds skip the load.
                    SanGuoUI.Instance.ChangeCurrentPrefb(_drag, behaviour.Name);

                    if (_dd != null)
                    {
                        _dd.Show(2);
                        // No completion callback is passed with this track.
                        GuoBaoMusicManager.Instance.PlayMusic(MusicName.Book2_3);
                    }
                })
                );
            }
            else
            {
                // Shows the panel this component stored on its earlier load.
                _drag.SetActive(true);
            }
        }

        /// <summary>
        /// Losing the target leaves the panel in place.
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

/*
 * Creates the game manager object with its logic and audio, asks the config manager for a version
 * check, and on the result loads each UI panel from server or local storage.
 */
using UnityEngine;
using System.Collections.Generic;

public class StartGuoBaoARGame : MonoBehaviour
{
		GuoBaoARGameLogic _gameLogic;
		GuoBaoARconfigFileManager _configFileManager;

		private void Awake ()
		{  
				GameObject obj = new GameObject ("GuoBaoARGameManager");
				obj.AddComponent<AudioSource> ();
				_gameLogic = obj.AddComponent<GuoBaoARGameLogic> ();
				_configFileManager = GuoBaoARconfigFileManager.getInstance ();
				_configFileManager.getConfigResult ();
		}

		void OnEnable ()
		{
				GuoBaoARconfigFileManager.getResult += baseLoadConfigCallBack;
    
		}

		void OnDisable ()
		{
				GuoBaoARconfigFileManager.getResult -= baseLoadConfigCallBack;
		}

		public void baseLoadConfigCallBack (List<string> resultList)
		{
				Debug.Log ("配置文件匹配结果：" + resultList.Count);
		
				if (resultList.Count > 0) {
						// Server keys listed in the result load from the server and the rest load
						// locally, and then the local version file is updated.
						foreach (string item in _configFileManager._serverResVersion.Keys) {
								if (resultList.Contains (item)) {
										// The panel name is the key up to its first dot, so a.b
										// gives a, and a key with no dot makes Substring throw.
										GuoBaoARGameUIManager.getInstance ().loadUIPanelResource (item.Substring (0, item.IndexOf (".")), GuoBaoARGameLogic.ResourcePathState.SERVER);
								} else {
										GuoBaoARGameUIManager.getInstance ().loadUIPanelResource (item.Substring (0, item.IndexOf (".")), GuoBaoARGameLogic.ResourcePathState.LOCAL);

								}
						}
						_configFileManager.UpdateLocalVersionFile ();
				} else {
						Debug.Log ("本地配置文件。" + _configFileManager._localResVersion.Count);
						// An empty result falls back to the local version keys, and when there are
						// none only a log message is written.
						if (_configFileManager._localResVersion.Count == 0) {
								Debug.Log ("请链接网络。。。。。");
						} else {
				
								foreach (string item in _configFileManager._localResVersion.Keys) {

										GuoBaoARGameUIManager.getInstance ().loadUIPanelResource (item.Substring (0, item.IndexOf (".")), GuoBaoARGameLogic.ResourcePathState.LOCAL);

								}
						}
				}
		}
}

/*
 * Bootstraps the bookshelf scene: on Awake it loads the bookshelf UI asset bundle, instantiates
 * the panel under "UI Root", attaches UIBookShelfPanel and unloads the bundle while keeping the
 * instance.
 */
using UnityEngine;
using System.Collections;

public class bookShelfStarup : MonoBehaviour {

	public void Awake(){
		StartCoroutine (load ());
	}

	IEnumerator load(){
		Debug.Log (Util.DataPath);
		yield return StartCoroutine (ComUtil.LoadResoures (Util.DataPath + "uiprefabs/bookShelf/UIBookShelfPanel.assetbundle", (WWW loadFile) => {
			AssetBundle ab = loadFile.assetBundle;
			GameObject go = Util.LoadAsset (ab, "UIBookShelfPanel");
			GameObject obj = Instantiate (go) as GameObject;
			Util.SetTransform (obj, GameObject.Find ("UI Root"));
			obj.AddComponent<UIBookShelfPanel>();
			ab.Unload (false);
		}));
	}
}

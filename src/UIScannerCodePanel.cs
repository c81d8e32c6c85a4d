/*
 * Return button and Escape key both leave this panel for one of two scenes, chosen by a flag on
 * GameManager.
 */
using UnityEngine;

public class UIScannerCodePanel : SingletonMonoBase<UIScannerCodePanel>,UIMgr.ILoadUIListener {

	void Start(){
		Debug.Log ("uiscannercodepanel.......");
		UIEventListener.Get(this.transform.FindChild("return").gameObject).onClick = OnClickBtn;
	}

	void OnClickBtn(GameObject go){
		if (GameManager.isCloudAROrBookShelfEnter) {
			Application.LoadLevel(SceneName.BookShelft);
		} else{
			Application.LoadLevel (SceneName.CloudAR);
		}
	}


	void Update(){
		if (Input.GetKeyUp(KeyCode.Escape)) {
			// The clicked object is unused, so passing null is fine.
			OnClickBtn(null);
		}
	}
	public void FiniSh (BaseUI ui)
	{
	}
	public void Failure(){

	}
}

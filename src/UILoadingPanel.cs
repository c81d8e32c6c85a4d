/*
 * Single loading panel. OnInstance creates it from a prefab under "UI Root" when none exists, and
 * Awake also records any instance already in the scene.
 */
using UnityEngine;
using System;
public class UILoadingPanel : MonoBehaviour {
	public static UILoadingPanel _instance;
	public UILabel TextPer;

	public static UILoadingPanel OnInstance(){
		if(_instance == null){
			GameObject slidingbtn = UnityEngine.Object.Instantiate(Resources.Load("uiprefabs/UILoadingPanel")) as GameObject;
			slidingbtn.name = "UILoadingPanel";
			slidingbtn.transform.parent = GameObject.Find("UI Root").transform;
			slidingbtn.transform.localPosition = Vector3.zero;
			slidingbtn.transform.localScale = Vector3.one;
			_instance = slidingbtn.GetComponent<UILoadingPanel>();

		}
		return _instance;
	}

	void Awake() {
		_instance = this;
		// The percentage label stays hidden until OnShowToPer is first called.
		TextPer.gameObject.SetActive (false);
	}
	
	public void OnShow(float yposistion = 0){
		// Zero means keep the current position. OnHide resets the position, so a shifted panel
		// does not stay shifted next time.
		if (yposistion != 0) {
			gameObject.transform.localPosition = new Vector3(0,yposistion,0);
		}
		gameObject.SetActive (true);
	}

	public void OnHide(){
		gameObject.transform.localPosition = Vector3.zero;
		gameObject.SetActive (false);
	}

	public void OnShowToPer(int per){
		if (!TextPer.gameObject.activeSelf) {
			TextPer.gameObject.SetActive(true);
		}
		TextPer.text = per + "%";
	}
}

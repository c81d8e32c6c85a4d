using UnityEngine;

/// <summary>
/// Login prompt. Confirm clears Constance.isSkip and GameManager.isWanYiWan and returns to the main
/// scene, whose start shows the login; close only removes the popup.
/// </summary>
public class UILoginPopupPanel : MonoBehaviour {
	

	private GameObject sureBtn;
	private GameObject closeBtn;

	void Start () 
	{
		sureBtn = transform.FindChild("okBtn").gameObject;
		closeBtn = transform.FindChild("closeBtn").gameObject;
		UIEventListener.Get(sureBtn).onClick = OnClickSureBtn;
		UIEventListener.Get(closeBtn).onClick = OnClickCloseBtn;
	}

	void OnClickCloseBtn(GameObject go)
	{
		Destroy(gameObject);
	}
	void OnClickSureBtn(GameObject go)
	{
		Constance.isSkip = false;
		GameManager.isWanYiWan = false;
		Application.LoadLevel(SceneName.Main);
	}

}

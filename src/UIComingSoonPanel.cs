/*
 * Placeholder panel whose cancel sprite switches back to the main panel. FiniSh hides this panel.
 */
using UnityEngine;

public class UIComingSoonPanel : SingletonMonoBase<UIComingSoonPanel>, UIMgr.ILoadUIListener  {

	public UISprite cancelSprite;
	// Use this for initialization
	void Start () {
		UIEventListener.Get(cancelSprite.gameObject).onClick=OnCancel;
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	#region"按钮事件"
	public void OnCancel(GameObject go)
	{
		// Passes this panel as the ILoadUIListener for loading the main panel.
		UIMgr.Instance.ShowUI(UIPanelName.UIMainPanel, typeof(UIMainPanel), this, null, false);
	}
	#endregion

	#region"后续加载完刷新其他东西"
	public void FiniSh(BaseUI ui)
	{
		
		UIMgr.Instance.HideUI (UIPanelName.UIComingSoonPanel);
	}

	public void Failure()
	{
		
	}
	#endregion
}

/*
 * Singleton popup whose two buttons share one click handler. The button named "cancel" only
 * destroys the popup through UIMgr; any other button destroys it, sets Constance.goBackPanel to
 * UIARLeYuanPanel and loads the main scene. Escape just destroys it.
 */
using UnityEngine;

public class UIPopUpWindow : SingletonMonoBase<UIPopUpWindow>, UIMgr.ILoadUIListener {

    public UISprite cancelBtn;
    public UISprite closeBtn;


    void Start()
    {
        UIEventListener.Get(cancelBtn.gameObject).onClick = OnClickBtn;
        UIEventListener.Get(closeBtn.gameObject).onClick = OnClickBtn;
    }
    void OnClickBtn(GameObject go)
    {
        if (go.name.Equals("cancel"))
        {
            UIMgr.Instance.DestroyUI(UIPanelName.UIPopUpWindow);
        }
		else
		{
			OnCancel();
			Constance.goBackPanel = UIPanelName.UIARLeYuanPanel;
			Application.LoadLevel(SceneName.Main);
		}
    }

	void Update()
	{
		if (Input.GetKeyUp (KeyCode.Escape)) {
			OnCancel();
		}
	}

	void OnCancel()
	{
		UIMgr.Instance.DestroyUI(UIPanelName.UIPopUpWindow);
	}

    public void FiniSh(BaseUI ui)
    {
    }

    public void Failure()
    {
    }
}

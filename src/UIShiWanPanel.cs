/*
 * Trial panel whose four sprites share one click handler that dispatches on the clicked object's
 * name, either showing another panel, opening a web page or loading a scene.
 */
using UnityEngine;

public class UIShiWanPanel : SingletonMonoBase<UIShiWanPanel>,UIMgr.ILoadUIListener {

	public UISprite return_Sprite;
	public UISprite kapian_WebSite;
	public UISprite fenlelix_WebSite;
	public UISprite next_Sprite;

	// Use this for initialization
	void Start () {
		UIEventListener.Get (return_Sprite.gameObject).onClick = OnClickBtn;
		UIEventListener.Get (kapian_WebSite.gameObject).onClick = OnClickBtn;
		UIEventListener.Get (fenlelix_WebSite.gameObject).onClick = OnClickBtn;
		UIEventListener.Get (next_Sprite.gameObject).onClick = OnClickBtn;
	}

	private void OnClickBtn(GameObject go){
		// Cases match the GameObject names, not the field names; a renamed object falls through
		// and does nothing.
		switch (go.name) {
			case "return_Sprite":
				UIMgr.Instance.ShowUI(UIPanelName.UIARLeYuanPanel, typeof(UIARLeYuanPanel),this);
				break;
			case "kapian_WebSite":
				Application.OpenURL("http://products.example/products_show205.html");
				break;
			case "fenlelix_WebSite":
				Application.OpenURL("http://products.example/products_show205.html");
				break;
			case "next_Sprite":
				Application.LoadLevel("tutuletest");
				break;
		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void FiniSh (BaseUI ui)
	{
		UIMgr.Instance.HideUI (UIPanelName.UIShiWanPanel);
	}
	public void Failure(){

	}
}

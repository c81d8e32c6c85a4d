/*
 * Shows the protocol panel, which UIManager loads from "setting/UIProtocalPanel". The cancel
 * button or Escape makes UIManager go back and shows the register panel again.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIProtocalPanel : MonoBehaviour {

	public UIProtocalPanel ()
	{
	}

	private UISprite topBG;
	private UISprite cancel;
	public static void load ()
	{
		UIManager.getInstance().loadPanel("setting/UIProtocalPanel");
	}
	private void Start(){
		topBG = transform.FindChild("top").GetComponent<UISprite>();
		cancel = transform.FindChild("top/cancel").GetComponent<UISprite>();
		UIEventListener.Get (cancel.gameObject).onClick = OnCancel;
	}
	private void OnCancel (GameObject go)
	{
		UIManager.getInstance().goBack();
		register.OnInstance ().OnShow ();
	}
	public void OnShow(){
		gameObject.SetActive (true);
	}
	public void OnHide(){
		gameObject.SetActive(false);
	}
	private void Update(){
		if(Input.GetKeyUp(KeyCode.Escape))
			OnCancel(null);
	}
}

/*
 * Drives the About panel. Start wires the cancel sprite under top/cancel and a scene object named
 * website to click handlers. Cancel or the Escape key reopens the settings panel and destroys this
 * panel's object. The website button opens the site in the browser only when the network is
 * reachable.
 */
using UnityEngine;

public class UIAboutPanel : SingletonMonoBase<UIAboutPanel>, UIMgr.ILoadUIListener
{
	UISprite cancel;

	UISprite top;

	UISprite website;

	public void OnShow()
	{
		this.gameObject.SetActive(true);
	}

	void OnHide()
	{
		this.gameObject.SetActive(false);
	}
	// Use this for initialization
	void Start()
	{

		GameObject ui_root = GameObject.Find("UI Root");
		cancel = transform.FindChild("top/cancel").GetComponent<UISprite>();

		UIEventListener.Get(cancel.gameObject).onClick += OnCancel;
		// GameObject.Find searches the whole scene for an active object by name; if none is named
		// website, the GetComponent call throws.
		website = GameObject.Find("website").GetComponent<UISprite>();

		UIEventListener.Get(website.gameObject).onClick += OnClickwebsite;
	}


	void OnClickwebsite(GameObject go)
	{
		if (Application.internetReachability == NetworkReachability.NotReachable)
		{
			UIManager.getInstance().showTextTips("请打开网络后再试", 2f);
			return;
		}
		Application.OpenURL("http://selvirel.example/m/");
	}
	public void OnCancel(GameObject go)
	{
		UISettingPanel.Instance.OnShow();
		Destroy(this.gameObject);
	}

	// Update is called once per frame
	void Update()
	{
		if (Input.GetKeyUp(KeyCode.Escape))
		{
			// Passes null because OnCancel never uses its argument.
			OnCancel(null);
		}
	}

	public void FiniSh(BaseUI ui)
	{
		Log.Debug(ui.name);
	}

	public void Failure()
	{
	}
}

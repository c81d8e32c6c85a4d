/*
 * Opens a fixed web page in the browser, or shows a text tip instead when the device has no
 * network.
 */
using UnityEngine;

public class GameCardLinkUI : MonoBehaviour {

	public void openWebsite()
	{
        if (Application.internetReachability == NetworkReachability.NotReachable)
        {
            UIManager.getInstance().showTextTips("请打开网络后再试", 2, -330);
            return;
        }
		Application.OpenURL("http://www.vendor.example/productdemo.html");
	}
}

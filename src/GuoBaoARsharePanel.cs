/*
 * Connects the share panel's three sprites to click handlers in Start. The retake button hides the
 * share panel through the UI manager singleton, and the two share buttons pass the matching
 * channel to GuoBaoARShareGame.
 */
using UnityEngine;

public class GuoBaoARsharePanel : MonoBehaviour {

    public UISprite _reCamera;
    public UISprite _weixin;
    public UISprite _circle;
    public UITexture _photo;
    GuoBaoARGameUIManager _uimanager;
	void Start () {
        // The handlers are added with +=, so each time Start runs another subscription is added.
        // All three sprites must be assigned before Start.
        UIEventListener.Get(_reCamera.gameObject).onClick += OnclckReTakeBtn;
        UIEventListener.Get(_weixin.gameObject).onClick += OnclckWEIXINBtn;
        UIEventListener.Get(_circle.gameObject).onClick += OnclckCIRCLEBtn;
        _uimanager = GuoBaoARGameUIManager.getInstance();
    }
	
	// Update is called once per frame
	void Update () {
	
	}
    public void OnclckReTakeBtn(GameObject g)
    {
        Debug.Log("点击重拍按钮...");
        _uimanager.HidePanel(_uimanager._shareGamePanel);
    }

    public void OnclckWEIXINBtn(GameObject g)
    {
        Debug.Log("点击微信按钮...");
        GuoBaoARShareGame.ShareGame(GuoBaoARShareGame.SharePlatfrom.WEIXIN);
    } 

    public void OnclckCIRCLEBtn(GameObject g)
    {
        Debug.Log("点击朋友圈按钮...");
        GuoBaoARShareGame.ShareGame(GuoBaoARShareGame.SharePlatfrom.PYQUAN);
    }
}

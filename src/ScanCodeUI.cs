/*
 * Sets the scan screen background sprite at start, with one version for iPad and another for other
 * devices.
 */
using UnityEngine;

public class ScanCodeUI : MonoBehaviour {

	public UISprite _background;

	void Start () {
		if (DeviceUtil.isIpad ()) {
			_background.spriteName = "scancode_ipad";
		} else {
			_background.spriteName = "scancode";
		}
	}
	
}

/*
 * At start, picks the gesture guide sprite on the child "infomation": the fruits version for the
 * MAGICFRUITSENGLISH asset type, the default otherwise.
 */
using UnityEngine;

public class gestureGuide : MonoBehaviour {
    UISprite _bg;
    // Use this for initialization
    void Start ()
    {
        _bg = transform.FindChild("infomation").GetComponent<UISprite>();
        if (GameManager.assetType == AssetType.MAGICFRUITSENGLISH)
        {
            _bg.spriteName = "fruitsgestureGuide";
        }
        else
        {
            _bg.spriteName = "gestureGuide";
        }
    }
	
}

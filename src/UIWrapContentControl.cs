/*
 * Hooks NGUI's UIWrapContent item callback so that each recycled child's UISprite is named after
 * the item's real index. typeObj maps 0 to 9 to English number words.
 */
using UnityEngine;

public class UIWrapContentControl : UIWrapContent {

    protected override void Start()
    {
        base.Start();

        onInitializeItem = OnUpdateItem;
    }

    /// <summary>
    /// Only realIndex, the item's position in the full list, picks the sprite; wrapIndex is only
    /// logged.
    /// </summary>
    void OnUpdateItem(GameObject go, int wrapIndex, int realIndex)
    {
        print("OnUpdateItem:" + go +"  "+wrapIndex +"  " + realIndex);
        go.GetComponent<UISprite>().spriteName = typeObj(realIndex);
    }
    /// <summary>
    /// Indices outside 0 to 9, including negatives, return an empty string. For example, 3 gives
    /// "three" and 10 gives an empty sprite name.
    /// </summary>
    string typeObj(int realIndex)
    {
        string threeNum = string.Empty;
        switch (realIndex)
        {
            case 1:
                threeNum = "one";
                break;
            case 2:
                threeNum = "two";
                break;
            case 3:
                threeNum = "three";
                break;
            case 4:
                threeNum = "four";
                break;
            case 5:
                threeNum = "five";
                break;
            case 6:
                threeNum = "six";
                break;
            case 7:
                threeNum = "seven";
                break;
            case 8:
                threeNum = "eight";
                break;
            case 9:
                threeNum = "nine";
                break;
            case 0:
                threeNum = "zero";
                break;
        }
        return threeNum;
    }
    void Update()
    {
		
	}
}

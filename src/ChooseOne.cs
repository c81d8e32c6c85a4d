/*
 * Builds a row of choice buttons whose sprites come from an atlas in a downloaded bundle, and
 * reports which sprite name the player clicks. InitData loads the atlas asynchronously; only when
 * the load finishes does it set the tip text, clone Item once per name into ButtonGrid and wire
 * each click to the callback. Clicks do nothing until ButtonEnable(true) is called, because the
 * enable flag starts false.
 */
using UnityEngine;
using System;

public class ChooseOne : MonoBehaviour {
    public GameObject Item;

    private Action<string> _callback;
    private bool _bBtEnable = false;
    public void InitData(string tip, int atlasIndex, string[] btBgNameList, Action<string> callback) {
        // Index 0 gives no suffix, so the bundle is ChooseUI.assetbundle; any other index adds
        // one, so index 2 loads ChooseUI3.assetbundle.
        string atlasName = atlasIndex == 0 ? string.Empty : (atlasIndex + 1).ToString();
        UIAtlas atlas;
        StartCoroutine(ComUtil.LoadResoures(Util.DataPath + "ThreeCountry/ChooseUI" + atlasName + ".assetbundle", (loadFile) => {
            AssetBundle ab = loadFile.assetBundle;
            atlas = ab.Load("ChooseUI" + atlasName, typeof(UIAtlas)) as UIAtlas;
            // Unload(false) frees the bundle's file data but keeps the atlas that was already
            // loaded from it usable.
            ab.Unload(false);


            _callback = callback;
            UILabel label = transform.FindChild("Tip/Label").GetComponent<UILabel>();

            label.text = tip;

            Transform grid = transform.FindChild("ButtonGrid");
            for (int i = 0; i < btBgNameList.Length; i++) {
                GameObject go = Instantiate(Item) as GameObject;
                go.transform.parent = grid;
                go.transform.localScale = Vector3.one;

                // Copied into a per-iteration local so each click handler reports its own button's
                // sprite name.
                string strBgName = btBgNameList[i];
                UISprite bt = go.transform.FindChild("Background").GetComponent<UISprite>();
                bt.atlas = atlas;
                bt.spriteName = strBgName;

                go.SetActive(true);

                  EventDelegate.Add(go.GetComponent<UIButton>().onClick, () => {
                    // The enable flag is read at click time, so ButtonEnable can switch every
                    // button on or off after they are built.
                    if (_callback != null && _bBtEnable) {
                        _callback(strBgName);
                    }
                });
              
            }

            // Lays out the grid once all buttons exist; if the grid has no GuoBaoMyGrid the
            // buttons keep their unsorted positions.
            GuoBaoMyGrid myGrid = grid.GetComponent<GuoBaoMyGrid>();
            if (myGrid != null){
                myGrid.SoftGrid();
            }
        }));    
    }

    public void ButtonEnable(bool enable){
        _bBtEnable = enable;
    }
}

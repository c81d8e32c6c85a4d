/*
 * Extends the NGUI drag item so it remembers where a drag began, draws above other items while
 * dragged, and on release checks whether the surface's name equals its expected target. On a match
 * it plays the success sound, then either runs the reCallback or hides itself and the surface and
 * returns to its start, and finally reports the target name. On a miss it returns to its start.
 * One InitData loads the sprite from an atlas bundle and renames the item after it; the other
 * keeps the sprite already set.
 */
using UnityEngine;
using System;
using EasyAR;

public class DragDropItem : UIDragDropItem {
    public UISprite BtBackground;

    private string _strRightName;
    private Action<string> _callback;
    private Action _reCallback;

    private Vector3 _pos;
    //匹配不成功，回到原地

    protected override void OnDragDropStart() {
        // Saves the start position so a failed drop can snap back to it.
        _pos = transform.localPosition;

        // Depth 2 draws the item above its neighbours while it is dragged; release sets the depth
        // back to 0.
        BtBackground.depth = 2;
        base.OnDragDropStart();
    }

    protected override void OnDragDropRelease(GameObject surface) {
        if (surface != null && surface.name.Equals(_strRightName)) {
            GuoBaoMusicManager.Instance.PlayMusic(MusicName.Succeed);

            if(_reCallback != null){
                _reCallback();
            }else{
                gameObject.SetActive(false);
                surface.SetActive(false); 

                BtBackground.depth = 0;
                transform.localPosition = _pos;
            }
           

            if (_callback != null) {
                _callback(_strRightName);
            }
        } else {
            BtBackground.depth = 0;
            transform.localPosition = _pos;
        }
        base.OnDragDropRelease(surface);
    }

    public void InitData(int atlasIndex, string strImg, string strRight, Action<string> callback) {
        string atlasName = atlasIndex == 0 ? string.Empty : (atlasIndex + 1).ToString();
        UIAtlas atlas;
        StartCoroutine(ComUtil.LoadResoures(Util.DataPath + "ThreeCountry/ChooseUI" + atlasName + ".assetbundle", (loadFile) => {
            AssetBundle ab = loadFile.assetBundle;
            // The atlas is cloned from the bundle asset before the bundle is unloaded below.
            atlas = Instantiate(ab.Load("ChooseUI" + atlasName, typeof(UIAtlas))) as UIAtlas;
            BtBackground.atlas = atlas;
            BtBackground.spriteName = strImg;
            BtBackground.MakePixelPerfect();
            ab.Unload(false);

            // Sizes the collider to the sprite's native size, set by MakePixelPerfect above.
            transform.GetComponent<BoxCollider>().size = BtBackground.localSize;

            // The target and callback are set only when the load finishes; before then the target
            // is null, and any drop counts as a miss.
            _strRightName = strRight;
            _callback = callback;

            // Naming the item after its image lets another item whose target is this name accept
            // it as the drop surface.
            gameObject.name = strImg;
        }));
    }

    public void InitData(string strRight, Action<string> callback, Action reCallback) {
        BtBackground.MakePixelPerfect();
        transform.GetComponent<BoxCollider>().size = BtBackground.localSize;

        _strRightName = strRight;
        _callback = callback;
        _reCallback = reCallback;
    }
}

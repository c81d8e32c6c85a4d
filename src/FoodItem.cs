/*
 * Drives a three-slot strip of food sprites and price labels. updateFood shows one page of three
 * items from a list. Clicking a slot broadcasts its OneFoodItem as "candychange", punches the
 * sprite, and floats a count prefab loaded from an asset bundle above it.
 */
using UnityEngine;
using System.Collections.Generic;

public class FoodItem : MonoBehaviour {
	public UISprite[] _itemSprite = new UISprite[3];
	public UILabel[] _itemPrice = new UILabel[3];
	//数组里面分别存每一个的具体信息
	private OneFoodItem[] _oneItems = new OneFoodItem[3];
	/// <summary>
	/// Slots are found by the child names "0" to "2", and itemClick parses the clicked object's
	/// name back into the slot index, so those names must stay numeric.
	/// </summary>
	void Awake() {
		for (int index = 0; index < 3; index++) {
			_itemSprite[index] = transform.FindChild("" + index).GetComponent<UISprite>();
		}
		_itemPrice[0] =  transform.FindChild("itemCountLbl0").GetComponent<UILabel>();
		_itemPrice[1] =  transform.FindChild("itemCountLbl1").GetComponent<UILabel>();
		_itemPrice[2] =  transform.FindChild("itemCountLbl2").GetComponent<UILabel>();
		for (int index = 0; index < _itemSprite.Length; index ++) {
			UIEventListener.Get(_itemSprite[index].gameObject).onClick = new UIEventListener.VoidDelegate(itemClick);
		}
	}
	void Update() {
	
	}

	/// <summary>
	/// 更新食物栏
	/// </summary>
	/// <param name="itemList">Item list.</param>
	/// <param name="offset">Offset.</param>
	public  void updateFood(List<OneFoodItem> itemList ,int offset) {
		// Shows items offset * 3 to offset * 3 + 2 and hides slots past the list end; e.g. 7 items
		// at offset 2 show only item 6, in slot 0. Each shown item's itemcount is set to 1.
		for (int index = 0; index < _itemSprite.Length; index ++) {
			if (itemList.Count - offset * 3 <= index) {
				_itemSprite[index].gameObject.SetActive(false);
			}
			else {
				_itemSprite[index].gameObject.SetActive(true);
				_itemSprite[index].spriteName = itemList[offset * 3 + index].itemId.ToString();
				_oneItems[index] = itemList[offset * 3 + index];
				_itemPrice[index].text = itemList[offset * 3 + index].itemPrice.ToString();
				_oneItems[index].itemcount = 1;
			}
		}
	}

	/// <summary>
	/// 食物条上的图片被点击时调用
	/// </summary>
	/// <param name="go">Go.</param>
	void itemClick(GameObject go) {
		Messenger.Broadcast<OneFoodItem>("candychange",_oneItems[int.Parse(go.name)]);
		itemJump(go);
	}
	void itemJump(GameObject go) {
		iTween.PunchPosition(go,new Vector3(0, 0.1f, 0), 1);
		createCount(go.transform);
	}
	void endJump(GameObject go) {
		Debug.Log(go +"endJump");
	}

	/// <summary>
	/// Runs once the bundle has loaded. The copy starts 30 above the slot, waits 0.3 s, moves to
	/// local y 100 over 0.7 s and is destroyed after 1 s. Unload(false) frees the bundle but keeps
	/// the assets already loaded from it.
	/// </summary>
	void createCount(Transform tr) {
		Vector3 vector3 = tr.localPosition;
		StartCoroutine(ComUtil.LoadResoures(Util.DataPath + "uiprefabs/cceat/count.assetbundle", new ComUtil.LoadingFinishDownload((WWW loadFile) => {
			AssetBundle assetBundle = loadFile.assetBundle;
			GameObject gameObject1 = Util.LoadAsset(assetBundle,"count");
			GameObject obj = Instantiate(gameObject1)as GameObject;
			obj.transform.parent = tr;
			obj.transform.localScale = Vector3.one;
			obj.transform.localPosition = new Vector3(0, 30, 0);
			iTween.MoveTo(obj, iTween.Hash("position",new Vector3(0,100,0),"time",0.7f,"easetype",iTween.EaseType.linear
			                               ,"Delay",0.3f,"islocal",true));	
			Destroy(obj,1);
			assetBundle.Unload(false);
		})));
	}
}

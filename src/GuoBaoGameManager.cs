/*
 * Static state for card scanning: the current model, the current UI prefab, a lost-target flag and
 * the list of target names found so far. On top of GuoBaoLoadConfig lookups it decides whether all
 * partner cards of a card have been found (meRsults) and whether a fight card's whole group has
 * been found (canGroup). getPageType sorts page names by substring. CardItem and FightCardItem are
 * the row types parsed from the two card config files.
 */
using System;
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;
public class GuoBaoGameManager : MonoBehaviour
{
    public static string configFilePath;
	public static string modelType = string.Empty;

	public static GameObject _currShowModel;

	public static GameObject _currentUIPrefab;

	public static bool _isLostTarget = false;
	public static string _foundTargetName;

	public static List<string> _foundTargetNameList = new List<string> ();
    // Use this for initialization
    void Start()
    {
        // Replaces the path set in GuoBaoARGameMain.Awake, this time without a trailing slash.
        configFilePath = Application.persistentDataPath;
    }

	//组合卡片是否全部被扫描出来
	public static bool meRsults(string name)
	{
		// name must be a known card. An unknown name leaves cardItem null, and reading _paircardId
		// then throws.
		CardItem cardItem = GuoBaoLoadConfig.getCardDataByName(name);
		string[] pairIdArr = cardItem._paircardId;
		// Every partner id must resolve to a card whose name is in the found list. For paircardId
		// "3|5", the names of cards 3 and 5 must both have been found.
		for (int i = 0;i < pairIdArr.Length;i++) {
			CardItem _item = GuoBaoLoadConfig.getCardDataById(pairIdArr[i]);
            if(_item == null)
            {
                return false;
            }
			if (_foundTargetNameList == null || !_foundTargetNameList.Contains (_item._name)) {
				return false;
			}
		}
		return true;
	}


	public static PageType getPageType(string pageName)
	{
		PageType type = PageType.None;
		// The first matching substring wins, so the order of the tests matters. "CardGame" is
		// Game, and "p07" matches "p0" and is Audio. A null or empty name gives None.
		if ( ! string.IsNullOrEmpty (pageName)) {
			if (pageName.Contains ("Game")) {
				type = PageType.Game;
			} else if (pageName.Contains ("Card")) {
				type = PageType.Card;
			} else if (pageName.Contains ("Video")) {
				type = PageType.Video;
			} else if (pageName.Contains ("p0") || pageName.Contains ("p7") || pageName.Contains ("p16") 
				||pageName.Contains ("p24") ||pageName.Contains ("p32") ||pageName.Contains ("jijia")
				||pageName.Contains ("UseIntroductions") || pageName.Contains ("feiye")) {
				type = PageType.Audio;
			} else if (pageName.Contains ("About")) {
				type = PageType.About;
			} else if(pageName.Contains ("Map")){
				type = PageType.Map;
			} else {
				type = PageType.Normal;
			}
		}
		return type;
	}

	///该班级是否能组合，必须该班级全部扫描出
	public static bool canGroup(string name){
		// FindAll returns a new list, so the removals below do not touch GuoBaoLoadConfig's data.
		List<FightCardItem> list = GuoBaoLoadConfig.getGroupListByName (name); 
		FightCardItem item = GuoBaoLoadConfig.getFightCardItemByName (name);
		string remainGroupId = null;
		if(list!=null){
			// The card itself is removed from its own group, and its group id is kept for the test
			// below.
			if(item != null && list.Contains(item)){
				remainGroupId = item._groupId;
				list.Remove(item);
			}

			for(int i = 0;i<_foundTargetNameList.Count;i++){
				FightCardItem tempItem = GuoBaoLoadConfig.getFightCardItemByName(_foundTargetNameList[i]);
				if(tempItem != null){
					// Each found card is removed from the list; Remove does nothing for a card
					// that is not in it. The result is true only when every other member of the
					// group has been found. For group A, B, C and name A, finding B and C gives
					// true.
					if(list.Contains(tempItem) || !tempItem._groupId.Equals(remainGroupId)){
						list.Remove(tempItem);
					}
				}
			}

			if(list.Count>0){
				return false;
			}

			return true;

		}
		// A name that is not a fight card gives false.
		return false;
	}


}

public class CardItem{
	public string _id;
	public string _name;
	public string[] _paircardId;
	public bool _isShapeshifting;
	public string _modelName;
	public CardItem(string id,string name,string paircardId,string isShapeshifting,string modelname){
		this._id = id;
		this._name = name;
		// "3|5" becomes ["3", "5"].
		this._paircardId = paircardId.Split('|');//如果有多个targerName用‘|’分开
		// Only the exact text "1" counts as true.
		this._isShapeshifting = isShapeshifting.Equals("1") ? true : false;
		this._modelName = modelname;
	}
}

public class FightCardItem{
	public string _id;
	public string _cardName;//trackableName
	public string _name;//机甲名称
	public string _star;//星级
	public string _combat;//战斗力
	public string _groupId;//机甲所在班级
	public string _modelName;
	/// <summary>
	/// The arguments arrive as id, cardName, name, combat, star, groupId, modelName, which is the
	/// column order GuoBaoLoadConfig passes. Combat comes before star.
	/// </summary>
	public FightCardItem(string id,string cardName,string name,string combat,string star,string groupId,string modelName){
		this._id = id;
		this._cardName = cardName;
		this._name = name;
		this._star = star;
		this._combat = combat;
		this._groupId = groupId;
		this._modelName = modelName;
	}
}

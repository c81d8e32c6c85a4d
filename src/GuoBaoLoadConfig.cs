/*
 * On Start, loads the two CSV text assets "Cardconfig" and "Cardconfig1" from Resources into the
 * static lists of CardItem and FightCardItem, and offers lookups by name, id and group. The
 * lookups return the first match or null, so they find nothing before Start has filled the lists.
 */
using UnityEngine;
using System.Collections.Generic;

public class GuoBaoLoadConfig: MonoBehaviour{
	//卡片信息
	public static List<CardItem> _CardData = new List<CardItem>();
	//机甲卡片信息
	public static List<FightCardItem> _FightCardData = new List<FightCardItem>();
	TextAsset text;
	TextAsset text1;
	// Use this for initialization
	void Start () {
		text = Resources.Load ("Cardconfig")as TextAsset;
		// Splitting on '\r' leaves the '\n' of each CRLF at the start of the next row, and Replace
		// strips it from the first field only. "h\r\n1,a\r\n" splits into ["h", "\n1,a", "\n"].
		// The loop skips the header at index 0 and the last piece.
		string[] str = text.text.Split ('\r');
		_CardData.Clear();
		for (int i = 1; i < str.Length-1; i++) {
			// Each row needs at least 5 comma fields, or the constructor call throws
			// IndexOutOfRangeException.
			string[] _tempStr = str[i].Split(',');
			CardItem item = new CardItem(_tempStr[0].Replace("\n",string.Empty),_tempStr[1],_tempStr[2],_tempStr[3],_tempStr[4]);
			_CardData.Add(item);
		}

		text1 = Resources.Load ("Cardconfig1")as TextAsset;
		string[] str1 = text1.text.Split ('\r');
		_FightCardData.Clear();
		for (int i = 1; i < str1.Length-1; i++) {
			string[] _tempStr = str1[i].Split(',');
			// Columns are id, cardName, name, combat, star, groupId, modelName, in that order.
			// Seven fields are required.
			FightCardItem item = new FightCardItem(_tempStr[0].Replace("\n",string.Empty),_tempStr[1],_tempStr[2],_tempStr[3],_tempStr[4],_tempStr[5],_tempStr[6]);
			_FightCardData.Add(item);
		}
	}

	// Update is called once per frame
	void Update () {
	}

	//根据卡片名称获取卡片信息
	public static CardItem getCardDataByName(string cardName)
	{
		CardItem cardItem = null;
		if (_CardData != null) {
			cardItem = _CardData.Find (x => x._name.Equals (cardName));
		}
		return cardItem;
	}

	//根据id获取卡片信息
	public static CardItem getCardDataById(string cardId)
	{
		CardItem cardItem = null;
		if (_CardData != null) {
			cardItem = _CardData.Find (x => x._id.Equals (cardId));
		}
		return cardItem;
	}
	//根据机甲卡片名称获取FightCardItem
	public static FightCardItem getFightCardItemByName(string cardName)
	{
		FightCardItem cardItem = null;
		if (_FightCardData != null) {
			cardItem =  _FightCardData.Find(x => x._cardName.Equals(cardName));
		}
		return  cardItem;
	}
	//根据id获取FightCardItem
	public static FightCardItem getFightCardItemById(string cardId)
	{
		FightCardItem cardItem = null;
		if (_FightCardData != null) {
			cardItem =  _FightCardData.Find(x => x._id.Equals(cardId));
		}
		return  cardItem;
	}

	//根据机甲卡片名称获取同班级的机甲列表
	public static List<FightCardItem> getGroupListByName(string cardName)
	{
		FightCardItem item = getFightCardItemByName (cardName);
		if (item != null) {
			// The returned group includes the card that was looked up.
			List<FightCardItem> tempItem = _FightCardData.FindAll (x => x._groupId.Equals (item._groupId));
			return tempItem;
		}
		return null;
	}
}

/*
 * On click, equips a random template from the first item database on the assigned equipment, with
 * random quality and level; nothing happens without equipment or when the list is empty.
 */
using UnityEngine;

/// <summary>
/// Simple example script of how a player's inventory can be implemented.
/// </summary>

[AddComponentMenu("NGUI/Examples/Equip Random Item")]
public class EquipRandomItem : MonoBehaviour
{
	public InvEquipment equipment;

	void OnClick ()
	{
		if (equipment == null) return;

		var db = InvDatabase.list[0];
		var list = db.items;
		if (list.Count == 0) return;

		int maxQuality = 12;
		int randomIndex = Random.Range(0, list.Count);
		var template = list[randomIndex];
		// The list index serves as the item ID.
		var item = new InvGameItem(randomIndex, template);
		
		item.quality = (InvGameItem.Quality)Random.Range(0, maxQuality);
		item.itemLevel = NGUITools.RandomRange(template.minItemLevel, template.maxItemLevel);
		equipment.Equip(item);
	}
}

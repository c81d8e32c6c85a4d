/*
 * Equips each item listed by ID once at start: it resolves the item's template, rolls a random
 * quality and level, and equips it on this object's equipment component, adding that component if
 * needed, then removes itself.
 */
using UnityEngine;

/// <summary>
/// Simple example script of how a player's inventory can be implemented.
/// </summary>

[AddComponentMenu("NGUI/Examples/Equip Items")]
public class EquipItems : MonoBehaviour
{
	public int[] itemIDs;

	void Start ()
	{
		// Automatically equip the indicated items
		if (itemIDs != null && itemIDs.Length > 0)
		{
			InvEquipment ie = GetComponent<InvEquipment>();
			if (ie == null) ie = gameObject.AddComponent<InvEquipment>();

			int maxQuality = 12;

			for (int i = 0, imax = itemIDs.Length; i < imax; ++i)
			{
				var itemID = itemIDs[i];
				var template = InvDatabase.FindByID(itemID);

				if (template != null)
				{
					var item = new InvGameItem(itemID, template);
					// Integer Random.Range excludes its upper bound, so quality values run from 0
					// to 11.
					item.quality = (InvGameItem.Quality)Random.Range(0, maxQuality);
					item.itemLevel = NGUITools.RandomRange(template.minItemLevel, template.maxItemLevel);
					ie.Equip(item);
				}
				else Debug.LogWarning("Can't resolve the item ID of " + itemID);
			}
		}
		Destroy(this);
	}
}

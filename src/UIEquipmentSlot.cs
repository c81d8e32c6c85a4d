using UnityEngine;

/// <summary>
/// Script that handles an equippable item slot.
/// </summary>

[AddComponentMenu("NGUI/Examples/UI Equipment Slot")]
public class UIEquipmentSlot : UIItemSlot
{
	public InvEquipment equipment;
	/// <summary>
	/// Selects which equipment position this slot reads and replaces.
	/// </summary>
	public InvBaseItem.Slot slot;

	protected override InvGameItem observedItem
	{
		// With no equipment bound, the slot always shows as empty.
		get { return (equipment != null) ? equipment.GetItem(slot) : null; }
	}

	/// <summary>
	/// Replace the observed item.
	/// </summary>

	protected override InvGameItem Replace (InvGameItem item) { return (equipment != null) ? equipment.Replace(slot, item) : item; }
}

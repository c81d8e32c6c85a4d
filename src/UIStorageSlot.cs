using UnityEngine;

/// <summary>
/// Script that handles a single storage item slot.
/// </summary>

[AddComponentMenu("NGUI/Examples/UI Storage Slot")]
public class UIStorageSlot : UIItemSlot
{
	public UIItemStorage storage;
	/// <summary>
	/// Index into the storage's items.
	/// </summary>
	public int slot = 0;

	protected override InvGameItem observedItem
	{
		// With no storage bound, the slot always shows as empty.
		get { return (storage != null) ? storage.GetItem(slot) : null; }
	}

	/// <summary>
	/// Replace the observed item.
	/// </summary>

	protected override InvGameItem Replace (InvGameItem item) { return (storage != null) ? storage.Replace(slot, item) : item; }
}

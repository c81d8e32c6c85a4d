// Stand-in for NGUI's inventory example (InvBaseItem, InvGameItem, InvDatabase, InvEquipment, UIItemSlot,
// UIItemStorage): item templates kept in databases, items made from them, and the slots that hold them.
using System.Collections.Generic;
using UnityEngine;

/// <summary>An item template: where it is worn, its level range and the model shown when it is worn.</summary>
public class InvBaseItem
{
    public enum Slot { None, Weapon, Shield, Head, Body, Feet }

    public int id;
    public Slot slot = Slot.None;
    public int minItemLevel = 1;
    public int maxItemLevel = 50;
    /// <summary>The model put on the equipment's attachment point of the item's slot.</summary>
    public GameObject attachment;
}

/// <summary>One item made from a template, with its own quality and level.</summary>
public class InvGameItem
{
    public enum Quality { Broken, Cursed, Damaged, Worn, Plain, Sturdy, Fine, Superior, Rare, Epic, Mythic, Legendary }

    public int id;
    public Quality quality = Quality.Plain;
    public int itemLevel = 1;
    public InvBaseItem baseItem;

    public InvGameItem(int id, InvBaseItem baseItem)
    {
        this.id = id;
        this.baseItem = baseItem;
    }
}

/// <summary>A list of item templates; every active database in the scene is searched by id.</summary>
public class InvDatabase : MonoBehaviour
{
    public List<InvBaseItem> items = new List<InvBaseItem>();

    /// <summary>The active databases.</summary>
    public static InvDatabase[] list { get { return FindObjectsOfType<InvDatabase>(); } }

    /// <summary>The template with the id, from any active database, or null.</summary>
    public static InvBaseItem FindByID(int id)
    {
        foreach (InvDatabase db in list)
            foreach (InvBaseItem item in db.items)
                if (item != null && item.id == id) return item;
        return null;
    }
}

/// <summary>What a character wears: one item per slot, shown on the attachment point of that slot.</summary>
public class InvEquipment : MonoBehaviour
{
    readonly Dictionary<InvBaseItem.Slot, InvGameItem> items = new Dictionary<InvBaseItem.Slot, InvGameItem>();

    /// <summary>Wears the item in its template's slot; returns the item it replaced.</summary>
    public InvGameItem Equip(InvGameItem item)
    {
        if (item == null || item.baseItem == null) return null;
        return Replace(item.baseItem.slot, item);
    }

    /// <summary>Puts the item (or nothing) in the slot and on its attachment points; returns the item that was there.</summary>
    public InvGameItem Replace(InvBaseItem.Slot slot, InvGameItem item)
    {
        InvGameItem previous = GetItem(slot);
        items[slot] = item;
        foreach (InvAttachmentPoint point in GetComponentsInChildren<InvAttachmentPoint>())
            if (point.slot == slot) point.Attach(item != null && item.baseItem != null ? item.baseItem.attachment : null);
        return previous;
    }

    public InvGameItem GetItem(InvBaseItem.Slot slot)
    {
        InvGameItem item;
        return items.TryGetValue(slot, out item) ? item : null;
    }
}

/// <summary>A slot that shows one item; the subclass says which item and how it is replaced.</summary>
public abstract class UIItemSlot : MonoBehaviour
{
    protected abstract InvGameItem observedItem { get; }

    protected abstract InvGameItem Replace(InvGameItem item);
}

/// <summary>A bag of items by index.</summary>
public class UIItemStorage : MonoBehaviour
{
    readonly List<InvGameItem> items = new List<InvGameItem>();

    public InvGameItem GetItem(int slot)
    {
        return slot >= 0 && slot < items.Count ? items[slot] : null;
    }

    /// <summary>Puts the item at the index; returns the item that was there.</summary>
    public InvGameItem Replace(int slot, InvGameItem item)
    {
        if (slot < 0) return item;
        while (items.Count <= slot) items.Add(null);
        InvGameItem previous = items[slot];
        items[slot] = item;
        return previous;
    }
}

// Stand-in for the NGUI inventory example (items, item database, equipment, storage, item slots), written from this project's calls.
using System.Collections.Generic;
using UnityEngine;

[System.Serializable]
public class InvBaseItem
{
	public enum Slot { None, Weapon, Shield, Body, Shoulders, Bracers, Boots, Trinket }

	public string name;
	public Slot slot = Slot.None;
	public int minItemLevel = 1;
	public int maxItemLevel = 50;
	public string iconName = "";
	public GameObject attachment;
}

public class InvGameItem
{
	// Twelve grades, lowest first.
	public enum Quality { Broken, Cursed, Damaged, Worn, Sturdy, Polished, Improved, Crafted, Superior, Enchanted, Epic, Legendary }

	public readonly int baseItemID;
	public InvBaseItem baseItem;
	public Quality quality = Quality.Sturdy;
	public int itemLevel = 1;

	public InvGameItem(int id, InvBaseItem bi)
	{
		baseItemID = id;
		baseItem = bi;
	}

	public string name
	{
		get { return (baseItem == null) ? null : quality + " " + baseItem.name; }
	}
}

// Every enabled database of the scene is listed. An item ID is databaseID * 65536 + the item's index.
public class InvDatabase : MonoBehaviour
{
	static List<InvDatabase> m_List = new List<InvDatabase>();

	public int databaseID = 0;
	public List<InvBaseItem> items = new List<InvBaseItem>();

	public static List<InvDatabase> list
	{
		get { m_List.RemoveAll(d => d == null); return m_List; }
	}

	void OnEnable() { if (!m_List.Contains(this)) m_List.Add(this); }
	void OnDisable() { m_List.Remove(this); }

	public static InvBaseItem FindByID(int id)
	{
		int index = id & 0xFFFF;
		foreach (InvDatabase db in list)
		{
			if (db.databaseID == (id >> 16)) return (index < db.items.Count) ? db.items[index] : null;
		}
		return null;
	}
}

// One item per slot kind; equipping also attaches the item's model to the matching attachment points.
public class InvEquipment : MonoBehaviour
{
	InvGameItem[] m_Items = new InvGameItem[System.Enum.GetValues(typeof(InvBaseItem.Slot)).Length];

	public InvGameItem Equip(InvGameItem item)
	{
		return (item == null) ? null : Replace(item.baseItem.slot, item);
	}

	public InvGameItem GetItem(InvBaseItem.Slot slot)
	{
		return (slot == InvBaseItem.Slot.None) ? null : m_Items[(int)slot];
	}

	// Puts item (null empties the slot) into slot and returns what was there; an item of another
	// kind is handed back unchanged.
	public InvGameItem Replace(InvBaseItem.Slot slot, InvGameItem item)
	{
		if (slot == InvBaseItem.Slot.None || (item != null && item.baseItem.slot != slot)) return item;
		InvGameItem prev = m_Items[(int)slot];
		m_Items[(int)slot] = item;
		foreach (InvAttachmentPoint ap in GetComponentsInChildren<InvAttachmentPoint>())
		{
			if (ap.slot == slot) ap.Attach((item != null) ? item.baseItem.attachment : null);
		}
		return prev;
	}
}

public class UIItemStorage : MonoBehaviour
{
	public int maxItemCount = 8;
	List<InvGameItem> m_Items = new List<InvGameItem>();

	public InvGameItem GetItem(int slot)
	{
		return (slot >= 0 && slot < m_Items.Count) ? m_Items[slot] : null;
	}

	public InvGameItem Replace(int slot, InvGameItem item)
	{
		if (slot < 0 || slot >= maxItemCount) return item;
		while (m_Items.Count <= slot) m_Items.Add(null);
		InvGameItem prev = m_Items[slot];
		m_Items[slot] = item;
		return prev;
	}
}

// A slot shows the item it observes; a click picks that item up, or puts the carried item down
// in exchange for the slot's item.
public abstract class UIItemSlot : MonoBehaviour
{
	public UISprite icon;
	public UILabel label;

	static InvGameItem m_Carried;

	protected abstract InvGameItem observedItem { get; }
	protected abstract InvGameItem Replace(InvGameItem item);

	void OnClick()
	{
		if (m_Carried != null || observedItem != null) m_Carried = Replace(m_Carried);
	}

	void Update()
	{
		InvGameItem item = observedItem;
		if (icon != null) icon.spriteName = (item != null) ? item.baseItem.iconName : "";
		if (label != null) label.text = (item != null) ? item.name : "";
	}
}

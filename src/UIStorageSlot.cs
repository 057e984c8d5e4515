#region Using

using UnityEngine;

#endregion Using

/// <summary>
/// Inventory slot class specifies what kind of object the slot will hold and handles the despawning.
/// </summary>

[AddComponentMenu("NGUI/Examples/UI Storage Slot")]
public class UIStorageSlot : UIItemSlot
{
	#region var

    public UIItemStorage storage;
    public int slot;

	#endregion
    
	#region func
    protected override InvGameItem observedItem
    {
        get
        {
            // With no storage assigned, the slot shows as empty.
            return (storage != null) ? storage.GetItem(slot) : null;
        }
    }

    protected override InvGameItem Replace(InvGameItem item)
    {
        // With no storage, the item comes back unchanged, so the drop does nothing.
        return (storage != null) ? storage.Replace(slot, item) : item;
    }

	#endregion
}

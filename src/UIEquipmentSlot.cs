#region Using

using UnityEngine;

#endregion Using

/// <summary>
/// This script transforms its container into an equipment slot.
/// You no longer need to worry about the drag & drop logic with this script present.
/// In order for it to function, the collider's size should match the icon's size.
/// </summary>

[AddComponentMenu("NGUI/Examples/UI Equipment Slot")]
public class UIEquipmentSlot : UIItemSlot
{
	#region var

    public InvEquipment equipment;
	public InvBaseItem.Slot slot;

	#endregion
    
	#region func
    protected override InvGameItem observedItem
    {
        get
        {
            // With no equipment assigned, the slot shows as empty.
            return (equipment != null) ? equipment.GetItem(slot) : null;
        }
    }
    protected override InvGameItem Replace(InvGameItem item)
    {
        // With no equipment, the item comes back unchanged, so it stays with the caller.
        return (equipment != null) ? equipment.Replace(slot, item) : item;
    }

	#endregion
}

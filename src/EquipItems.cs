/*
 * Looks up each configured item ID in InvDatabase, builds an InvGameItem with random quality and a
 * level inside the item's range, and equips it on this object's InvEquipment. If that component is
 * missing, it is added first. The script then destroys itself, so this runs once per object.
 */
#region Using

using UnityEngine;

#endregion Using

/// <summary>
/// Simple random item equipper for testing purposes.
/// </summary>

[AddComponentMenu("NGUI/Examples/Equip Items")]
public class EquipItems : MonoBehaviour
{
	#region var

    public int[] itemIDs;

	#endregion
    
	#region Unity_function

    void Start()
	{
		// Destroy at the end still runs when the list is null or empty. It removes only this
		// component, not the game object.
		if (itemIDs != null && itemIDs.Length > 0)
        {
			InvEquipment equipment = GetComponent<InvEquipment>();
			if (equipment == null) equipment = gameObject.AddComponent<InvEquipment>();

			// Random.Range with ints excludes the upper bound, so quality is 0 to 11.
			const int qualityRange = 12;

			for (int i = 0, imax = itemIDs.Length; i < imax; ++i)
			{
				int itemID = itemIDs[i];
				InvBaseItem bi = InvDatabase.FindByID(itemID);

				if (bi != null)
				{
					InvGameItem item = new InvGameItem(itemID, bi);
					item.quality = (InvGameItem.Quality)Random.Range(0, qualityRange);
					item.itemLevel = NGUITools.RandomRange(bi.minItemLevel, bi.maxItemLevel);
					equipment.Equip(item);
				}
				else Debug.LogWarning("Can't resolve the item ID of " + itemID);
			}
		}
        Destroy(this);
    }
	#endregion
}

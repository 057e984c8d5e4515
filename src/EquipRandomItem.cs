/*
 * On click, picks a random base item from the first InvDatabase list, gives it a random quality (0
 * to 11) and a level in its range, and equips it. Nothing happens if no equipment is assigned or
 * the list is empty.
 */
#region Using

using UnityEngine;

#endregion Using

/// <summary>
/// Simple random item generator/equipper for testing purposes.
/// </summary>

[AddComponentMenu("NGUI/Examples/Equip Random Item")]
public class EquipRandomItem : MonoBehaviour
{
    #region var

    public InvEquipment equipment;

	#endregion
    
	#region func
    void OnClick()
    {
		if (equipment == null) return;
		var list = InvDatabase.list[0].items;
		if (list.Count == 0) return;

		const int qualityRange = 12;

		int index = Random.Range(0, list.Count);
		InvBaseItem bi = list[index];

		InvGameItem item = new InvGameItem(index, bi);
		item.quality = (InvGameItem.Quality)Random.Range(0, qualityRange);
		item.itemLevel = NGUITools.RandomRange(bi.minItemLevel, bi.maxItemLevel);
		equipment.Equip(item);
    }
	#endregion
}

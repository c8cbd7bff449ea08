using UnityEngine;

/// <summary>
/// Simple script that equips a random item
/// </summary>

[AddComponentMenu("NGUI/Examples/Equip Random Item")]
public class EquipRandomItem : MonoBehaviour
{
	public InvEquipment equipment;

	/// <summary>
	/// Generate a random item.
	/// </summary>

	void OnClick()
	{
		if (equipment == null) return;
		// Only the first database is used, and the list index serves as the item ID.
		var list = InvDatabase.list[0].items;
		if (list.Count == 0) return;
		int qc = 12;

		// Picks any index from 0 to Count-1; the empty check above keeps this in range.
		int index = Random.Range(0, list.Count);
		var baseItem = list[index];
		var item = new InvGameItem(index, baseItem);

		// Forced random quality and level -- just an example
		item.quality = (InvGameItem.Quality)Random.Range(0, qc);
		item.itemLevel = NGUITools.RandomRange(baseItem.minItemLevel, baseItem.maxItemLevel);

		// Equip this item
		equipment.Equip(item);
	}
}

/*
 * Equips each listed item ID on this object's InvEquipment, adding that component if missing, with
 * a random quality and level, and logs IDs the database cannot resolve.
 */
using UnityEngine;

/// <summary>
/// Simple script that equips the listed items with random quality and level
/// </summary>

[AddComponentMenu("NGUI/Examples/Equip Items")]
public class EquipItems : MonoBehaviour
{
	public int[] itemIDs;
	
	void Start ()
	{
		if (itemIDs != null && itemIDs.Length > 0)
		{
			var eq = GetComponent<InvEquipment>();
			if (eq == null) eq = gameObject.AddComponent<InvEquipment>();
			int qc = 12;

			for (int i = 0, imax = itemIDs.Length; i < imax; ++i)
			{
				int itemID = itemIDs[i];
				InvBaseItem baseItem = InvDatabase.FindByID(itemID);

				if (baseItem != null)
				{
					InvGameItem item = new InvGameItem(itemID, baseItem);
					// Random.Range with int bounds excludes the top, so quality is one of 0 to 11.
					item.quality = (InvGameItem.Quality)Random.Range(0, qc);
					item.itemLevel = NGUITools.RandomRange(baseItem.minItemLevel, baseItem.maxItemLevel);
					eq.Equip(item);
				}
				else Debug.LogWarning("Can't resolve the item ID of " + itemID);
			}
		}
		// This runs even when the list is empty, so the component always removes itself after
		// Start.
		Destroy(this);
	}
}

// Stand-in for the inventory example classes of a store asset (InvDatabase, InvBaseItem, InvGameItem,
// InvEquipment, NGUITools.RandomRange), written from the calls of EquipItems and EquipRandomItem.
using System.Collections.Generic;
using UnityEngine;

/// <summary>A database of base items; every woken database is in list.</summary>
public class InvDatabase : MonoBehaviour
{
	public static List<InvDatabase> list = new List<InvDatabase>();
	public List<InvBaseItem> items = new List<InvBaseItem>();

	void Awake()
	{
		list.Add(this);
	}

	void OnDestroy()
	{
		list.Remove(this);
	}

	public static InvBaseItem FindByID(int id)
	{
		foreach (InvDatabase db in list)
			foreach (InvBaseItem item in db.items)
				if (item.id == id) return item;
		return null;
	}
}

public class InvBaseItem
{
	public int id;
	public int minItemLevel = 1;
	public int maxItemLevel = 50;
}

public class InvGameItem
{
	public enum Quality
	{
		Lowest,
		VeryPoor,
		Poor,
		BelowAverage,
		Average,
		Fair,
		Good,
		VeryGood,
		Fine,
		Excellent,
		Exceptional,
		Perfect,
	}

	public readonly int id;
	public readonly InvBaseItem baseItem;
	public int itemLevel = 1;
	public Quality quality = Quality.Average;

	public InvGameItem(int id, InvBaseItem baseItem)
	{
		this.id = id;
		this.baseItem = baseItem;
	}
}

/// <summary>What a character wears: Equip puts the item on and keeps it.</summary>
public class InvEquipment : MonoBehaviour
{
	public List<InvGameItem> equipped = new List<InvGameItem>();

	public void Equip(InvGameItem item)
	{
		equipped.Add(item);
	}
}

public static class NGUITools
{
	/// <summary>Both ends included.</summary>
	public static int RandomRange(int min, int max) => Random.Range(min, max + 1);
}

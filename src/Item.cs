using System;
using UnityEngine;

/// <summary>
/// One item: what the database lists and what a slot holds. new Item() is the empty slot, its
/// itemName null and its type None.
/// </summary>
[Serializable]
public class Item {

	public string itemName;
	public int itemId;
	public Sprite itemIcon;
	public ItemType itemType;
	// How many of it the slot holds.
	public int itemValue;
	public int itemPower;
	// What crafting it takes.
	public int wood;
	public int stone;
	public int metall;

	public enum ItemType { None, Head, OffHand, Weapon, Shoes, Amo, Chest, Legs, Arms, Craft, Food, Build }

	public Item Copy()
	{
		return (Item)MemberwiseClone();
	}
}

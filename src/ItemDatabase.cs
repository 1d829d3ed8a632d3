using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Every item of the game; an item's id is its index. Items 6 and up are the crafting recipes.
/// </summary>
public class ItemDatabase : MonoBehaviour {

	public List<Item> items = new List<Item>();

	// Filled in Awake, since the others read it in Start.
	void Awake () {
		Add ("wood", Item.ItemType.Craft, 1, 0, 0, 0, 0);
		Add ("stone", Item.ItemType.Craft, 1, 0, 0, 0, 0);
		Add ("metall", Item.ItemType.Craft, 1, 0, 0, 0, 0);
		Add ("raw meat", Item.ItemType.Food, 1, 0, 0, 0, 0);
		Add ("rope", Item.ItemType.Craft, 1, 0, 0, 0, 0);
		Add ("apple", Item.ItemType.Head, 1, 10, 0, 0, 0);
		Add ("spear", Item.ItemType.Weapon, 1, 25, 3, 1, 0);
		Add ("bow", Item.ItemType.Weapon, 1, 35, 4, 0, 0);
		Add ("arrow", Item.ItemType.Amo, 10, 0, 1, 1, 0);
		Add ("shield", Item.ItemType.OffHand, 1, 100, 3, 0, 1);
		Add ("campfire", Item.ItemType.Build, 1, 0, 5, 2, 0);
		Add ("helmet", Item.ItemType.Head, 1, 100, 0, 0, 2);
		Add ("armor", Item.ItemType.Chest, 1, 200, 0, 0, 4);
		Add ("pants", Item.ItemType.Legs, 1, 150, 0, 0, 3);
		Add ("gloves", Item.ItemType.Arms, 1, 50, 0, 0, 1);
		Add ("boots", Item.ItemType.Shoes, 1, 50, 0, 0, 1);
		Add ("cooked meat", Item.ItemType.Head, 1, 25, 1, 0, 0);
	}

	void Add (string name, Item.ItemType type, int value, int power, int wood, int stone, int metall) {
		items.Add (new Item { itemName = name, itemId = items.Count, itemIcon = Resources.Load<Sprite> (name), itemType = type,
			itemValue = value, itemPower = power, wood = wood, stone = stone, metall = metall });
	}
}

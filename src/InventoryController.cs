using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using ItemType = Item.ItemType;

/// <summary>
/// The bag: one Item per slot, the tooltip, and the item being dragged between slots.
/// </summary>
public class InventoryController : MonoBehaviour {

	public List<Item> Item = new List<Item>();
	public List<GameObject> Slots = new List<GameObject>();
	public int slotsCount = 20;
	public GameObject slotPrefab;
	public GameObject slotPanel;
	public GameObject tooltip;
	public Image dragImage;

	public SlotScript slot_From;
	public int slot_FromID;
	public bool exitTrap;
	public bool enterTrap;
	public bool isInSlots;
	public bool draggingItem;
	public Item dragItem = new Item();
	public int indexOfDraggedItem;
	public bool OMT;

	private ItemDatabase database;

	// The slots are made in Awake, so that the player's Start can restore a saved bag.
	void Awake () {
		database = GetComponent<ItemDatabase> ();
		for (int i = 0; i < slotsCount; i++)
		{
			GameObject slot = Instantiate (slotPrefab, slotPrefab.transform.position, Quaternion.identity);
			slot.name = "Bag" + i;
			slot.transform.parent = slotPanel.transform;
			slot.GetComponent<SlotScript> ().slotNumber = i;
			Slots.Add (slot);
			Item.Add (new Item ());
		}
	}

	void Update () {
		// Released over nothing: the dragged item goes back to the slot it came from.
		if (draggingItem && Input.GetMouseButtonUp (0))
		{
			if (!isInSlots)
			{
				slot_From.MoveBack ();
			}
			closeDraggerItem ();
		}
	}

	public void showTooltip (Vector3 position, Item item) {
		tooltip.SetActive (true);
		tooltip.transform.localPosition = position;
		tooltip.GetComponent<Text> ().text = item.itemName;
	}

	public void closeTooltip () {
		tooltip.SetActive (false);
	}

	public void showDragItem (Item item, int index) {
		dragItem = item;
		indexOfDraggedItem = index;
		draggingItem = true;
		dragImage.enabled = true;
		dragImage.sprite = item.itemIcon;
	}

	// dragItem stays readable after the drag ends.
	public void closeDraggerItem () {
		draggingItem = false;
		dragImage.enabled = false;
		slot_From = null;
	}

	/// <summary>
	/// Adds the item's count to the slot holding that id, else puts it in an empty slot.
	/// </summary>
	public void checkIfItemExist (int id, Item item) {
		for (int i = 0; i < Item.Count; i++)
		{
			if (Item [i].itemName != null && Item [i].itemId == id)
			{
				Item [i].itemValue += item.itemValue;
				return;
			}
		}
		addItemAtEmptySlot (item);
	}

	public void addItemAtEmptySlot (Item item) {
		for (int i = 0; i < Item.Count; i++)
		{
			if (Item [i].itemName == null)
			{
				Item [i] = item;
				return;
			}
		}
	}

	/// <summary>
	/// A copy of database item id; the types whose count the slots show stack by id.
	/// </summary>
	public void AddItem (int id) {
		Item item = database.items [id].Copy ();
		ItemType type = item.itemType;
		if (type == ItemType.Amo || type == ItemType.Craft || type == ItemType.Food || type == ItemType.OffHand || type == ItemType.Build)
		{
			checkIfItemExist (id, item);
		}
		else
		{
			addItemAtEmptySlot (item);
		}
	}
}

/*
 * Equipment slot in the character panel, acting on the inventory's drag state. Each slot accepts
 * one item type by index (0 head, 1 off hand, 2 weapon, 3 shoes, 4 ammo, 5 chest, 6 legs, 7 arms),
 * and index 10 clears whatever is dropped on it. Update redraws the icon and highlights the slot
 * while a matching item is dragged; pointer enter and exit switch the frame sprite and the
 * inventory's isInSlots flag; a drop equips and swaps any current item back into the inventory,
 * and a click sends the equipped item back.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class CharacterSlot : MonoBehaviour, IPointerDownHandler , IPointerEnterHandler , IPointerUpHandler , IDropHandler , IPointerExitHandler {

	/// <summary>
	/// Selects the slot's role; the drop, click and highlight logic all branch on it.
	/// </summary>
	public int index;
	public Item item;
	private InventoryController inventory;
	/// <summary>
	/// Only its itemType is read, to decide which dragged items light this slot up.
	/// </summary>
	public Item slotType;
	/// <summary>
	/// Ammo stack text and its backing image, used only by slot 4.
	/// </summary>
	public Text amoCount;
	public Image amoBack;

    private GameObject ActiveItem;

	private UIController ui;
	// Use this for initialization
	void Start () {

		// Must be set before any pointer event, since every handler swaps this image's sprite or
		// colour.
		slotImage = GetComponent<Image> ();
		inventory = GameObject.FindGameObjectWithTag ("Inventory").GetComponent<InventoryController> ();
		ui = GameObject.FindGameObjectWithTag ("mainCanvas").GetComponent<UIController> ();
	
	}
	
	// Update is called once per frame
	void Update () {


		// Slot 10 has no icon of its own; other slots show the child 1 image only while holding an
		// item.
		if (index != 10)
		{
			if (item.itemType != Item.ItemType.None)
			{
				transform.GetChild(1).GetComponent<Image>().enabled = true;
				transform.GetChild(1).GetComponent<Image>().sprite = item.itemIcon;
			} else
			{
				transform.GetChild(1).GetComponent<Image>().enabled = false;
			}
		}

		// Child 0 is the highlight, active only while an item of this slot's type is being
		// dragged.
		if (inventory.dragItem.itemType == slotType.itemType)
		{
			if(inventory.draggingItem)
			{
				transform.GetChild(0).gameObject.SetActive(true);
			} else
			{
				transform.GetChild(0).gameObject.SetActive(false);
			}
		} else
		{
			transform.GetChild(0).gameObject.SetActive(false);
		}

	}

	public void OnPointerDown(PointerEventData data)
	{

		if (item.itemType != Item.ItemType.None)
		{

			// Removing ammo also clears the count display and hands the item to checkIfItemExist
			// with its id instead of addItemAtEmptySlot; both paths then empty the slot and
			// restore the inactive frame.
			if (index == 4)
			{
				amoCount.text = string.Empty;
				amoBack.enabled = false;

				inventory.checkIfItemExist(item.itemId, item);
				item = new Item();
				slotImage.sprite = Resources.Load<Sprite>("inactive_icon_field");
			} else
			{

				inventory.addItemAtEmptySlot(item);
				item = new Item();
				slotImage.sprite = Resources.Load<Sprite>("inactive_icon_field");
			}


		}

	}

	public void OnPointerUp(PointerEventData data)
	{


	}

    private Image slotImage;

    private bool down;

	public void OnDrop(PointerEventData data)
	{

        if (index == 0 && inventory.dragItem.itemType == Item.ItemType.Head)
        { 
            // Items 5 and 16 dropped on the head slot are consumed instead of equipped, adding
            // itemPower to both health and hunger.
            if (inventory.dragItem.itemId == 5 || inventory.dragItem.itemId == 16)
            {
                inventory.closeDraggerItem();
                PlayerController.Inst.currHp += inventory.dragItem.itemPower;
                PlayerController.Inst.currHungry += inventory.dragItem.itemPower;
            }
            else if (item.itemType != Item.ItemType.None)
            {
                inventory.addItemAtEmptySlot(item);
                item = inventory.dragItem;
                inventory.closeDraggerItem();
            }
            else
            {
                item = inventory.dragItem;
                inventory.closeDraggerItem();
            }
        }

        if (index == 1 && inventory.dragItem.itemType == Item.ItemType.OffHand)
        {
            // Swap: the current item goes to an empty inventory slot before the dragged one takes
            // its place.
            if (item.itemType != Item.ItemType.None)
            {
                inventory.addItemAtEmptySlot(item);
                item = inventory.dragItem;
                inventory.closeDraggerItem();
            }
            else
            {
                item = inventory.dragItem;
                inventory.closeDraggerItem();
            }
        }
          
        if (index == 2 && inventory.dragItem.itemType == Item.ItemType.Weapon )
        {
            if (item.itemType != Item.ItemType.None)
            {
                inventory.addItemAtEmptySlot(item);
                item = inventory.dragItem;
                inventory.closeDraggerItem();
            }
            else
            {
                item = inventory.dragItem;
                inventory.closeDraggerItem();
            }
        }

        if (index == 3 && inventory.dragItem.itemType == Item.ItemType.Shoes)
        {
            if (item.itemType != Item.ItemType.None)
            {
                inventory.addItemAtEmptySlot(item);
                item = inventory.dragItem;
                inventory.closeDraggerItem();
            }
            else
            {
                item = inventory.dragItem;
                inventory.closeDraggerItem();
            }
        }

        if (index == 4 && inventory.dragItem.itemType == Item.ItemType.Amo )
        {

            // Ammo of the same name stacks: e.g. 30 in the slot plus 20 dragged gives 50, shown in
            // amoCount and pushed to ui.AmoCount. Different ammo swaps as in other slots.
            if (item.itemType != Item.ItemType.None)
            {

                if (inventory.dragItem.itemName == item.itemName)
                {
                    item.itemValue += inventory.dragItem.itemValue;
                    amoCount.text = item.itemValue.ToString();
					ui.AmoCount = item.itemValue;

                    inventory.closeDraggerItem();


                }
                else
                {

                    inventory.addItemAtEmptySlot(item);
                    item = inventory.dragItem;
                    amoCount.text = inventory.dragItem.itemValue.ToString();
					ui.AmoCount = inventory.dragItem.itemValue;
					inventory.closeDraggerItem();

                }

            }
            else
            {

                // Empty ammo slot: reveal the count background and show the dropped stack size.
                amoBack.enabled = true;
                item = inventory.dragItem;
                amoCount.text = inventory.dragItem.itemValue.ToString();
                inventory.closeDraggerItem();

            }

        }

        if (index == 5 && inventory.dragItem.itemType == Item.ItemType.Chest)
        { 
            if (item.itemType != Item.ItemType.None)
            {
                inventory.addItemAtEmptySlot(item);
                item = inventory.dragItem;
                inventory.closeDraggerItem();
            }
            else
            {
                item = inventory.dragItem;
                inventory.closeDraggerItem();
            }
        }

        if (index == 6 && inventory.dragItem.itemType == Item.ItemType.Legs)
        {
            if (item.itemType != Item.ItemType.None)
            {
                inventory.addItemAtEmptySlot(item);
                item = inventory.dragItem;
                inventory.closeDraggerItem();
            }
            else
            {
                item = inventory.dragItem;
                inventory.closeDraggerItem();
            }
        }

        if (index == 7 && inventory.dragItem.itemType == Item.ItemType.Arms)
        {
            if (item.itemType != Item.ItemType.None)
            {
                inventory.addItemAtEmptySlot(item);
                item = inventory.dragItem;
                inventory.closeDraggerItem();
            }
            else
            {
                item = inventory.dragItem;
                inventory.closeDraggerItem();
            }
        }

        	// Discard slot: whatever is dropped is cleared, and the red hover tint goes back to
        	// white.
        	if (index == 10 )	{

			item = new Item();

		inventory.closeDraggerItem();
			slotImage.color = Color.white;
		slotImage.sprite = Resources.Load<Sprite>("inactive_icon_field");

	}


	

	
	}

	/// <summary>
	/// Hovering a matching slot, or the discard slot while dragging, sets isInSlots and the active
	/// frame; the discard slot also tints red. For a matching type isInSlots is set even when
	/// nothing is dragged.
	/// </summary>
	public void OnPointerEnter(PointerEventData data)
	{
	
	
		if (inventory.dragItem.itemType == slotType.itemType)
		{
			inventory.isInSlots = true;
		
			if(inventory.draggingItem)
			{
				slotImage.sprite = Resources.Load<Sprite>("active_icon_field");
			}
		}

		if(index == 10 && inventory.draggingItem)
		{

			inventory.isInSlots = true;

			slotImage.sprite = Resources.Load<Sprite>("active_icon_field");

			slotImage.color = Color.red;


		}



	}
	
	/// <summary>
	/// Reverses the hover state only when inventory.exitTrap is set; otherwise leaving keeps
	/// isInSlots and the frame as they were.
	/// </summary>
	public void OnPointerExit(PointerEventData data)
	{
		if (inventory.exitTrap)
		{
			if (inventory.dragItem.itemType == slotType.itemType)
			{
				inventory.isInSlots = false;
				slotImage.sprite = Resources.Load<Sprite>("inactive_icon_field");
			}
		
			if(index == 10)
			{
				inventory.isInSlots = false;

				slotImage.color = Color.white;

				slotImage.sprite = Resources.Load<Sprite>("inactive_icon_field");
			}
		}
	 }

}

/*
 * Shows one inventory slot from the shared InventoryController's Item array at slotNumber, and
 * turns pointer events into tooltip, drag and drop changes on that array. Start finds the icon at
 * child 0, the counter at child 1 and the Inventory-tagged controller. Update then redraws from
 * the array every frame, so a change made by any slot appears on the next frame. A slot counts as
 * empty when its entry's itemName is null.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class SlotScript : MonoBehaviour,IPointerDownHandler, IPointerEnterHandler, IPointerExitHandler, IDragHandler, IPointerUpHandler, IDropHandler
{

    public Item item;
    public int slotNumber;

    private Image itemImage;
    private InventoryController inventory;
    private Text itemAmo;
    // Use this for initialization
    void Start ()
    {
        itemAmo = gameObject.transform.GetChild(1).GetComponent<Text>();
        inventory = GameObject.FindGameObjectWithTag("Inventory").GetComponent<InventoryController>();
        itemImage = gameObject.transform.GetChild(0).GetComponent<Image>();
    }
	
	// Update is called once per frame
	void Update ()
	{
	    if (inventory.Item[slotNumber].itemName != null)
	    {
	        // The counter is hidden first, so an item type other than the five checked below shows
	        // only its icon.
	        itemAmo.enabled = false;
            item = inventory.Item[slotNumber];
            itemImage.enabled = true;
            itemImage.sprite = inventory.Item[slotNumber].itemIcon;

	        // Amo, Craft, Food, OffHand and Build all show itemValue as the counter text in the
	        // same way.
	        if (inventory.Item[slotNumber].itemType == Item.ItemType.Amo)
	        {
	            itemAmo.enabled = true;
	            itemAmo.text = "" + inventory.Item[slotNumber].itemValue;
	        }

            if (inventory.Item[slotNumber].itemType == Item.ItemType.Craft)
            {
                itemAmo.enabled = true;
                itemAmo.text = "" + inventory.Item[slotNumber].itemValue;
            }

            if (inventory.Item[slotNumber].itemType == Item.ItemType.Food)
            {
                itemAmo.enabled = true;
                itemAmo.text = "" + inventory.Item[slotNumber].itemValue;
            }

            if (inventory.Item[slotNumber].itemType == Item.ItemType.OffHand)
            {
                itemAmo.enabled = true;
                itemAmo.text = "" + inventory.Item[slotNumber].itemValue;
            }

            if (inventory.Item[slotNumber].itemType == Item.ItemType.Build)
            {
                itemAmo.enabled = true;
                itemAmo.text = "" + inventory.Item[slotNumber].itemValue;
            }
        } else
        {
            itemAmo.enabled = false;
            itemImage.enabled = false;
	    }
	    
	}



    public void OnPointerDown(PointerEventData data)
    {
        // Only the first slot pressed is stored, and nothing in this class clears slot_From
        // afterwards.
        if (inventory.slot_From == null)
        {
            inventory.slot_From = this;
        }

        if (inventory.Item[slotNumber].itemName != null)
        {
            // The tooltip is placed at the RectTransform of inventory.Slots at the same index, so
            // Slots and Item must line up by index.
            inventory.showTooltip(inventory.Slots[slotNumber].GetComponent<RectTransform>().localPosition,inventory.Item[slotNumber]);
        }
        
        // exitTrap lets OnPointerExit clear isInSlots. OnPointerUp resets it unless enterTrap is
        // set.
        inventory.exitTrap = true;
    }

    public void OnPointerEnter(PointerEventData data)
    {
        if (inventory.draggingItem)
        {
            if (inventory.Item[slotNumber].itemName != null)
            {
                inventory.showTooltip(inventory.Slots[slotNumber].GetComponent<RectTransform>().localPosition,inventory.Item[slotNumber]);
            }
        }
        inventory.isInSlots = true;
    }

    public void OnPointerExit(PointerEventData data)
    {
        if (inventory.exitTrap)
        {
            inventory.isInSlots = false;
        }
        inventory.closeTooltip();
    }

    public void OnPointerUp(PointerEventData data)
    {
        if (!inventory.enterTrap)
        {
            inventory.exitTrap = false;
        }
    }

    public void OnDrag(PointerEventData data)
    {
        // OnDrag fires on every pointer move during a drag, but once the first call replaces the
        // entry, this check decides whether later calls repeat the block.
        if (inventory.Item[slotNumber].itemName != null)
        {
            inventory.showDragItem(inventory.Item[slotNumber],slotNumber);
            // Records the origin slot so that MoveBack can return the item there.
            inventory.slot_FromID = slotNumber;
            // The dragged item has already been handed to showDragItem, so the slot's entry is
            // replaced with a new Item.
            inventory.Item[slotNumber] = new Item();
            
            itemAmo.enabled = false;
            inventory.OMT = true;
            inventory.closeTooltip();
        }
    }

    public void OnDrop(PointerEventData eventData)
    {

        // A drop onto an empty slot places dragItem there. Without an active drag, nothing
        // changes.
        if(inventory.Item[slotNumber].itemName == null)
        {
            if (inventory.draggingItem)
            {
                inventory.Item[slotNumber] = inventory.dragItem;
                inventory.closeDraggerItem();
            }
        }
        else
        {
            if(inventory.draggingItem && inventory.Item[slotNumber].itemName != null)
            {
                // Two occupied slots swap. The target's item is written to indexOfDraggedItem,
                // then the dragged item takes the target's place.
                inventory.Item[inventory.indexOfDraggedItem] = inventory.Item[slotNumber];
                inventory.Item[slotNumber] = inventory.dragItem;
                inventory.closeDraggerItem();
            }
        }


    }


    IEnumerator close()
    {
        yield return new WaitForSeconds(0.01f);
        // Clears OMT, which OnDrag sets, after a 0.01 second wait in scaled time.
        inventory.OMT = false;
    }


    public void MoveBack()
    {
        // Writes dragItem back to the slot that OnDrag recorded. The drag view is not closed here.
        inventory.Item[inventory.slot_FromID] = inventory.dragItem;
    }
}

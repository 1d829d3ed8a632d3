/*
 * Crafts items from wood, stone and metal held in the inventory. Recipes are the database items
 * from index 6 on, so recipe id maps to database id plus 6. MakingButt checks the costs through
 * Making, then MakeItem waits the 5-second build time while Update keeps time running and fills
 * the progress bar, and AddItem finally deducts the costs and adds the result.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;

public class CraftController : MonoBehaviour {

	public GameObject makingBar;
	public Image makingProgress;

	private ItemDatabase database;

	public List<Item> itemRecepts = new List<Item>();

	private InventoryController inventory;

	void Start () {

		database = GetComponent<ItemDatabase> ();
		inventory = GameObject.FindGameObjectWithTag ("Inventory").GetComponent<InventoryController> ();

		// E.g. recipe 0 is database item 6, recipe 4 is item 10.
		for (int i = 6; i < database.items.Count; i++)
		{

			itemRecepts.Add (database.items[i]);

		}


		makingBar.SetActive (false);

	}

	private int woodNeed, stoneNeed, metallNeed;

	private bool woodEx, stoneEx, metallEx;

	private int woodId, stoneId, metallId;



	 public void MakingButt(int id)
	{

		// Presses during a build are ignored until MakeItem clears make.
		if (!make)
		{
			Making (id);

			if (woodEx == true && metallEx == true && stoneEx == true)
			{
				make = true;
				makingBar.SetActive(true);

				StartCoroutine (MakeItem(id));

			}

		}
	}

	private IEnumerator MakeItem(int id)
	{


		yield return new WaitForSeconds (time);

		AddItem (id);

		makingBar.SetActive (false);

		// The build ends by stopping time again; Update holds timeScale at 1 only while make is
		// true.
		Time.timeScale = 0f;
		
		makingProgress.fillAmount = 0;


		make = false;
		
	}

	bool make;
	private float time = 5f;

	void Update()
	{

		if(make)
		{
			Time.timeScale = 1f;
			// Fills 0 to 1 over the build: with 5 seconds per build each frame adds deltaTime/5.
			makingProgress.fillAmount += Time.deltaTime / time;
		}


	}

	 public void MakingMeat()
	{

		for (int i = 0; i < inventory.Item.Count; i++) {

			// Removes the first raw meat slot, then crafts recipe 10 and stops scanning.
			if (inventory.Item [i].itemName == "raw meat") {

				inventory.Item [i] = new Item ();

				MakingButt (10);

				return;
			}

		} 
	}

	void Making(int id)
	{


		woodEx = false;
		metallEx = false;
		stoneEx = false;
				
		woodNeed = itemRecepts [id].wood;
		stoneNeed = itemRecepts [id].stone;
		metallNeed = itemRecepts [id].metall;

		// The scan keeps the last slot with enough wood, not the first; a zero cost needs no slot
		// and counts as met.
		if (woodNeed > 0) 
		{
			for (int i = 0; i < inventory.Item.Count; i++) {

				if (inventory.Item [i].itemName == "wood" && inventory.Item [i].itemValue >= woodNeed) {
					woodId = i;
					woodEx = true;

				} 

				} 
			} 

		if (woodNeed == 0) 
		{
			woodEx = true;

		}

		if (stoneNeed > 0) 
		{
			for (int i = 0; i < inventory.Item.Count; i++) {

				if (inventory.Item [i].itemName == "stone" && inventory.Item [i].itemValue >= stoneNeed) {
					stoneId = i;
					stoneEx = true;

				} 

			} 
		} 

		if (stoneNeed == 0) 
		{
			stoneEx = true;

		}


		if (metallNeed > 0) 
		{
			for (int i = 0; i < inventory.Item.Count; i++) {

				if (inventory.Item [i].itemName == "metall" && inventory.Item [i].itemValue >= metallNeed) {
					metallId = i;
					metallEx = true;

				} 
			} 
		} 

		if (metallNeed == 0) 
		{
			metallEx = true;
		}

	}

	void AddItem(int id)
	{

		// Spends resources based on the flags set when the build started; a slot left at zero or
		// below becomes an empty Item.
		if (woodEx == true && metallEx == true && stoneEx == true) 
		{

			inventory.Item [woodId].itemValue -= woodNeed;
			inventory.Item [stoneId].itemValue -= stoneNeed;
			inventory.Item [metallId].itemValue -= metallNeed;

			inventory.AddItem (id + 6);

			if (inventory.Item [woodId].itemValue <= 0) 
			{

				inventory.Item [woodId] = new Item ();

			}

			if (inventory.Item [stoneId].itemValue <= 0) 
			{

				inventory.Item [stoneId] = new Item ();

			}

			if (inventory.Item [metallId].itemValue <= 0) 
			{

				inventory.Item [metallId] = new Item ();

			}

		}

		woodEx = false;
		metallEx = false;
		stoneEx = false;


	}

}

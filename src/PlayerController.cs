using System.Collections;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The player: blows and the bow, harvesting, hunger and health, building, save and load.
/// </summary>
public class PlayerController : MonoBehaviour {

	public static PlayerController Inst;

	public float currHp = 100f;
	public float currHungry = 100f;
	public float Armor;
	public bool beast;
	public bool building;

	public Image enemyHpbar;
	public Image hpBar;
	public Image hungryBar;
	public GameObject deathLayer;

	public AudioSource playerHands;
	// 0-2 the blows, 3-4 the hurt sounds.
	public AudioClip[] hands;

	public GameObject arrowPrefab;
	public GameObject buildPrefab;
	// The equipment slots by their index 0-7.
	public CharacterSlot[] charSlots;

	private Animator anim;
	private InventoryController inventory;
	private ItemDatabase database;
	private Item weapon = new Item();
	private Item amo = new Item();
	private bool bowAttack;
	private GameObject ghost;
	private int buildId;

	void Awake () {
		Inst = this;
	}

	void Start () {
		anim = GetComponent<Animator> ();
		inventory = GameObject.FindGameObjectWithTag ("Inventory").GetComponent<InventoryController> ();
		database = inventory.GetComponent<ItemDatabase> ();

		// MainMenu.LoadGame sets "Load" to ask for the saved game.
		if (PlayerPrefs.GetInt ("Load") == 1)
		{
			PlayerPrefs.SetInt ("Load", 0);
			Load ();
		}
	}

	void Update () {
		// Hunger falls a point every 5 seconds; once it is gone, health falls a point a second.
		if (currHungry > 0)
		{
			currHungry -= Time.deltaTime / 5;
		}
		else
		{
			currHp -= Time.deltaTime;
		}
		hpBar.fillAmount = currHp / 100;
		hungryBar.fillAmount = currHungry / 100;

		if (currHp <= 0)
		{
			deathLayer.SetActive (true);
		}

		// The enemy bar shows while a beast is fought, until its health is gone.
		if (enemyHpbar.fillAmount <= 0)
		{
			beast = false;
		}
		enemyHpbar.gameObject.SetActive (beast);

		if (ghost)
		{
			ghost.transform.position = transform.position + transform.forward * 3;
		}
	}

	/// <summary>
	/// The attack button: the bow with arrows shoots, another weapon swings, else a punch.
	/// </summary>
	public void AttackButt () {
		if (weapon.itemName == "bow" && amo.itemValue > 0)
		{
			if (!bowAttack)
			{
				anim.SetTrigger ("Bow");
			}
		}
		else if (weapon.itemType == Item.ItemType.Weapon)
		{
			anim.SetTrigger ("Attack");
		}
		else
		{
			anim.SetTrigger ("Punch");
		}
	}

	/// <summary>
	/// A blow 3 units ahead: it hurts a beast, takes meat from a dead one, or cuts a resource.
	/// </summary>
	public void ShowAttack () {
		playerHands.PlayOneShot (hands [Random.Range (0, 3)]);

		RaycastHit hit;
		if (!Physics.Raycast (transform.position, transform.forward, out hit, 3))
		{
			return;
		}

		BeastController enemy = hit.collider.GetComponent<BeastController> ();
		ResourceController res = hit.collider.GetComponent<ResourceController> ();
		// Bare hands hit for 10.
		float power = weapon.itemType == Item.ItemType.Weapon ? weapon.itemPower : 10;

		if (enemy && !enemy.dead)
		{
			enemy.currHp -= power;
			beast = true;
			enemyHpbar.fillAmount = enemy.currHp / 100;
		}
		else if (enemy && enemy.deadTrigger)
		{
			inventory.AddItem (3);
			Destroy (enemy.gameObject);
		}
		else if (res)
		{
			res.resHealth -= power;
			// Each time its health runs out the node gives its items and one unit is used up.
			if (res.resHealth <= 0)
			{
				foreach (Item item in res.items)
				{
					inventory.AddItem (item.itemId);
				}
				res.resCount--;
				res.resHealth = 100;
				if (res.resCount <= 0)
				{
					Destroy (res.gameObject);
				}
			}
		}
	}

	/// <summary>
	/// Shoots one arrow from the ammo slot, as hard as the bow's power.
	/// </summary>
	public void BowAttack () {
		bowAttack = true;

		GameObject arrow = Instantiate (arrowPrefab, transform.position + transform.forward * 1.5f, transform.rotation);
		arrow.GetComponent<ArrowDistance> ().Damage = weapon.itemPower;
		arrow.GetComponent<Rigidbody> ().AddForce (transform.forward * 2000);

		amo.itemValue--;
		charSlots [4].amoCount.text = amo.itemValue.ToString ();
		if (amo.itemValue <= 0)
		{
			charSlots [4].item = new Item ();
			charSlots [4].amoCount.text = string.Empty;
			charSlots [4].amoBack.enabled = false;
		}
	}

	public void CorouBowAttack () {
		StartCoroutine (EndBowAttack ());
	}

	private IEnumerator EndBowAttack () {
		yield return new WaitForSeconds (0.5f);
		bowAttack = false;
	}

	/// <summary>
	/// Called as the bag closes: takes the weapon and the arrows, and the armor of what is worn.
	/// </summary>
	public void addItemsInventory () {
		weapon = charSlots [2].item;
		amo = charSlots [4].item;
		Armor = 0;
		foreach (int i in new int[] { 0, 1, 3, 5, 6, 7 })
		{
			Armor += charSlots [i].item.itemPower;
		}
	}

	/// <summary>
	/// The build tab: a ghost of the build item stands ahead, its collider off until it is placed.
	/// </summary>
	public void BuildButt (int id) {
		if (building || SlotOf (id) < 0)
		{
			return;
		}
		building = true;
		buildId = id;
		ghost = Instantiate (buildPrefab, transform.position + transform.forward * 3, transform.rotation);
		ghost.GetComponent<BoxCollider> ().enabled = false;
	}

	public void PlaceButt () {
		if (!ghost)
		{
			return;
		}
		ghost.GetComponent<BoxCollider> ().enabled = true;
		ghost = null;
		building = false;

		int i = SlotOf (buildId);
		inventory.Item [i].itemValue--;
		if (inventory.Item [i].itemValue <= 0)
		{
			inventory.Item [i] = new Item ();
		}
	}

	public void CancelButt () {
		if (ghost)
		{
			Destroy (ghost);
		}
		ghost = null;
		building = false;
	}

	int SlotOf (int id) {
		return inventory.Item.FindIndex (item => item.itemName != null && item.itemId == id);
	}

	/// <summary>
	/// Keeps the position, health, hunger and every bag slot (id and count).
	/// </summary>
	public void Save () {
		PlayerPrefs.SetFloat ("PosX", transform.position.x);
		PlayerPrefs.SetFloat ("PosY", transform.position.y);
		PlayerPrefs.SetFloat ("PosZ", transform.position.z);
		PlayerPrefs.SetFloat ("Hp", currHp);
		PlayerPrefs.SetFloat ("Hungry", currHungry);
		for (int i = 0; i < inventory.Item.Count; i++)
		{
			PlayerPrefs.SetInt ("Item" + i, inventory.Item [i].itemName == null ? -1 : inventory.Item [i].itemId);
			PlayerPrefs.SetInt ("Value" + i, inventory.Item [i].itemValue);
		}
	}

	void Load () {
		Vector3 pos = transform.position;
		transform.position = new Vector3 (PlayerPrefs.GetFloat ("PosX", pos.x), PlayerPrefs.GetFloat ("PosY", pos.y), PlayerPrefs.GetFloat ("PosZ", pos.z));
		currHp = PlayerPrefs.GetFloat ("Hp", currHp);
		currHungry = PlayerPrefs.GetFloat ("Hungry", currHungry);
		for (int i = 0; i < inventory.Item.Count; i++)
		{
			int id = PlayerPrefs.GetInt ("Item" + i, -1);
			if (id >= 0)
			{
				inventory.Item [i] = database.items [id].Copy ();
				inventory.Item [i].itemValue = PlayerPrefs.GetInt ("Value" + i);
			}
		}
	}
}

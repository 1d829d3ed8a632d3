// What Unity's scene files would hold: scene 0 (the menu) and scene 1 (the game), built in code.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Builds the levels in code for Engine.Load: level 0 is the menu canvas with a loading bar and the
/// ad scripts, and any other level is the island game. Small helpers make plain objects with a
/// local position and tag, UI objects with a RectTransform, images, texts and box colliders, and
/// each returns what it made so calls chain. Game wires the player, bag canvas, equipment slots,
/// inventory, spawner and world objects into one another's public fields. Templates are pulled out
/// of the scene with Engine.Prefab, so Frame runs only their instances.
/// </summary>
public static class Scenes
{
    public static void Build(int level)
    {
        // Any level other than 0 builds the game, so 1 and 5 give the same scene.
        if (level == 0) Menu(); else Game();
    }

    static GameObject Obj(string name, GameObject parent = null, float x = 0, float y = 0, float z = 0, string tag = "Untagged")
    {
        GameObject o = new GameObject(name) { tag = tag };
        // A null parent leaves the object at the root, and Engine.Load wakes only root objects,
        // reaching children through them.
        o.transform.parent = parent?.transform;
        o.transform.localPosition = new Vector3(x, y, z);
        return o;
    }

    static GameObject Ui(string name, GameObject parent, bool active = true)
    {
        GameObject o = new GameObject(name, typeof(RectTransform));
        o.transform.parent = parent?.transform;
        // Wake skips objects not active in the hierarchy, so scripts under a panel made inactive
        // here get no Awake when the level loads.
        o.SetActive(active);
        return o;
    }

    static Image Img(string name, GameObject parent, bool active = true) => Ui(name, parent, active).AddComponent<Image>();

    static Text Txt(string name, GameObject parent) => Ui(name, parent).AddComponent<Text>();

    static GameObject Box(GameObject o, float sx, float sy, float sz, float cy = 0)
    {
        BoxCollider box = o.AddComponent<BoxCollider>();
        box.size = new Vector3(sx, sy, sz);
        // The center moves only along y: the tree, 4 high with cy 2, has its box from 0 to 4 above
        // its origin.
        box.center = new Vector3(0, cy, 0);
        return o;
    }

    /// <summary>
    /// Clips("hand", 5) gives hand0 to hand4, enough for the player's blow sounds 0-2 and hurt
    /// sounds 3-4.
    /// </summary>
    static AudioClip[] Clips(string name, int count) => Enumerable.Range(0, count).Select(i => new AudioClip { name = name + i }).ToArray();

    static void Menu()
    {
        GameObject menu = Ui("Menu", null);
        menu.AddComponent<Canvas>();
        menu.AddComponent<AudioSource>();
        MainMenu main = menu.AddComponent<MainMenu>();
        main.loadCan = Ui("Loading", menu).AddComponent<Canvas>();
        main.loadCan.enabled = false;
        main.loadBar = Img("LoadBar", main.loadCan.gameObject);
        main.loadBar.fillAmount = 0;
        main.gameAccountName = "IslandCrafters";
        main.gamePackageName = "com.islandcrafters.survival";
        GameObject ads = Obj("Ads");
        ads.AddComponent<AdsInit>();
        ads.AddComponent<Ads>();
    }

    static void Game()
    {
        Box(Obj("Floor", null, 0, -1, 0, "Floor"), 400, 2, 400);
        Box(Obj("Rock", null, 30, 0, -30, "Floor"), 2, 2, 2);
        // The tree's resource gives item id 0, which is wood in the database order.
        Box(Obj("Tree", null, 0, 0, 2.5f), 1, 4, 1, 2).AddComponent<ResourceController>().items.Add(new Item { itemName = "wood", itemId = 0, itemType = Item.ItemType.Craft, itemValue = 1 });

        GameObject player = Obj("Player", null, 0, 1, 0, "Player");
        Box(player, 1, 2, 1);
        Animator animator = player.AddComponent<Animator>();
        animator.AddBehaviour("Attack", new AttackEventStart());
        animator.AddBehaviour("Punch", new AttackEvent());
        animator.AddBehaviour("Bow", new Arrow());
        animator.AddBehaviour("Bow", new ArrowEnd());
        PlayerController pc = player.AddComponent<PlayerController>();
        pc.playerHands = player.AddComponent<AudioSource>();
        pc.hands = Clips("hand", 5);
        player.AddComponent<BuildController>();
        GameObject arrow = Obj("Arrow");
        Box(arrow, 0.2f, 0.2f, 0.2f);
        arrow.AddComponent<Rigidbody>();
        arrow.AddComponent<ArrowDistance>();
        // BowAttack reads ArrowDistance and Rigidbody from each copy, so the template needs both.
        pc.arrowPrefab = Engine.Prefab(arrow);
        // BuildButt turns off the BoxCollider of its ghost, so the build template must keep the
        // collider Campfire adds; a second campfire stays in the scene at (-5, -5).
        pc.buildPrefab = Engine.Prefab(Campfire("Campfire", 0, 0));
        Campfire("Campfire", -5, -5);

        GameObject canvas = Ui("mainCanvas", null);
        canvas.tag = "mainCanvas";
        pc.hpBar = Img("HpBar", canvas);
        pc.hungryBar = Img("HungryBar", canvas);
        // Starts hidden; PlayerController.Update shows it only while a beast is fought.
        pc.enemyHpbar = Img("EnemyBar", canvas, false);
        pc.deathLayer = Ui("DeathPrompt", canvas, false);
        Ui("Compass", canvas).AddComponent<ObjectRotation>();
        Ui("Hint", canvas).AddComponent<DenableSystem>();
        Ui("Splash", canvas).AddComponent<global::Destroy>();

        UIController ui = canvas.AddComponent<UIController>();
        canvas.AddComponent<Animator>();
        ui.closer = Ui("Closer", canvas);
        ui.SaveLock = Ui("SavePrompt", canvas, false);
        ui.pauseLayer = Ui("Pause", canvas, false);
        ui.Map = new[] { Ui("Map0", canvas, false), Ui("Map1", canvas, false) };
        ui.TimerImgObj = Ui("Timer", canvas, false);
        ui.TimerImg = ui.TimerImgObj.AddComponent<Image>();
        Ui("BonusButton", canvas).AddComponent<AutoScale>();
        GameObject bag = Ui("Bag", canvas);
        ui.mainPanel = bag.AddComponent<Canvas>();
        ui.countText = Txt("AmmoCount", bag);
        ui.Layers = Enumerable.Range(0, 3).Select(i => Ui("Layer" + i, bag, i == 0)).ToArray();
        ui.Buttons = Enumerable.Range(0, 3).Select(i => Ui("Tab" + i, bag)).ToArray();

        // The equipment slots 0-7 take the item types Head to Arms; slot 10 discards.
        pc.charSlots = new CharacterSlot[8];
        // Nine passes: 0-7 are the equipment slots and pass 8 makes the trash slot.
        for (int i = 0; i < 9; i++)
        {
            // The enum order makes 0 Head, 2 Weapon and 4 Amo, the slots addItemsInventory reads
            // as the weapon and the arrows.
            Item.ItemType type = i < 8 ? (Item.ItemType)(i + 1) : Item.ItemType.None;
            GameObject o = Ui(i < 8 ? type.ToString() : "Trash", ui.Layers[0]);
            o.AddComponent<Image>();
            Ui("Light", o, false);
            Img("Icon", o);
            CharacterSlot slot = o.AddComponent<CharacterSlot>();
            slot.index = i < 8 ? i : 10;
            slot.item = new Item();
            slot.slotType = new Item { itemType = type };
            // Only the eight equipment slots go into charSlots; the trash slot is reachable by its
            // name alone.
            if (i < 8) pc.charSlots[i] = slot;
        }
        // Slot 4 holds the arrows, and BowAttack writes this count and turns the back image off
        // when they run out.
        pc.charSlots[4].amoCount = Txt("Count", pc.charSlots[4].gameObject);
        pc.charSlots[4].amoBack = Img("Back", pc.charSlots[4].gameObject);
        pc.charSlots[4].amoBack.enabled = false;

        // PlayerController.Start finds the bag by this tag.
        GameObject inv = Obj("Inventory", null, tag: "Inventory");
        InventoryController ic = inv.AddComponent<InventoryController>();
        // Components are added while loading, when Wake does nothing, so InventoryController's
        // Awake still finds the database added after it.
        inv.AddComponent<ItemDatabase>();
        CraftController craft = inv.AddComponent<CraftController>();
        craft.makingBar = Ui("MakingBar", ui.Layers[1]);
        craft.makingProgress = Img("MakingProgress", craft.makingBar);
        craft.makingProgress.fillAmount = 0;
        // slotPanel and slotPrefab must be set before Awake, which clones the prefab slotsCount
        // times under BagPanel as Bag0, Bag1 and so on.
        ic.slotPanel = Ui("BagPanel", ui.Layers[0]);
        GameObject slotPrefab = Ui("Slot", null);
        Img("Icon", slotPrefab);
        Txt("Count", slotPrefab);
        slotPrefab.AddComponent<SlotScript>();
        ic.slotPrefab = Engine.Prefab(slotPrefab);
        ic.tooltip = Ui("Tooltip", canvas, false);
        // showTooltip writes its item name into this Text.
        ic.tooltip.AddComponent<Text>();
        ic.dragImage = Img("DragImage", canvas);
        ic.dragImage.enabled = false;

        SpawnController spawner = Obj("Spawner").AddComponent<SpawnController>();
        spawner.MaxBeast = 5;
        spawner.playerPos = player.transform;
        // Select passes each index as the beast type, giving Beast0 to Beast2.
        spawner.beastPrefab = Enumerable.Range(0, 3).Select(Beast).ToArray();

        Box(Obj("Boat", null, 0, -0.5f, 210), 2, 1, 4).AddComponent<ShipController>().speed = 10;
        Obj("Sky", null, 0, 100, 0).AddComponent<SkyEngine>();
        GameObject water = Obj("Water", null, 0, -0.5f, 0);
        water.AddComponent<Renderer>();
        water.AddComponent<WaterFlow>();
        GameObject door = Obj("Door", null, 10, 0, -10);
        door.AddComponent<Animator>();
        door.AddComponent<Door>();
    }

    static GameObject Campfire(string name, float x, float z)
    {
        GameObject fire = Obj(name, null, x, 0, z);
        Box(fire, 1, 1, 1, 0.5f);
        fire.AddComponent<AddFire>();
        fire.AddComponent<SavedObject>().objectID = 1;
        // The flame starts off.
        Obj("Fire", fire).SetActive(false);
        return fire;
    }

    static GameObject Beast(int type)
    {
        GameObject beast = Obj("Beast" + type, tag: "Beast");
        Box(beast, 1, 2, 1, 1);
        beast.AddComponent<Rigidbody>();
        beast.AddComponent<AudioSource>();
        // The Dead state removes the beast.
        beast.AddComponent<Animator>().AddBehaviour("Dead", new DestroyObject());
        Obj("Mesh", beast).AddComponent<SkinnedMeshRenderer>();
        BeastController controller = beast.AddComponent<BeastController>();
        controller.beastType = type;
        controller.rotDamping = 2;
        controller.jumpForce = 300;
        controller.animalSFX = Clips("beast", 2);
        // The returned template is out of the scene together with its Mesh child.
        return Engine.Prefab(beast);
    }
}

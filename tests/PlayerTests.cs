/*
 * Checks fighting, harm, hunger, building and saving by tapping player and canvas buttons through
 * Host after Play.Game. Wear equips an item, Play.Beast places a beast, and the asserts read
 * health, bag slots and UI objects.
 */
using UnityEngine;
using Xunit;

public class PlayerTests
{
    static void Wear(int id, string slot)
    {
        Play.Bag.AddItem(id);
        // The name test skips slots whose itemName is null even when their itemId matches, and
        // FindLastIndex takes the last remaining match.
        Host.Drag("Bag" + Play.Bag.Item.FindLastIndex(i => i.itemId == id && i.itemName != null), slot);
    }

    [Fact]
    public void BlowsHurtBeastsTakeMeatAndCutTheTree()
    {
        Play.Game();
        for (int i = 0; i < 10; i++) Host.Tap("Player", "AttackButt");
        ResourceController tree = Play.Get<ResourceController>("Tree");
        // Ten bare-handed blows put one item in Bag0 while resHealth still reads 100. With
        // resCount at 1, the next ten blows fell the tree.
        Assert.Equal(1, Play.Bag.Item[0].itemValue);
        Assert.Equal(100, tree.resHealth);
        tree.resCount = 1;
        for (int i = 0; i < 10; i++) Host.Tap("Player", "AttackButt");
        Host.Run(1);
        Assert.Null(Engine.Find("Tree"));
        Assert.Equal(2, Play.Bag.Item[0].itemValue);

        Wear(6, "Weapon");
        Host.Tap("mainCanvas", "CloseLayer");
        // Id 6 is the spear, and the beast stands at (0, 0, 1.2).
        BeastController beast = Play.Beast(1, 0, 1.2f);
        Host.Tap("Player", "AttackButt");
        Assert.Equal(75, beast.currHp);
        Assert.True(Play.Player.beast);
        Host.Run(1);
        Assert.True(Engine.Find("EnemyBar").activeSelf);
        for (int i = 0; i < 4; i++) Host.Tap("Player", "AttackButt");
        Host.Run(2);
        Assert.True(beast.dead);
        Assert.False(Engine.Find("EnemyBar").activeSelf);
        // A blow on the dead beast removes it and puts raw meat in Bag1.
        Host.Tap("Player", "AttackButt");
        Host.Run(1);
        Assert.False(beast);
        Assert.Equal("raw meat", Play.Bag.Item[1].itemName);
    }

    [Fact]
    public void TheBowShootsArrowsThatHurtOrStick()
    {
        Play.Game();
        Wear(7, "Weapon");
        Wear(8, "Amo");
        Host.Tap("mainCanvas", "CloseLayer");
        // Euler(0, 180, 0) turns forward to -z, toward the beast at z = -8. The later Count of 9
        // shows that the two taps shot only one of the ten arrows.
        Play.Player.transform.rotation = Quaternion.Euler(0, 180, 0);
        BeastController beast = Play.Beast(1, 0, -8);
        Host.Tap("Player", "AttackButt");
        Host.Tap("Player", "AttackButt");
        Host.Run(20);
        Assert.Equal(65, beast.currHp);
        Assert.True(Engine.Find("EnemyBar").activeSelf);
        Assert.Equal("9", Play.Get<UnityEngine.UI.Text>("Count").text);

        Object.Destroy(beast.gameObject);
        Host.Run(20);
        // With no beast left, the shot arrow ends kinematic and Amo drops to 8. By Run(750) the
        // arrow is destroyed.
        Host.Tap("Player", "AttackButt");
        Host.Run(30);
        Rigidbody arrow = Play.Get<Rigidbody>("Arrow(Clone)");
        Assert.True(arrow.isKinematic);
        Assert.Equal(8, Play.Get<CharacterSlot>("Amo").item.itemValue);
        Host.Run(750);
        Assert.False(arrow);
    }

    [Fact]
    public void BitesAreCutByTheArmorTakenWhenTheBagCloses()
    {
        Play.Game();
        Wear(12, "Chest");
        Wear(11, "Head");
        Host.Tap("mainCanvas", "CloseLayer");
        Assert.Equal(300, Play.Player.Armor);
        BeastController beast = Play.Beast(2, 0, -2);
        // Armor 300 takes 3 off the bite, so health drops by Damage - 3, compared to three decimal
        // places.
        Assert.Equal(100 - (beast.Damage - 3), Play.Player.currHp, 3);
    }

    [Fact]
    public void HungerThenHealthFallAndDeathReturnsToTheMenu()
    {
        Play.Game();
        Play.Player.currHungry = 0.1f;
        Host.Run(50);
        Assert.True(Play.Player.currHungry <= 0);
        Assert.True(Play.Player.currHp < 100);
        Assert.Equal(Play.Player.currHp / 100, Play.Get<UnityEngine.UI.Image>("HpBar").fillAmount);
        Play.Player.currHp = 0.01f;
        Host.Run(2);
        Assert.True(Engine.Find("DeathPrompt").activeSelf);
        Host.Tap("mainCanvas", "ResNo");
        Host.Run(1);
        Assert.NotNull(Engine.Find("Menu"));
    }

    [Fact]
    public void ACampfireIsBuiltAheadLitAndTakenFromTheBag()
    {
        Play.Game();
        // Without id 10 the build is refused. With two, a campfire ghost appears at (0, 1, 3) with
        // its collider off.
        Host.Tap("Player", "BuildButt", 10);
        Assert.False(Play.Player.building);
        Play.Bag.AddItem(10);
        Play.Bag.AddItem(10);
        Host.Tap("Player", "BuildButt", 10);
        Host.Run(2);
        GameObject ghost = Engine.Find("Campfire(Clone)");
        Assert.False(ghost.GetComponent<BoxCollider>().enabled);
        // The stub's ToString rounds to two decimals, so comparing strings tolerates small float
        // error.
        Assert.Equal(new Vector3(0, 1, 3).ToString(), ghost.transform.position.ToString());
        Host.Tap("Player", "PlaceButt");
        Host.Run(2);
        Assert.True(ghost.transform.GetChild(0).gameObject.activeSelf);
        Assert.Equal(1, Play.Bag.Item[0].itemValue);

        // The ghost is renamed so that Find picks the new one. Opening the bag cancels building
        // and destroys the unplaced ghost.
        ghost.name = "Placed";
        Host.Tap("Player", "BuildButt", 10);
        GameObject second = Engine.Find("Campfire(Clone)");
        Host.Tap("mainCanvas", "BagButton");
        Host.Run(1);
        Assert.False(Play.Player.building);
        Assert.False(second);
    }

    [Fact]
    public void ASavedGameLoadsFromTheMenu()
    {
        Play.Game();
        Play.Bag.AddItem(8);
        Play.Bag.AddItem(8);
        Play.Bag.AddItem(6);
        Play.Player.transform.position = new Vector3(5, 1, 7);
        Play.Player.currHp = 42;
        Host.Tap("Player", "Save");
        Host.Tap("mainCanvas", "MenuPress");
        Host.Run(2);
        Host.Tap("Menu", "LoadGame");
        Host.Run(3);
        Assert.Equal(42, Play.Player.currHp, 1);
        Assert.Equal(new Vector3(5, 1, 7).ToString(), Play.Player.transform.position.ToString());
        // The two id 8 stacks merged into 20 in Bag0, and the spear sits in Bag1.
        Assert.Equal(20, Play.Bag.Item[0].itemValue);
        Assert.Equal("spear", Play.Bag.Item[1].itemName);
        Assert.Equal(0, PlayerPrefs.GetInt("Load"));
    }
}

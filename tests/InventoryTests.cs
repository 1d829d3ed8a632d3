/*
 * Plays the inventory through its UI. Each test starts a fresh game with Play.Game, adds items by
 * id, and taps or drags slots by object name through Host. It then reads back the bag's item list,
 * slot widgets, character slots, coins in PlayerPrefs and Time.timeScale.
 */
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.UI;
using Xunit;

public class InventoryTests
{
    [Fact]
    public void SlotsShowTooltipsAndMoveSwapOrReturnDraggedItems()
    {
        Play.Game();
        // Id 8 becomes a stack of 10 in Bag0 that the tooltip names arrow. Id 0, shown later as
        // wood, takes Bag1.
        Play.Bag.AddItem(8);
        Play.Bag.AddItem(0);
        Host.Run(1);
        Assert.Equal("10", Engine.Find("Bag0").transform.GetChild(1).GetComponent<Text>().text);
        Assert.True(Engine.Find("Bag1").transform.GetChild(0).GetComponent<Image>().enabled);
        Host.Tap("Bag0");
        Assert.Equal("arrow", Play.Get<Text>("Tooltip").text);
        Play.Get<SlotScript>("Bag0").OnPointerExit(null);
        Assert.False(Engine.Find("Tooltip").activeSelf);

        // Arrow moves to the empty Bag3, and then wood dropped on it swaps the two. Arrow dropped
        // on a name that is no slot goes back to Bag1.
        Host.Drag("Bag0", "Bag3");
        Host.Drag("Bag1", "Bag3");
        Host.Drag("Bag1", "-");
        Host.Run(1);
        Assert.Equal(new[] { null, "arrow", null, "wood" }, Play.Names(4));
    }

    [Fact]
    public void EquipmentIsWornSwappedRefusedAndDiscarded()
    {
        Play.Game();
        Play.Bag.AddItem(11);
        Play.Bag.AddItem(11);
        Play.Bag.AddItem(0);
        Host.Drag("Bag0", "Head");
        // The bag ends with a helmet in Bag0 and Bag1 empty. Wood dropped on Weapon is refused and
        // stays in Bag2.
        Host.Drag("Bag1", "Head");
        Host.Drag("Bag2", "Weapon");
        Host.Run(1);
        Assert.Equal("helmet", Play.Get<CharacterSlot>("Head").item.itemName);
        Assert.Equal(new[] { "helmet", null, "wood" }, Play.Names(3));
        Assert.Equal(Item.ItemType.None, Play.Get<CharacterSlot>("Weapon").item.itemType);

        // Trash removes the bag's helmet, and tapping Head takes off the worn one, which refills
        // Bag0.
        Host.Drag("Bag0", "Trash");
        Host.Tap("Head");
        Assert.Equal(new[] { "helmet", null, "wood" }, Play.Names(3));
        Assert.Equal(Item.ItemType.None, Play.Get<CharacterSlot>("Head").item.itemType);
    }

    [Fact]
    public void FoodOnTheHeadSlotIsEaten()
    {
        Play.Game();
        Play.Player.currHp = 50;
        Play.Player.currHungry = 50;
        Play.Bag.AddItem(16);
        Host.Drag("Bag0", "Head");
        Assert.Equal(75, Play.Player.currHp);
        Assert.Equal(75, Play.Player.currHungry, 1);
        Assert.Null(Play.Bag.Item[0].itemName);
        Assert.Equal(Item.ItemType.None, Play.Get<CharacterSlot>("Head").item.itemType);
    }

    [Fact]
    public void ArrowsStackInTheAmmoSlotAndGoBackByIdWhenPressed()
    {
        Play.Game();
        Play.Bag.AddItem(8);
        Host.Drag("Bag0", "Amo");
        // These two stack in Bag0 as 20, so the Amo slot reaches 10 + 20 = 30.
        Play.Bag.AddItem(8);
        Play.Bag.AddItem(8);
        Host.Drag("Bag0", "Amo");
        Assert.Equal(30, Play.Get<CharacterSlot>("Amo").item.itemValue);
        Assert.Equal("30", Play.Get<Text>("Count").text);
        Assert.Equal(30, Play.Ui.AmoCount);

        Play.Bag.AddItem(8);
        // The 30 arrows go back onto the bag's arrow stack: 10 + 30 = 40.
        Host.Tap("Amo");
        Assert.Equal(40, Play.Bag.Item[0].itemValue);
        Assert.Equal("", Play.Get<Text>("Count").text);
    }

    [Fact]
    public void CraftingTakesTheMaterialsOverFiveSeconds()
    {
        Play.Game();
        for (int i = 0; i < 4; i++) Play.Bag.AddItem(0);
        Play.Bag.AddItem(1);
        Play.Bag.AddItem(3);
        Host.Tap("Inventory", "MakingButt", 5);
        Assert.False(Engine.Find("MakingBar").activeSelf);

        Host.Tap("Inventory", "MakingButt", 0);
        Host.Run(200);
        // A fill of 0.8 after Run(200) fits 200 of 250. After 60 more, three of the four stacked
        // wood and the Bag1 item have become the spear.
        Assert.Equal(0.8f, Play.Get<Image>("MakingProgress").fillAmount, 2);
        Host.Run(60);
        Assert.Equal(new[] { "wood", null, "raw meat", "spear" }, Play.Names(4));
        Assert.Equal(1, Play.Bag.Item[0].itemValue);
        Assert.Equal(0, Time.timeScale);

        Host.Tap("Inventory", "MakingMeat");
        Host.Run(260);
        Assert.Equal(new[] { null, "cooked meat", null, "spear" }, Play.Names(4));
    }

    [Fact]
    public void TheBonusGivesItemsAndTheRewardedAdPaysOrResumes()
    {
        Play.Game();
        int coins = PlayerPrefs.GetInt("Coins");
        Host.Tap("mainCanvas", "YesBonus");
        Assert.True(Play.Bag.Item[0].itemValue >= 3);
        Assert.Equal(coins + 100, PlayerPrefs.GetInt("Coins"));
        Assert.Equal(0, Time.timeScale);
        Assert.True(Engine.Find("Pause").activeSelf);

        // Show puts nextResult back to Finished, so the first tap was paid. A skip only resumes
        // play.
        Advertisement.nextResult = ShowResult.Skipped;
        Host.Tap("mainCanvas", "YesBonus");
        Assert.Equal(1, Time.timeScale);
        Assert.Equal(coins + 100, PlayerPrefs.GetInt("Coins"));
    }
}

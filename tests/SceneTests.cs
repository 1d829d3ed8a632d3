/*
 * Six xUnit facts each build a scene with Play.Menu or Play.Game, advance it with Host.Run, and
 * drive it through Host.Tap, input axes or key presses. Each then asserts on the resulting
 * objects, animator flags, Time.timeScale or captured console text. Static state such as
 * Console.Out and the cross-platform axes is set inside the tests themselves.
 */
using System;
using System.IO;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.UI;
using UnityStandardAssets.CrossPlatformInput;
using Xunit;

public class SceneTests
{
    [Fact]
    public void TheMenuShowsAnAdOpensTheStoreLoadsTheGameAndQuits()
    {
        // Console.Out is swapped for a StringWriter so the ad and OpenURL lines printed during the
        // menu taps can be searched. It is restored before any Assert, so a failed assertion
        // leaves the console writer as it was.
        TextWriter console = Console.Out, output = new StringWriter();
        Console.SetOut(output);
        Play.Menu();
        Host.Run(80);
        Host.Tap("Menu", "MoreApps");
        Host.Tap("Menu", "ReviewApp");
        Console.SetOut(console);
        Assert.True(Advertisement.isInitialized);
        Assert.Contains("Ad video", output.ToString());
        Assert.Contains("OpenURL market://search?q=pub:IslandCrafters", output.ToString());
        Assert.Contains("OpenURL market://details?id=com.islandcrafters.survival", output.ToString());

        // The bar is fetched before NewGame is tapped. After two Host.Run steps it must read
        // exactly 0.9 rather than 1, with Player already found.
        Image bar = Play.Get<Image>("LoadBar");
        Host.Tap("Menu", "NewGame");
        Assert.True(Play.Get<Canvas>("Loading").enabled);
        Host.Run(2);
        Assert.Equal(0.9f, bar.fillAmount);
        Assert.NotNull(Engine.Find("Player"));

        // Play.Menu returns to the menu so that ExitGame can be tapped and is expected to set
        // Engine.quit.
        Play.Menu();
        Host.Tap("Menu", "ExitGame");
        Assert.True(Engine.quit);
    }

    [Fact]
    public void TheGameUiPausesForTheBagMapAndPromptsAndOffersTheBonus()
    {
        Play.Game();
        UIController ui = Play.Ui;
        // ChangeBtnLayer with argument 2 is expected to show Layer2, hide Layer0 and widen Tab2 to
        // 70.
        Host.Tap("mainCanvas", "ChangeBtnLayer", 2);
        Assert.True(Engine.Find("Layer2").activeSelf && !Engine.Find("Layer0").activeSelf);
        Assert.Equal(70, Play.Get<RectTransform>("Tab2").sizeDelta.x);
        // AmoCount is set before the bag opens so countText reads "12". Opening the bag freezes
        // time at timeScale 0, and CloseLayer restores 1.
        ui.AmoCount = 12;
        Host.Tap("mainCanvas", "BagButton");
        Assert.Equal(0, Time.timeScale);
        Assert.Equal("12", ui.countText.text);
        Host.Tap("mainCanvas", "CloseLayer");
        Assert.Equal(1, Time.timeScale);
        Assert.True(Engine.Find("Layer0").activeSelf && !ui.mainPanel.enabled);

        // The player is moved to x 300 before the map opens, and Map1 is the map expected for that
        // spot.
        Play.Player.transform.position = new Vector3(300, 1, 0);
        Host.Tap("mainCanvas", "MapButt");
        Assert.True(Engine.Find("Map1").activeSelf);
        Host.Tap("mainCanvas", "CloseMapButt");
        Assert.False(Engine.Find("Map1").activeSelf);
        // SaveBtn and PausePress each show a panel, and a single ClosePress is expected to hide
        // both.
        Host.Tap("mainCanvas", "SaveBtn");
        Host.Tap("mainCanvas", "PausePress");
        Assert.True(Engine.Find("SavePrompt").activeSelf && Engine.Find("Pause").activeSelf);
        Host.Tap("mainCanvas", "ClosePress");
        Assert.False(Engine.Find("SavePrompt").activeSelf || Engine.Find("Pause").activeSelf);

        // Bonus timing: after 152 steps Bonus is on and closer is hidden, and declining clears
        // Bonus. After 1490 more steps the timer image shows, and 20 more set TimeRdy and hide it
        // before TakeBonus sets Bonus again.
        Host.Run(152);
        Assert.True(ui.anim.GetBool("Bonus"));
        Assert.False(ui.closer.activeSelf);
        Host.Tap("mainCanvas", "NoBonus");
        Assert.False(ui.anim.GetBool("Bonus"));
        Host.Run(1490);
        Assert.True(ui.TimerImgObj.activeSelf);
        Host.Run(20);
        Assert.True(ui.anim.GetBool("TimeRdy"));
        Assert.False(ui.TimerImgObj.activeSelf);
        Host.Tap("mainCanvas", "TakeBonus");
        Assert.True(ui.anim.GetBool("Bonus"));

        // Answering ResNo to the save prompt reached from the pause menu must leave timeScale at
        // 1.
        Host.Tap("mainCanvas", "PausePress");
        Host.Tap("mainCanvas", "SaveBtn");
        Host.Tap("mainCanvas", "ResNo");
        Assert.Equal(1, Time.timeScale);
    }

    [Fact]
    public void BeastsFleeFightHideAndHop()
    {
        Play.Game();
        // After 10 steps the first and third beasts have Run set, the second does not, and the
        // player still has 100 hp.
        BeastController shy = Play.Beast(0, 0, -4), calm = Play.Beast(1, 2.5f, 0), fierce = Play.Beast(2, -10, 0);
        Host.Run(10);
        Assert.True(shy.GetComponent<Animator>().GetBool("Run"));
        Assert.Equal(100, Play.Player.currHp, 0);
        Assert.True(fierce.GetComponent<Animator>().GetBool("Run") && !calm.GetComponent<Animator>().GetBool("Run"));

        // Once calm drops to 90 hp, the player must fall below 100 - Damage + 1 within two steps,
        // so at least one hit landed.
        calm.currHp = 90;
        Host.Run(2);
        Assert.True(Play.Player.currHp < 100 - calm.Damage + 1);
        fierce.currHp = calm.currHp = 0;
        Host.Run(1);
        Assert.True(fierce.dead && fierce.GetComponent<Animator>().GetBool("Dead"));

        // A wounded beast near the player must cause no damage in the first 80 steps but some
        // within the next 10, which checks an attack delay.
        BeastController biter = Play.Beast(2, 0, -2.5f);
        float hp = Play.Player.currHp;
        biter.currHp = 90;
        Host.Run(80);
        Assert.Equal(hp, Play.Player.currHp);
        Host.Run(10);
        Assert.True(Play.Player.currHp < hp);

        // After one step, the beast at 150 has its skinned mesh hidden and the one at 250 is
        // destroyed. Assert.False uses Unity's bool conversion, which is false for destroyed
        // objects. The hopper must be lifted above y 0.
        BeastController far = Play.Beast(1, 150, 0), gone = Play.Beast(1, 250, 0), hopper = Play.Beast(1, 30, -32.5f);
        Host.Run(1);
        Assert.False(far.GetComponentInChildren<SkinnedMeshRenderer>().enabled);
        Assert.False(gone);
        Assert.True(hopper.transform.position.y > 0);
    }

    [Fact]
    public void TheSpawnerKeepsTheBeastsAboutAndTriesAgainOnC()
    {
        Play.Game();
        // After 50 steps the spawner holds 5 beasts, each more than 30 units from the player. A
        // destroyed beast is replaced within 50 more steps.
        Host.Run(50);
        GameObject[] beasts = GameObject.FindGameObjectsWithTag("Beast");
        Assert.Equal(5, beasts.Length);
        Assert.All(beasts, b => Assert.True(Vector3.Distance(b.transform.position, Play.Player.transform.position) > 30));
        UnityEngine.Object.Destroy(beasts[0]);
        Host.Run(50);
        Assert.Equal(5, GameObject.FindGameObjectsWithTag("Beast").Length);

        // With MaxBeast at 0, C is pressed once per step, up to 100 times, until a sixth beast
        // appears.
        Play.Get<SpawnController>("Spawner").MaxBeast = 0;
        for (int i = 0; i < 100 && GameObject.FindGameObjectsWithTag("Beast").Length == 5; i++)
        {
            Input.Press(KeyCode.C);
            Host.Run(1);
        }
        Assert.Equal(6, GameObject.FindGameObjectsWithTag("Beast").Length);
    }

    [Fact]
    public void TheBoatGoesForwardTurnsAndStaysOffLandAndInsideTheMap()
    {
        Play.Game();
        Transform boat = Engine.Find("Boat").transform;
        Host.Run(10);
        // Vectors are compared by their ToString text, so only the printed digits must agree.
        Assert.Equal(new Vector3(0, -0.5f, 210).ToString(), boat.position.ToString());
        // Reverse input keeps z at 210, forward input for 50 steps reaches 220 to one decimal
        // place, and full Horizontal turns the boat until forward.x exceeds 0.7.
        CrossPlatformInputManager.SetAxis("Vertical", -1);
        Host.Run(10);
        Assert.Equal(210, boat.position.z, 3);
        CrossPlatformInputManager.SetAxis("Vertical", 1);
        Host.Run(50);
        Assert.Equal(220, boat.position.z, 1);
        CrossPlatformInputManager.SetAxis("Horizontal", 1);
        Host.Run(50);
        Assert.True(boat.forward.x > 0.7f);

        CrossPlatformInputManager.SetAxis("Horizontal", 0);
        // Facing 180 degrees at z 203 with Vertical still 1, the boat must end above 203. At
        // (-600, 500) with no input, one step brings it to (-599, 499).
        boat.rotation = Quaternion.Euler(0, 180, 0);
        boat.position = new Vector3(0, -0.5f, 203);
        Host.Run(10);
        Assert.True(boat.position.z > 203);
        CrossPlatformInputManager.SetAxis("Vertical", 0);
        boat.position = new Vector3(-600, -0.5f, 500);
        Host.Run(1);
        Assert.Equal(new Vector3(-599, -0.5f, 499).ToString(), boat.position.ToString());
    }

    [Fact]
    public void TheSceneryMoves()
    {
        Play.Game();
        Assert.True(Engine.Find("Hint").activeSelf);
        Transform sky = Engine.Find("Sky").transform;
        // The sky starts at z 799.99 and must sit between -400 and -390 after 60 steps. Door.open
        // is set directly so the Open animator flag can be checked.
        sky.localPosition = new Vector3(0, 100, 799.99f);
        Play.Player.transform.rotation = Quaternion.Euler(0, 90, 0);
        Play.Get<Door>("Door").open = true;
        Host.Run(60);
        Assert.InRange(sky.localPosition.z, -400, -390);
        Assert.NotEqual(0, Play.Get<Renderer>("Water").material.mainTextureOffset.x);
        Assert.NotEqual(1, Play.Get<RectTransform>("BonusButton").localScale.x);
        Assert.Equal(Play.Player.transform.forward.ToString(), Engine.Find("Compass").transform.forward.ToString());
        Assert.True(Play.Get<Animator>("Door").GetBool("Open"));
        Assert.True(Engine.Find("Campfire").transform.GetChild(0).gameObject.activeSelf);
        Assert.False(Engine.Find("Hint").activeSelf);
        // Splash must no longer be found at all, not merely be inactive.
        Assert.Null(Engine.Find("Splash"));
    }
}

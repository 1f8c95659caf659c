/*
 * Runs the game end to end through the player and checks what a user would see. Each test boots
 * the menu or starts a level, then feeds Run text commands such as click, press, key, wait, enter,
 * leave, hit and point, each followed by an object, button or key name. It then checks visibility,
 * UI texts and fills, static game state, PlayerPrefs and the printed lines that Run returns.
 * Engine's scene load clears only its own lists, so a test that depends on a static value or a
 * saved pref sets it before booting.
 */
using System.Linq;
using GssAdSdk;
using UnityEngine;
using Xunit;

/// <summary>One short test for each job in DESIGN.md, driven through the player.</summary>
public class JobTests : Play
{
    [Fact]
    public void MainMenuSetsUpTheAdSdkOnceOpensLinksAndTheExitDialog()
    {
        // The flag is cleared first, so the check after boot shows that this boot set it.
        TenlogixAds.tenlogixAdsSdk_initialized = false;
        Player.Boot();
        // Play leads to scene 1 and ButtonBack returns to the menu, so the menu loads twice. The
        // single setConfig line below shows that the SDK setup does not repeat on the second load.
        Run("click play", "press ButtonBack");
        Assert.Equal(0, Application.loadedLevel);
        Assert.True(TenlogixAds.tenlogixAdsSdk_initialized);
        Assert.Single(Log.ToString().Split('\n'), l => l.StartsWith("ad: setConfig"));
        Assert.Contains("url https://play.google.com/store/apps/developer?id=TheSolsario!", Run("click moreapps"));
        Assert.Contains("url market://details?id=com.solsario.crazy.taxi.driver.simulator", Run("click feedback"));
        Assert.StartsWith("url", Run("click icon"));
        // Escape opens the exit dialog and hides the main buttons, and no closes the dialog again.
        Run("key Escape");
        Assert.True(Shown("dialogexit"));
        Assert.False(Shown("play"));
        Run("click no");
        Assert.False(Shown("dialogexit"));
        Assert.True(Shown("play"));
        // The exit button shows icon2, and yes prints quit and sets Engine.Quitting.
        Run("click exit");
        Assert.True(Shown("icon2"));
        Assert.Contains("quit", Run("click yes"));
        Assert.True(Engine.Quitting);
    }

    [Fact]
    public void ShopBuysTheSecondVehicleAndTakesItToTheLevel()
    {
        Player.Boot();
        Run("click play", "key RightArrow", "key P");
        Assert.True(Shown("Vehicle1"));
        Assert.False(Shown("Vehicle0"));
        Assert.Equal("$ 500", Text("limoprice"));
        Assert.Equal(0.6f, Fill("topspeed"));
        Assert.True(Shown("buy1"));
        Assert.False(Shown("play"));
        // Buying changes the vehicle's price label to Purchased and shows play in place of buy1.
        Run("press Buttonbuy1");
        Assert.Equal("2500", Text("playerCoinText"));
        Assert.Equal("Purchased", Text("limoprice"));
        Assert.True(Shown("play"));
        Assert.StartsWith("url", Run("press ShowADD"));
        // The test goes through level selection into Level1. After the first pickup, Controls0 is
        // shown and Controls1 hidden.
        Run("press ButtonNexLevel", "click Level1", "enter parking", "wait 1");
        Assert.False(Shown("Controls1"));
        Assert.True(Shown("Controls0"));
    }

    [Fact]
    public void LevelSelectionLoadsUnlockedLevelsOnly()
    {
        // With LevelOpen at 2, Level2 is open and Level3 is locked, so clicking Level3 prints
        // nothing.
        PlayerPrefs.SetInt("LevelOpen", 2);
        Player.Boot();
        Run("click play", "press ButtonNexLevel");
        Assert.True(Obj("Level2").GetComponent<BoxCollider>().enabled);
        Assert.False(Obj("Level2").GetComponent<SpriteRenderer>().enabled);
        Assert.False(Obj("Level3").GetComponent<BoxCollider>().enabled);
        Assert.True(Obj("Level3").GetComponent<SpriteRenderer>().enabled);
        Assert.Equal("", Run("click Level3"));
        Assert.StartsWith("sound button\nurl", Run("click icon"));
        // backBtn and Escape both lead back to scene 1, VehicleSelection.
        Run("click backBtn");
        Assert.Equal(1, Application.loadedLevel);
        Run("press ButtonNexLevel", "key Escape");
        Assert.Equal(1, Application.loadedLevel);
        // Level2 sits at index 4 in Scenes.Names, so that is the scene it loads.
        Run("press ButtonNexLevel", "click Level2");
        Assert.Equal(4, Application.loadedLevel);
    }

    [Fact]
    public void LevelOnePaysEachFareAndEndsInSuccess()
    {
        StartLevel(1);
        Assert.Same(Obj("parking").transform, LookAtArrow.target);
        // Half a second into the stop, the Foreground bar is between 0.2 and 0.3 full. After a
        // full second the fare of 100 is paid, the passenger walks, and the arrow moves on to
        // destination.
        Run("enter parking", "wait 0.5");
        Assert.True(Shown("Foreground"));
        Assert.InRange(Fill("Foreground"), 0.2f, 0.3f);
        Run("wait 0.5");
        Assert.Equal(100, GameController.cash);
        Assert.True(Obj("Player").GetComponent<CharterScript>().enabled);
        Assert.False(Shown("parking"));
        Assert.Same(Obj("destination").transform, LookAtArrow.target);
        Run("enter Street", "leave Street", "enter destination", "wait 1");
        Assert.True(Shown("DestinationCharter"));
        Assert.Same(Obj("parking2").transform, LookAtArrow.target);
        // The second fare brings cash to 200. success appears only after another 5 seconds,
        // showing the totals and with LevelOpen raised to 2.
        Run("enter parking2", "wait 1", "enter Street", "leave Street", "enter destination2", "wait 1");
        Assert.Equal(200, GameController.cash);
        Assert.False(Shown("success"));
        Run("wait 5");
        Assert.True(Shown("success"));
        Assert.Equal("Money earned till now: $200", Text("money"));
        Assert.Equal("$ 200", Text("curentcash"));
        Assert.StartsWith("Time of Completion: ", Text("finalTime"));
        Assert.Equal(2, PlayerPrefs.GetInt("LevelOpen"));
    }

    [Fact]
    public void PointingAtThePumpFillsTheTankAndReleasesTheCar()
    {
        // In level 3 the fuel collider shows FuelStatement and keeps destination hidden.
        StartLevel(3);
        Run("enter parking", "wait 1", "enter Street", "leave Street", "enter FuelCollider");
        Assert.True(Shown("FuelStatement"));
        Assert.False(Shown("destination"));
        Run("enter fuelParking", "wait 1");
        Assert.True(Shown("FuelpuchButton"));
        Assert.Equal(0, Fill("Foreground"));
        // Pointing at the pump for a second sets Held, which clears within the next 1.1 seconds,
        // leaving the tank full and the pump button gone.
        Run("point FuelpuchButton", "wait 1");
        Assert.True(Held);
        Run("wait 1.1");
        Assert.False(Held);
        Assert.True(Shown("fuelFull"));
        Assert.False(Shown("FuelpuchButton"));
    }

    [Fact]
    public void PoliceReleasedAtP1ChasesAndFailsTheLevelOnHit()
    {
        // Entering p1 shows the police car. At speed 10, PoliceMover closes up to 5 units in half
        // a second (25 frames of 0.02 s), so the gap must shrink.
        StartLevel(4);
        Run("enter p1");
        Assert.True(Shown("policecar"));
        var gap = (Obj("policecar").transform.position - Obj("Taxi").transform.position).magnitude;
        Run("wait 0.5");
        Assert.True((Obj("policecar").transform.position - Obj("Taxi").transform.position).magnitude < gap);
        // The hit fails the level, stops the chase and sets Held.
        Run("hit policecar");
        Assert.True(Shown("failed"));
        Assert.False(Obj("policecar").GetComponent<PoliceMover>().enabled);
        Assert.True(Held);
    }

    [Fact]
    public void TrafficLightsFailLevelFive()
    {
        StartLevel(5);
        Assert.Contains("sound fail", Run("enter trafficLights"));
        Assert.True(Shown("failed"));
    }

    [Fact]
    public void CrashingIntoAnObstacleCostsCashAndHealth()
    {
        StartLevel(1);
        // One crash plays its sound and animation, leaves cash at -7 in both the static field and
        // the saved Cash, and drops health to 0.95. Because the sprak prefab was taken out of
        // Engine.Objects, the single sprak(Clone) counted is the copy.
        var output = Run("hit Obstacle");
        Assert.Contains("sound crash", output);
        Assert.Contains("animation popUP on CarCollision", output);
        Assert.Equal(-7, GameController.cash);
        Assert.Equal(-7, PlayerPrefs.GetInt("Cash"));
        Assert.Equal(0.95f, Fill("healthBar"), 3);
        Assert.Single(Engine.Objects, g => g.name == "sprak(Clone)");
    }

    [Fact]
    public void EscapePausesTheLevelAndResumeGoesOn()
    {
        StartLevel(1);
        // finalTime shows whole seconds: 2 after two seconds, still 2 after a second paused at
        // timeScale 0, and 3 one second after resuming.
        Run("wait 2");
        Assert.Equal("2", Text("finalTime"));
        Run("key Escape", "wait 1");
        Assert.True(Shown("paused"));
        Assert.False(Obj("gearpad").activeSelf);
        Assert.Equal(0, Time.timeScale);
        Assert.Equal("2", Text("finalTime"));
        Run("press Btn_Resume", "wait 1");
        Assert.False(Shown("paused"));
        Assert.True(Shown("gearpad"));
        Assert.Equal("3", Text("finalTime"));
    }

    [Fact]
    public void ClickingTheHornPlaysIt()
    {
        StartLevel(1);
        // The horn click prints exactly one line.
        Assert.Equal("sound Pahn\n", Run("click horn"));
    }

    [Fact]
    public void LevelBannerShowsItsLevelUntilDell()
    {
        StartLevel(2);
        Assert.Equal("levels/3", Obj("LevelBanner").GetComponent<SpriteRenderer>().sprite.name);
        // The banner is removed between 0.9 and 1.1 seconds after Dell.
        Run("press Dell", "wait 0.9");
        Assert.Contains(Engine.Objects, g => g.name == "LevelBanner");
        Run("wait 0.2");
        Assert.DoesNotContain(Engine.Objects, g => g.name == "LevelBanner");
    }
}

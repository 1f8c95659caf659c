/*
 * Checks the game's rules scene by scene through the player commands of Play: the shop's
 * wrap-around, prices and ownership keys, the clamp on open levels, fares at stops, collision and
 * water penalties, the booster, dialogs and level-only triggers. Each test boots or starts a
 * level, runs commands, then reads scene objects, GameController.cash or PlayerPrefs. Timed rules
 * are pinned by waits just short of and just past a limit, such as 1.9 and then 0.2 more seconds
 * around a two-second delay.
 */
using UnityEngine;
using Xunit;

/// <summary>The rules, branches and error paths that the jobs rest on.</summary>
public class RuleTests : Play
{
    [Fact]
    public void ShopWrapsAroundBothWays()
    {
        Player.Boot();
        // The short wait gives the shop time to act on the key; LeftArrow from the first vehicle
        // wraps to the last, Vehicle2, priced at 1000.
        Run("click play", "key LeftArrow", "wait 0.02");
        Assert.True(Shown("Vehicle2"));
        Assert.Equal("$ 1000", Text("limoprice"));
        Assert.True(Shown("buy2"));
        // ShowNext from the last vehicle wraps to Vehicle0, and the selection is saved as 0.
        Run("press ShowNext");
        Assert.True(Shown("Vehicle0"));
        Assert.Equal(0, PlayerPrefs.GetInt("SelectedHorse"));
    }

    [Fact]
    public void ShopRefusesWhatTheCashCannotBuyOrIsOwned()
    {
        Player.Boot();
        Run("click play", "key LeftArrow", "press Buttonbuy2");
        Assert.True(Shown("enoughText"));
        // With 1600 in cash the 1000 limo is bought, leaving 600, and its price label turns to the
        // purchased text.
        PlayerPrefs.SetInt("Cash", 1600);
        Run("press Buttonbuy2");
        Assert.Equal(600, PlayerPrefs.GetInt("Cash"));
        Assert.Equal("Purchased2", Text("limoprice"));
        // Marking vehicle 1 as owned makes its buy button refuse, showing enoughText and leaving
        // the cash at 600.
        PlayerPrefs.SetInt("buybutton1", 1);
        Run("press Buttonbuy1");
        Assert.True(Shown("enoughText"));
        Assert.Equal(600, PlayerPrefs.GetInt("Cash"));
    }

    [Fact]
    public void ShopKeysClearOwnershipAndSetCash()
    {
        PlayerPrefs.SetInt("buybutton1", 1);
        PlayerPrefs.SetInt("buybutton2", 2);
        Player.Boot();
        Run("click play", "key P");
        Assert.Equal("3000", Text("playerCoinText"));
        // Z and R zero the cash and both ownership keys, even though they were set before boot.
        Run("key Z", "key R");
        Assert.Equal(0, PlayerPrefs.GetInt("Cash"));
        Assert.Equal(0, PlayerPrefs.GetInt("buybutton1"));
        Assert.Equal(0, PlayerPrefs.GetInt("buybutton2"));
    }

    [Fact]
    public void LevelOpenIsClampedToOneThroughFive()
    {
        Player.Boot();
        // After the cleared PlayerPrefs, LevelOpen reads 0 and is raised to 1, so only Level1 can
        // be clicked.
        Run("click play", "press ButtonNexLevel");
        Assert.Equal(1, PlayerPrefs.GetInt("LevelOpen"));
        Assert.True(Obj("Level1").GetComponent<BoxCollider>().enabled);
        Assert.False(Obj("Level2").GetComponent<BoxCollider>().enabled);
        // An out-of-range 9 is lowered to 5 when level selection is opened again, which opens
        // Level5.
        PlayerPrefs.SetInt("LevelOpen", 9);
        Run("key Escape", "press ButtonNexLevel");
        Assert.Equal(5, PlayerPrefs.GetInt("LevelOpen"));
        Assert.True(Obj("Level5").GetComponent<BoxCollider>().enabled);
    }

    [Fact]
    public void LeavingAStopEarlyCancelsItsTimer()
    {
        StartLevel(1);
        // Leaving after half a second hides and empties the timer bar; a further second shows no
        // fare was paid.
        Run("enter parking", "wait 0.5", "leave parking");
        Assert.False(Shown("Foreground"));
        Assert.Equal(0, Fill("Foreground"));
        Run("wait 1");
        Assert.True(Shown("parking"));
        Assert.Equal(0, GameController.cash);
        // The Run output holds "cannot" when the player refuses a command, here because the taxi
        // is no longer at the stop.
        Assert.Contains("cannot", Run("leave parking"));
    }

    [Fact]
    public void EachFareIsPaidOnceWhileTheTaxiWaitsAtTheStop()
    {
        StartLevel(3);
        // One run in each of levels 3, 5, 1, 2 and 4; the sums checked are 300, 400, 200, 200 and
        // 200.
        Run("enter parking", "wait 3", "enter Street", "leave Street", "enter destination", "wait 1",
            "enter parking2", "wait 3", "enter Street", "leave Street", "enter parking3", "wait 3");
        Assert.Equal(300, GameController.cash);
        Assert.True(Shown("destination2"));

        StartLevel(5);
        Run("enter parking", "wait 1", "enter Street", "leave Street", "enter parking2", "wait 3",
            "enter Street", "leave Street", "enter parking3", "wait 3", "enter Street", "leave Street",
            "enter destination", "wait 1", "enter parking4", "wait 3");
        Assert.Equal(400, GameController.cash);
        // PlayerPrefs Cash adds up across levels, 300 from level 3 plus 400 from level 5 is 700,
        // while GameController.cash starts again with each level.
        Assert.Equal(400, PlayerPrefs.GetInt("Cash") - 300);

        StartLevel(1);
        Run("enter parking", "wait 1", "enter Street", "leave Street", "enter destination", "wait 1",
            "enter parking2", "wait 3");
        Assert.Equal(200, GameController.cash);

        StartLevel(2);
        Run("enter parking", "wait 1", "enter Street", "leave Street", "enter parking2", "wait 3");
        Assert.Equal(200, GameController.cash);

        StartLevel(4);
        Run("enter parking", "wait 1", "enter Street", "leave Street", "enter parking2", "wait 1",
            "enter Street", "leave Street", "enter destination", "wait 1", "enter parking3", "wait 3",
            "enter Street", "leave Street", "enter parking4", "wait 3");
        Assert.Equal(200, GameController.cash);
    }

    [Fact]
    public void LevelTwoDropNeedsAFullBar()
    {
        StartLevel(2);
        Run("enter parking", "wait 1", "enter Street", "leave Street", "enter parking2", "wait 1",
            "enter Street", "leave Street", "enter destination", "wait 1.5");
        Assert.True(Shown("destination"));
        // The drop needs more than 1.5 seconds at the destination; 2.1 seconds reaches the next
        // charter.
        Run("wait 0.6");
        Assert.True(Shown("DestinationCharter2"));
        // Success appears between 1.8 and 2.0 seconds after that.
        Run("wait 1.8");
        Assert.False(Shown("success"));
        Run("wait 0.2");
        Assert.True(Shown("success"));
    }

    [Fact]
    public void PenaltiesDependOnWhatIsHit()
    {
        StartLevel(1);
        Assert.Contains("animation popUP on ObjectCollision", Run("hit TrafficCar"));
        // Fence, lamp post and street together cost 20 in cash and 0.15 in health; only the fence
        // and lamp post leave a spark.
        Run("hit pasted__pasted__pasted__ChainLinkSection", "hit pasted__City_Lamposts5", "hit Street");
        Assert.Equal(-20, GameController.cash);
        // The lamp post is knocked loose rather than staying fixed.
        Assert.False(Obj("pasted__City_Lamposts5").rigidbody.isKinematic);
        Assert.Equal(2, Engine.Objects.FindAll(g => g.name == "sprak(Clone)").Count);
        Assert.Equal(0.85f, Fill("healthBar"), 3);
    }

    [Fact]
    public void WaterDrainsHealthAndAWreckFailsTheLevelTwoSecondsLater()
    {
        StartLevel(1);
        // One second in the water takes about 0.08 from health.
        Run("enter Daylight Water", "wait 1", "leave Daylight Water");
        Assert.Equal(0.92f, Fill("healthBar"), 2);
        // Eighteen more lamp hits still leave the taxi running; the nineteenth wrecks it, holding
        // the taxi still and muting its sound.
        for (var i = 0; i < 18; i++) Run("hit pasted__City_Lamposts5");
        Assert.False(Shown("Fire"));
        Run("hit pasted__City_Lamposts5");
        Assert.True(Shown("Fire"));
        Assert.True(Held);
        Assert.False(Obj("Taxi").GetComponent<AudioSource>().enabled);
        // The failed dialog comes two seconds after the wreck.
        Run("wait 1.9");
        Assert.False(Shown("failed"));
        Run("wait 0.2");
        Assert.True(Shown("failed"));
    }

    [Fact]
    public void BoosterLastsSixSecondsAndRefreshLiftsTheCar()
    {
        StartLevel(1);
        Run("enter Booster");
        Assert.False(Shown("Booster"));
        Assert.True(Obj("Taxi").GetComponent<VehicleControl>().shift);
        // The boost still holds at 5.9 seconds and has ended by 6.1.
        Run("wait 5.9");
        Assert.True(Obj("Taxi").GetComponent<VehicleControl>().shift);
        Run("wait 0.2");
        Assert.False(Obj("Taxi").GetComponent<VehicleControl>().shift);
        var y = Obj("Taxi").transform.position.y;
        Run("press OnRefreshBtn");
        // Refresh raises the taxi by exactly 3 units.
        Assert.Equal(y + 3, Obj("Taxi").transform.position.y);
    }

    [Fact]
    public void EscapeDoesNotPauseOverAnotherDialog()
    {
        StartLevel(1);
        // Escape pauses and Escape again resumes; after Btn_Resume, Escape pauses once more.
        Run("key Escape", "key Escape", "press Btn_Resume", "key Escape");
        Assert.True(Shown("paused"));
        // With the game-over dialog open, Escape leaves the pause dialog hidden.
        Run("press Btn_Resume", "press Dia_GameOver", "key Escape");
        Assert.True(Shown("gameover"));
        Assert.False(Shown("paused"));
    }

    [Fact]
    public void DialogButtonsLoadTheirScenes()
    {
        StartLevel(1);
        Assert.Contains("sound fail", Run("press Dia_TimesUp"));
        Assert.True(Shown("timesup"));
        // Times up stops game time; restart reloads scene 3 (level 1) and sets the time scale back
        // to 1.
        Assert.Equal(0, Time.timeScale);
        Run("press Btn_Restart");
        Assert.Equal(3, Application.loadedLevel);
        Assert.False(Shown("timesup"));
        Assert.Equal(1, Time.timeScale);
        // Next goes to scene 4 and Main to scene 0.
        Run("press Btn_Next");
        Assert.Equal(4, Application.loadedLevel);
        Run("press Btn_Main");
        Assert.Equal(0, Application.loadedLevel);
    }

    [Fact]
    public void ChaseAndTrafficLightTriggersBelongToTheirLevels()
    {
        StartLevel(4);
        // In level 4, p1 then safePoint hides the police car and shows the fuel message; p1 is
        // refused after that.
        Run("enter p1", "enter safePoint");
        Assert.False(Shown("policecar"));
        Assert.True(Shown("FuelStatement"));
        Assert.Contains("cannot", Run("enter p1"));
        Run("enter trafficLights");
        // Traffic lights do not fail level 4.
        Assert.False(Shown("failed"));
    }
}

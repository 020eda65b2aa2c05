/*
 * Plays the example's town through the same calls that Program uses: Run and Hold for frames and
 * keys, Engine.Click for the mouse, and the panel's closePanel and acceptJourney. The constructor
 * resets the scripts' static fields and loads level 1 directly, so each test starts from a fresh
 * town one frame in. Results are read from the HUD texts of active objects, from the positions of
 * tagged or named objects, and from the scripts' static fields. Helpers run frames up to a clock
 * hour or compare a stat's change over one second at two frame rates.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Program;

// The scripts keep static state: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each job of the game, played in the example's levels through frames, held keys and clicks.
public class JobsTests
{
    /// <summary>
    /// xUnit builds a new instance for each test, so this runs before every one. The town is loaded
    /// without the menu, and the single frame gives every script its Start.
    /// </summary>
    public JobsTests()
    {
        // The scripts' static state as a new start of the game has it.
        Time.timeScale = 1;
        TaxiPed.taxiAccept = false;
        TaxiCode.ritualCount = 0;
        listofSpawnPoints.pedSpawn = false;
        completeRitual.playPanel = false;
        _Manager.characterPanelBool = false;
        // Engine.levels is static too; registering again only rewrites the same entries before
        // level 1 is built.
        Levels.Register();
        Application.LoadLevel(1);
        Run(1);
    }

    /// <summary>
    /// Runs single frames until Timer.hour reads the given hour, then thenFrames more; for example,
    /// 250 frames are 5 seconds.
    /// </summary>
    static void RunTo(int hour, int thenFrames)
    {
        while (Timer.hour != hour) Run(1);
        Run(thenFrames);
    }

    /// <summary>
    /// Returns the first text on an active object that starts with the prefix, prefix included, or
    /// null when there is none, as on the menu.
    /// </summary>
    static string Hud(string start) =>
        Engine.objects.Where(g => g.activeSelf).SelectMany(g => g.GetComponents<Text>()).Select(t => t.text).FirstOrDefault(t => t.StartsWith(start));

    /// <summary>
    /// Searches inactive objects too, but not prefabs, which Engine.Prefab removed, so a hit is a
    /// level object or an Instantiate clone.
    /// </summary>
    static GameObject Named(string name) => Engine.objects.FirstOrDefault(g => g.name == name);

    static Vector3 Place(string tag) => GameObject.FindGameObjectWithTag(tag).transform.position;

    static GameObject Panel => Find<_Manager>().characterPanelOBJ;

    /// <summary>
    /// Substring skips "Name: " (6), "Job: " (5) and "Hobby: " (7), and the name must be a first
    /// and a last name from nameArray.
    /// </summary>
    static void AssertCard(params string[] jobs)
    {
        Assert.True(Panel.activeSelf);
        string[] name = Hud("Name: ").Substring(6).Split(' ');
        Assert.Contains(name[0], nameArray.firstNames);
        Assert.Contains(name[1], nameArray.lastNames);
        Assert.Contains(Hud("Job: ").Substring(5), jobs);
        Assert.Contains(Hud("Hobby: ").Substring(7), nameArray.hobbies);
    }

    /// <summary>
    /// 50 frames of 0.02 s and then 100 frames of 0.01 s are each one second, so a stat changing at
    /// a steady rate must change equally, to three decimals.
    /// </summary>
    static void AssertSameSecondAtTwiceTheFrameRate(System.Func<float> stat)
    {
        float start = stat();
        Run(50);
        float change = stat() - start;
        start = stat();
        for (int i = 0; i < 100; i++) Engine.Frame(Levels.frame / 2);
        Assert.Equal(change, stat() - start, 3);
    }

    [Fact]
    public void StartButtonLoadsTheTownWithItsHud()
    {
        Application.LoadLevel(0);
        Run(1);
        Assert.Null(Hud("Day: "));

        Find<pressStart>().Startgane();
        Run(1);

        Assert.Equal("Day: 1 00:00", Hud("Day: "));
        Assert.Equal("Rituals: 0", Hud("Rituals: "));
    }

    [Fact]
    public void EachKeyDrivesTheTaxiItsWayAndShowsItsSprite()
    {
        var taxi = GameObject.FindGameObjectWithTag("Player");
        var car = taxi.GetComponent<carMove>();
        // Each key is held 50 frames, one second, starting where the previous drive ended. D moves
        // 7 up, not 8.
        var drives = new (KeyCode key, float x, float y, Sprite sprite)[]
        {
            (KeyCode.W, -15, 8, car.sprite1), (KeyCode.S, 15, -8, car.sprite2), (KeyCode.A, -15, -8, car.sprite3), (KeyCode.D, 15, 7, car.sprite4)
        };
        foreach (var drive in drives)
        {
            Vector3 before = taxi.transform.position;
            Hold(drive.key, 50);
            Assert.Equal(before.x + drive.x, taxi.transform.position.x, 3);
            Assert.Equal(before.y + drive.y, taxi.transform.position.y, 3);
            Assert.Same(drive.sprite, taxi.GetComponent<SpriteRenderer>().sprite);
        }
    }

    [Fact]
    public void CameraComesSmoothlyToTheTaxiAndKeepsItsDepth()
    {
        var camera = Named("camera").transform;
        Hold(KeyCode.D, 20);
        Vector3 taxi = Place("Player");
        // After 0.4 s of D the camera has begun to follow but still lags at least 0.1 behind the
        // taxi's x.
        Assert.InRange(camera.position.x, 0.1f, taxi.x - 0.1f);

        Run(50);

        Assert.Equal(taxi.x, camera.position.x, 2);
        Assert.Equal(taxi.y, camera.position.y, 2);
        Assert.Equal(-10, camera.position.z);
    }

    [Fact]
    public void ClickingANearPassengerShowsWhoTheyAreAndPauses()
    {
        // The passenger at (1, 0.5) is within reach of the taxi at the origin.
        Engine.Click(GameObject.FindGameObjectWithTag("ped"));
        Run(1);

        AssertCard(nameArray.jobs);
        string clock = Hud("Day: ");
        // A second of W leaves the taxi at the origin and the clock text unchanged while the panel
        // is open.
        Hold(KeyCode.W, 60);
        Assert.Equal(Vector3.zero, Place("Player"));
        Assert.Equal(clock, Hud("Day: "));
    }

    [Fact]
    public void APassengerOutOfReachOpensNothing()
    {
        // 0.4 s of D moves the taxi by 0.4 × (15, 7) = (6, 2.8), out of the passenger's reach.
        Hold(KeyCode.D, 20);
        Engine.Click(GameObject.FindGameObjectWithTag("ped"));
        Run(1);

        Assert.False(Panel.activeSelf);
        Assert.Equal(1, Time.timeScale);
    }

    [Fact]
    public void ClosingThePanelLetsTheGameGoOn()
    {
        Engine.Click(GameObject.FindGameObjectWithTag("ped"));
        Run(1);

        Find<_Manager>().closePanel();
        Run(1);
        Hold(KeyCode.W, 10);

        Assert.False(Panel.activeSelf);
        Assert.NotEqual(Vector3.zero, Place("Player"));
    }

    [Fact]
    public void APassengerDroppedAtTheRitualCountsAndANewOneAppears()
    {
        var ped = GameObject.FindGameObjectWithTag("ped");
        var passenger = ped.GetComponent<TaxiPed>();
        Engine.Click(ped);
        Run(1);
        Find<_Manager>().acceptJourney();
        Run(1);

        // For a target at (6, 2.8), the distance from (1, 0.5) is about 5.50, so the timer is 0.6
        // × 5.50 = 3.30, less the 0.02 frame already run: 3.28.
        Vector3 target = passenger.target.transform.position;
        Assert.Contains(passenger.target, listofDestinations.destinations);
        Assert.Null(Named("quest"));
        Assert.Null(Named("questLarge"));
        Assert.Equal(target, Named("Marker").transform.position);
        Assert.Equal(Place("Player"), ped.transform.position);
        Assert.Equal(0.6f * Vector3.Distance(target, new Vector3(1, 0.5f, 0)) - Levels.frame, TaxiCode.taxiTimer, 3);
        Assert.Equal("Timer: " + TaxiCode.taxiTimer.ToString("F2"), Hud("Timer: "));

        // The destinations lie along the taxi's four ways from its start.
        Hold(target.x < 0 ? (target.y > 0 ? KeyCode.W : KeyCode.A) : (target.y > 0 ? KeyCode.D : KeyCode.S), 20);
        // The hold covers 0.4 s; for example, W gives 0.4 × (-15, 8) = (-6, 3.2), exactly one
        // destination.
        Run(1);

        Assert.Equal("Rituals: 1", Hud("Rituals: "));
        Assert.Null(Named("Marker"));
        Assert.True(Named("ritualPanel").transform.position.y > -300);
        // Exactly one other ped must be active, on a spawn point, with a quest clone 0.6 above it.
        var newPed = GameObject.FindGameObjectsWithTag("ped").Single(p => p != ped);
        Assert.Contains(newPed.transform.position, GameObject.FindGameObjectsWithTag("spawnPoint").Select(s => s.transform.position));
        Assert.Equal(newPed.transform.position.y + 0.6f, Named("quest").transform.position.y, 3);

        // After 110 frames only the new passenger remains; 150 frames later the ritual panel is
        // back at its start.
        Run(110);
        Assert.Equal(new[] { newPed }, GameObject.FindGameObjectsWithTag("ped"));
        Run(150);
        Assert.Equal(new Vector3(0, -300, 0), Named("ritualPanel").transform.position);
    }

    [Fact]
    public void WhenTheTimerRunsOutNoRitualCountsAndANewPassengerComes()
    {
        Engine.Click(GameObject.FindGameObjectWithTag("ped"));
        Run(1);
        Find<_Manager>().acceptJourney();
        while (TaxiCode.taxiTimer > 0 || TaxiPed.taxiAccept) Run(1);
        // Waits until the timer has run down and the trip is no longer accepted, then runs one
        // more frame.
        Run(1);

        Assert.Equal("Rituals: 0", Hud("Rituals: "));
        Assert.Null(Named("Marker"));
        Assert.Equal(2, GameObject.FindGameObjectsWithTag("ped").Length);
    }

    [Fact]
    public void TheArrowTurnsToThePassengerAsTheTaxiMoves()
    {
        var arrow = Named("arrow").transform;
        // The arrow at (0, 1) faces the passenger at (1, 0.5): the offset is (1, -0.5, 0), and
        // LookAt gives Atan2(1, 0) = 90 degrees of yaw.
        Assert.Equal(90, arrow.localRotation.eulerAngles.y, 3);

        Hold(KeyCode.D, 20);

        // After D the arrow is at (6, 3.8), the offset is (-5, -3.3, 0), and Atan2(-5, 0) = -90 is
        // kept in range as 270.
        Assert.Equal(270, arrow.localRotation.eulerAngles.y, 3);
    }

    [Fact]
    public void TheClockCountsMinutesHoursAndDays()
    {
        Assert.Equal("Day: 1 00:00", Hud("Day: "));
        var seen = new List<string>();
        int frames = 0;
        // 3000 frames bound the loop if the clock never reaches day 2.
        while (Hud("Day: ") != "Day: 2 00:00" && frames < 3000)
        {
            Run(1);
            frames++;
            seen.Add(Hud("Day: "));
        }

        // 24 hours of 60 minutes at 30 minutes a second is 48 seconds of 50 frames.
        Assert.InRange(frames, 2340, 2410);
        Assert.Contains("Day: 1 00:30", seen);
        Assert.Contains("Day: 1 01:00", seen);
        Assert.Contains("Day: 1 23:30", seen);
    }

    [Fact]
    public void FarmersWorkTheFarmEatAndGoHome()
    {
        var farmers = GameObject.FindGameObjectsWithTag("farmer").Select(f => f.GetComponent<FarmerScript>()).ToArray();
        // With anger 0 for every farmer, the test expects only the first, given revoltAction 1, at
        // revoltSpot1 at hour 9.
        foreach (var farmer in farmers) farmer.angry = 0;
        farmers[0].revoltAction = 1;

        // Hours 4, 9, 11 and 14, each followed by a few seconds, pin the farmers' day: farm with
        // food rising, food spot with food falling, farm again, then home with food and money
        // falling.
        RunTo(4, 250);
        Assert.All(farmers, f => Assert.Equal(Place("farm"), f.transform.position));
        float food = playerStats.food;
        Run(10);
        Assert.True(playerStats.food > food);
        // A second at the farm grows the same food at twice the frame rate.
        AssertSameSecondAtTwiceTheFrameRate(() => playerStats.food);

        RunTo(9, 180);
        Assert.Equal(Place("revoltSpot1"), farmers[0].transform.position);
        Assert.All(farmers.Skip(1), f => Assert.Equal(Place("food"), f.transform.position));
        food = playerStats.food;
        Run(10);
        Assert.True(playerStats.food < food);

        RunTo(11, 180);
        Assert.All(farmers.Skip(1), f => Assert.Equal(Place("farm"), f.transform.position));

        RunTo(14, 250);
        Assert.All(farmers, f => Assert.Equal(Place("home"), f.transform.position));
        food = playerStats.food;
        float money = playerStats.money;
        Run(10);
        Assert.True(playerStats.food < food);
        Assert.True(playerStats.money < money);
    }

    [Fact]
    public void MinersWorkTheMineEatAndGoHome()
    {
        var miners = GameObject.FindGameObjectsWithTag("miner");

        // At the mine from hour 8 with money rising, then food at 12, mine again at 14 and home at
        // 18.
        RunTo(8, 150);
        Assert.All(miners, m => Assert.Equal(Place("mine"), m.transform.position));
        float money = playerStats.money;
        Run(10);
        Assert.True(playerStats.money > money);
        // A second at the mine earns the same at twice the frame rate.
        AssertSameSecondAtTwiceTheFrameRate(() => playerStats.money);

        RunTo(12, 150);
        Assert.All(miners, m => Assert.Equal(Place("food"), m.transform.position));
        RunTo(14, 150);
        Assert.All(miners, m => Assert.Equal(Place("mine"), m.transform.position));
        RunTo(18, 150);
        Assert.All(miners, m => Assert.Equal(Place("home"), m.transform.position));
    }

    [Fact]
    public void TheHudShowsTheStatsAndLoyaltyIsTheirMean()
    {
        Assert.Equal("Loyality: 50.00%", Hud("Loyality: "));
        Assert.Equal("Money: 50.00%", Hud("Money: "));
        Assert.Equal("Food: 50.00%", Hud("Food: "));
        Assert.Equal("Coercion: 50.00%", Hud("Coercion: "));

        playerStats.money = 20;
        Run(2);

        // Loyalty is the mean of money, food and coercion: (20 + 50 + 50) / 3 = 40.
        Assert.Equal("Loyality: 40.00%", Hud("Loyality: "));
    }

    [Fact]
    public void AFarmerRevoltsAtLoyaltyLessAngerOfTwentyAndStopsAboveIt()
    {
        // With anger 20, loyalty 50 gives 50 - 20 = 30 and no revolt. Food 20 gives loyalty 40 and
        // 40 - 20 = 20, a revolt. Food 23 gives 41 and 21, which ends it.
        var farmer = GameObject.FindGameObjectWithTag("farmer").GetComponent<FarmerScript>();
        farmer.angry = 20;
        Run(1);
        Assert.False(farmer.revolt);

        playerStats.food = 20;
        Run(2);
        Assert.True(farmer.revolt);
        Assert.InRange(farmer.revoltAction, 0, 2);

        playerStats.food = 23;
        Run(2);
        Assert.False(farmer.revolt);
    }

    [Fact]
    public void TheHudCountsTheFarmers()
    {
        int farmers = GameObject.FindGameObjectsWithTag("farmer").Length;
        // Both numbers equal the farmer count, 5/5 in this town.
        Assert.Equal("Farmers: " + farmers + "/" + farmers, Hud("Farmers: "));
    }

    [Fact]
    public void ClickingAWorkerShowsWhoTheyAreWhileTheGamePauses()
    {
        var farmer = GameObject.FindGameObjectWithTag("farmer");
        // The card shows job Farmer, and 300 frames, six seconds, leave the clock unchanged while
        // it is open.
        Engine.Click(farmer);
        Run(1);
        AssertCard("Farmer");
        string clock = Hud("Day: ");
        Run(300);
        Assert.Equal(clock, Hud("Day: "));
        Find<_Manager>().closePanel();
        Run(1);
        Assert.False(Panel.activeSelf);

        // After closing, clicking a miner opens the card again with job Miner.
        Engine.Click(GameObject.FindGameObjectWithTag("miner"));
        Run(1);
        AssertCard("Miner");
    }
}

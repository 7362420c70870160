/*
 * Each test resets PlayerPrefs and reloads scene 0, runs Program.Main with a job name and its
 * words, and captures everything printed to the console. It then checks that given lines appear
 * somewhere in that text. Console output, PlayerPrefs and the loaded scene are process-wide state,
 * so the assembly attribute below turns off parallel test runs to keep one test's output and saved
 * keys out of another's. A test may call Run more than once, and PlayerPrefs written by one run
 * stays visible to the next run in the same test.
 */
using System;
using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each job played through the example, as `dotnet run --project example -- JOB WORDS` plays it,
/// from empty PlayerPrefs and a fresh scene; the tests read what it prints.
/// </summary>
public class JobTests
{
    /// <summary>
    /// xUnit builds a new instance for each test, so this constructor gives every test its own
    /// clean start.
    /// </summary>
    public JobTests()
    {
        // Clears every saved key, so a value a test does not set reads as unsaved rather than left
        // over from an earlier test.
        PlayerPrefs.DeleteAll();
        SceneManager.LoadScene(0);
    }

    /// <summary>
    /// Plays one job the way the command line would and returns its whole printed output as a
    /// single string.
    /// </summary>
    static string Run(params string[] args)
    {
        StringWriter output = new StringWriter();
        TextWriter console = Console.Out;
        // Console.Out is redirected only for this call, so anything Main prints lands in the
        // StringWriter.
        Console.SetOut(output);
        // The finally block puts the real console back even when Main throws; the exception still
        // reaches the test and fails it.
        try { Program.Main(args); }
        finally { Console.SetOut(console); }
        return output.ToString();
    }

    /// <summary>
    /// Passes only if every expected line appears somewhere in the output; their order and any
    /// extra text are not checked.
    /// </summary>
    static void Sees(string output, params string[] lines)
    {
        // Assert.Contains with two strings does an ordinal substring search, so an expected line
        // may also match part of a longer printed line.
        foreach (string line in lines) Assert.Contains(line, output);
    }

    [Fact]
    public void Colour_PaintsTheSavedColourOnEveryCopy()
    {
        PlayerPrefs.SetInt("TruckColor0", 7);
        string c = "RGBA(0.333, 0.500, 0.667, 1.000)";
        // Both the owner's copy and the other client's copy must show the same saved colour on all
        // four parts.
        Sees(Run("colour"), $"Truck (owner): body {c}, battery {c}, HYD {c}, chassis {c}", $"Truck (other client): body {c}, battery {c}, HYD {c}, chassis {c}");
    }

    [Fact]
    public void Garage_ShowsTheSavedColourAndSavesThePickedOneForTheTruck()
    {
        PlayerPrefs.SetInt("TruckColor0", 2);
        // The garage shows the colour saved before it opened (2), and button 5 saves 5 while the
        // garage car keeps paint 2.
        Sees(Run("garage", "5"), "saved TruckColor0 = 2; the garage car wears paint 2 RGBA(0.095, 0.500, 0.905, 1.000)",
            "colour button 5: saved TruckColor0 = 5; the garage car wears paint 2 RGBA(0.238, 0.500, 0.762, 1.000)");
        // No reset happens between runs, so this colour run reads TruckColor0 = 5 from the garage
        // run and expects the matching body colour.
        Assert.Contains("body RGBA(0.238, 0.500, 0.762, 1.000)", Run("colour"));
    }

    [Fact]
    public void Drag_FillsTheSlotsSendsBackTheThirdAndTheLoneCarAndShowsTheWinner()
    {
        // With Ann as the extra word, the expected lines trace a third car, Cid's, sent to z -50,
        // Ann left alone for 10 s and then sent back, and finally both slots filled and Ann shown
        // as winner 1.
        Sees(Run("drag", "Ann"), "Bob enters: slots [Ann] [Bob]", "Cid's car at (10.00, 0.00, -50.00)",
            "Ann alone 10 s, her car at (0.00, 0.00, -50.00): slots [] []", "10 s: slots [Ann] [Bob], digit 5, PreStart on, Trig off",
            "Ann reaches the finish: slots [Ann] [Bob], digit 1, PreStart on, Trig off, finish off, Win1 on, Win2 off");
    }

    [Fact]
    public void DragNet_CountsDownToGoArmsTheFinishAndIsFreedByReset()
    {
        // The expected lines follow the countdown from 9 s to 13 s, where the finish arms, then
        // Bob winning as racer 2, and the Reset button emptying both slots.
        Sees(Run("dragnet", "Bob"), "Cid's car at (10.00, 0.00, 0.00), active False", "9 s: slots [Ann] [Bob], digit 4, PreStart off, Trig on, finish off, Win1 off, Win2 off, Go False",
            "10 s: slots [Ann] [Bob], digit 5, PreStart on, Trig off, finish off, Win1 off, Win2 off, Go True", "13 s: slots [Ann] [Bob], digit 1, PreStart on, Trig on, finish on",
            "Ann and Bob drive off: slots [Ann] [Bob]", "Ann's car active True", "Bob reaches the finish: slots [Ann] [Bob], digit 1, PreStart on, Trig on, finish off, Win1 off, Win2 on",
            "Reset button: slots [] [], digit 1, PreStart off, Trig on, finish off, Win1 off, Win2 off, Go False");
    }

    [Fact]
    public void Axle_SitsAtTheMeanWheelHeightWithOppositeCamber() =>
        Assert.Contains("wheels 0.2 and 0.4: axle at (0.00, 0.30, 0.00) turned (-0.035, 0.706, 0.035, 0.706), camber left -7 right 7", Run("axle", "0.2", "0.4"));

    [Fact]
    public void Zones_FloodKillAndBigWheel() =>
        Sees(Run("zones", "Warning", "Kill", "BIGWHEEL"), "enters Warning: warning on \"You flooded the engine\", health 0, car at (0.00, 0.00, 300.00)",
            "enters Kill: warning on \"You Kill the engine\", health 0, car at (0.00, 0.00, -50.00)", "enters BIGWHEEL: warning on \"You Kill the engine\", health 0, car at (0.00, 0.00, -50.00), BIGWHEEL panel on");

    [Fact]
    public void DayNight_FallsToNightAndClimbsBackOnBothClients()
    {
        string output = Run("daynight", "110");
        // The "\n" inside an expected line makes the owner's and the other client's sound lines
        // count only when printed one straight after the other.
        Sees(output, "Sun (owner) plays wolf\nSun (other client) plays wolf", "Sun (owner) plays cock\nSun (other client) plays cock", "50 s: master's light 0.60, other client's 0.60",
            "70 s: master's light 0.10, other client's 0.10, fog RGBA(0.050, 0.050, 0.200, 1.000), ambient RGBA(0.100, 0.100, 0.300, 1.000)",
            "110 s: master's light 2.10, other client's 2.10, fog RGBA(0.800, 0.900, 1.000, 1.000), ambient RGBA(1.000, 1.000, 1.000, 1.000)");
        // Splitting on the phrase and subtracting one counts how often it occurs, so the cock
        // sound must play exactly twice over 110 s, once on each client.
        Assert.Equal(2, output.Split("plays cock").Length - 1);
    }

    [Fact]
    public void Owner_SeesTheObjectOnItsOwnCopyOnly() =>
        Sees(Run("owner"), "Truck (owner)'s cab camera: on", "Truck (other client)'s cab camera: off");

    [Fact]
    public void Exhaust_ShowsTheSavedOne()
    {
        PlayerPrefs.SetInt("1ExhaustID", 2);
        // The trailing "\n" pins the end of the line, so a longer number starting with 2 would not
        // match.
        Assert.Contains("shown: exhaust 2\n", Run("exhaust"));
    }

    [Fact]
    public void Horn_ShowsTheSavedOne()
    {
        PlayerPrefs.SetInt("1HornID", 5);
        Assert.Contains("shown: horn 5\n", Run("horn"));
    }

    [Fact]
    public void HornNet_ShowsTheOwnersHornOnEveryCopyWithItsMaxHealth()
    {
        PlayerPrefs.SetInt("1HornID", 3);
        Sees(Run("hornnet"), "Truck (owner): shown Truck (owner) horn 3, maxHealth 250", "Truck (other client): shown Truck (other client) horn 3, maxHealth 250");
    }

    [Fact]
    public void Quality_AppliesTheSavedSettings()
    {
        // Saves six quality keys in one pass; the expected line below is the settings that this
        // combination produces.
        foreach (var (key, level) in new[] { ("WaterID", 1), ("GrassID", 2), ("pixelID", 0), ("distID", 2), ("RenderDist", 700), ("PartID", 0) }) PlayerPrefs.SetInt(key, level);
        Assert.Contains("water shown: good water; grass drawn True, distance 50, density 1, grass sun on; terrain pixel error 100, basemap distance 60, " +
            "heightmap True; camera far clip 700; no particle effects True", Run("quality"));
    }

    [Fact]
    public void Cargo_PanelInTheZoneAndTheChosenCargoOnEveryCopy() =>
        Sees(Run("cargo", "LOAD_CARGO", "1", "-LOAD_CARGO"), "LOAD_CARGO: load panel on", "1: load panel on\n  Trailer (owner): shown cargo 1 at (0.00, 3.00, 0.00)",
            "Trailer (other client): shown cargo 1 at", "-LOAD_CARGO: load panel off");

    [Fact]
    public void Interstitial_IsShownAtStartAndItsCallbacksLog() =>
        Sees(Run("interstitial"), "Interstitial opened\nInterstitial closed");

    [Fact]
    public void Nickname_FirstChangeIsFreeTheNextCostsAndEachReloads() =>
        Sees(Run("nickname", "Ann", "Bob"), "coins 2000, OK button on, Buy button off", "scene 0 loaded: name Ann, coins 2000, OK button off, Buy button on \"1000\"",
            "name Bob, coins 1000, price label \"1000\", Photon name Bob");

    [Fact]
    public void Rewards_PaysTheCurrentTierAndAdvancesIt()
    {
        PlayerPrefs.SetInt("TotalCoins", 1000);
        PlayerPrefs.SetInt("revards1", 2);
        // Closing video 1 early leaves TotalCoins at 1000 and the saved tier at 2, even though
        // tier 2 is shown paying 7000.
        Sees(Run("rewards", "1", "closed"), "video 1 closed early: tier 2 pays 7000, buttons on: tier 3, free True, video panel on, restart panel off, TotalCoins 1000, saved tier 2");
        // This second run starts from the keys the first left behind, so watching the video adds
        // 7000 to 1000 for 8000 and moves the saved tier to 3.
        Sees(Run("rewards", "1"), "lobby opens: tier 2 pays 7000, buttons on: tier 3, free True, video panel on, restart panel off",
            "video 1 watched: tier 2 pays 7000, buttons on: tier 3, free True, video panel on, restart panel on, TotalCoins 8000, saved tier 3");
    }

    /// <summary>
    /// Runs the drag job with Cid, Bob and Ann as its words; the finish stays on after Cid arrives
    /// and goes off only when Bob arrives as winner 2, after which Ann changes nothing.
    /// </summary>
    [Fact]
    public void Finish_TakesOnlyTheFirstOfItsTwoRacers() =>
        Sees(Run("drag", "Cid", "Bob", "Ann"), "Cid reaches the finish: slots [Ann] [Bob], digit 1, PreStart on, Trig off, finish on, Win1 off, Win2 off",
            "Bob reaches the finish: slots [Ann] [Bob], digit 1, PreStart on, Trig off, finish off, Win1 off, Win2 on",
            "Ann reaches the finish: slots [Ann] [Bob], digit 1, PreStart on, Trig off, finish off, Win1 off, Win2 on");

    [Fact]
    public void Zones_WaterWarningClearsOnLeavingAndAnUnknownZoneDoesNothing() =>
        Sees(Run("zones", "Water", "-Water", "Lava"), "enters Water: warning on \"Dangerous water level\", health 100",
            "leaves Water: warning off \"\", health 100", "enters Lava: warning off \"\", health 100, car at (0.00, 0.00, 300.00)");

    [Fact]
    public void Cargo_TrailerPutsItBackAtPosRotAndOffHidesAll() =>
        Sees(Run("cargo", "2", "off"), "Trailer (other client): shown cargo 2 at (0.00, 1.20, -3.00) (0.000, 0.707, 0.000, 0.707), joint axis (1.00, 0.00, 0.00)",
            "off: load panel off\n  Trailer (owner): shown none\n  Trailer (other client): shown none");

    [Fact]
    public void Nickname_NoMoneyWhenCoinsAreShort()
    {
        PlayerPrefs.SetString("PlayerName", "Ann");
        PlayerPrefs.SetString("PlayerNames", "1");
        PlayerPrefs.SetInt("TotalCoins", 500);
        // PlayerNames is already "1" and 500 coins is under the 1000 price, so the label reads NO
        // MONEY and the name stays Ann.
        Sees(Run("nickname", "Bob"), "name Ann, coins 500, price label \"NO MONEY\"");
    }

    [Fact]
    public void Rewards_WrapsPastTheLastTier()
    {
        PlayerPrefs.SetInt("revards1", 5);
        // A saved tier of 5 is shown and saved back as tier 0 paying nothing, and watching the
        // video then pays 3000 and saves tier 1.
        Sees(Run("rewards", "1"), "lobby opens: tier 0 pays 0, buttons on: none", "saved tier 0",
            "video 1 watched: tier 0 pays 3000, buttons on: tier 1, free True, video panel on, restart panel on, TotalCoins 3000, saved tier 1");
    }

    [Fact]
    public void Quality_ALevelNoBranchTakesOrAnUnsavedRenderDistLeavesThingsAsTheyWere()
    {
        foreach (string key in new[] { "WaterID", "GrassID", "pixelID", "distID" }) PlayerPrefs.SetInt(key, 3);
        // With every level set to 3 and RenderDist unsaved, the output shows all three waters at
        // once and the far clip stays at 1000.
        Assert.Contains("water shown: low water good water high water; grass drawn True, distance 80, density 1, grass sun on; terrain pixel error 5, basemap distance 1000, heightmap True; camera far clip 1000", Run("quality"));
    }
}

/*
 * Plays the game through Program.Play with scripted moves, then asserts on the time-stamped log
 * and on the engine's static state left after the run. Move strings are pieces joined in play
 * order, and Secure writes walk-and-press pairs for chosen triggers. Time reads a line's stamp, so
 * most timing checks compare two stamps. Tests run one at a time because Engine, Input and Cursor
 * are static and every Play reuses them.
 */
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test plays the game from the Main Menu through the start's scenes and moves, as a player would.
public class GameTests
{
    /// <summary>
    /// Clicking play loads Situation1Start at the end of that frame. The 5.2-second wait covers the
    /// intro's 5.1 seconds before Level1 loads.
    /// </summary>
    const string Start = "click playButton\nwait 5.2\n";
    /// <summary>
    /// Answers the four bedtime prompts in order. Each click is followed by a wait so the next
    /// prompt has been shown before it is clicked, since a click on a hidden prompt only prints the
    /// usage line.
    /// </summary>
    const string Night = "walk bed\npress E\nclick didYouLockTheFrontDoorPrompt\nwait 7\nclick didYouCloseTheWindowPrompt\nwait 7\n"
        + "click didYouArmTheSecurityPrompt\nwait 7\nclick didYouHideTheKnivesPrompt\nwait 15\n";
    /// <summary>
    /// The one-second waits line up with the one-second gaps that Level2BedChecks puts between its
    /// prompts.
    /// </summary>
    const string Bed2 = "walk bed\npress E\nclick isTheHouseSecurePrompt\npress E\nwait 1\nclick areYouSurePrompt\nwait 1\n";
    const string Climb = "click wellDone2Prompt\nwait 12\nwalk stairs\npress E\nwait 5\n";
    const string Checks = "walk checkFrontDoorTrigger\npress E\nwait 3\nwalk checkWindowTrigger\npress E\nwait 3\n"
        + "walk checkSecurityTrigger\npress E\nwait 3\nwalk checkKnivesTrigger\npress E\nwait 3\n";
    /// <summary>
    /// Spelled exactly as House names them, armHomeSecurtyTrigger included, and in the same order
    /// as the bedtime prompts.
    /// </summary>
    static readonly string[] Triggers = { "lockFrontDoorTrigger", "closeWindowTrigger", "armHomeSecurtyTrigger", "hideKnivesTrigger" };
    static readonly string ToLevel2 = Start + Secure(Triggers) + Night + "click wellDonePrompt\nwait 5.2\n";

    /// <summary>
    /// Secure of a and b yields walk a, press E, walk b and press E, one move per line; with no
    /// names it yields an empty string.
    /// </summary>
    static string Secure(params string[] triggers) => string.Concat(triggers.Select(t => $"walk {t}\npress E\n"));

    static string Play(string moves)
    {
        var screen = new StringWriter();
        Program.Play(new StringReader(moves), screen);
        return screen.ToString();
    }

    /// <summary>
    /// From "[  5.2] scene Level1 loaded", Substring(1, 5) takes "  5.2", which parses as 5.2. Only
    /// the first matching line counts, and a missing line makes First throw, failing the test.
    /// </summary>
    static double Time(string log, string line) =>
        double.Parse(log.Split('\n').First(l => l.EndsWith("] " + line)).Substring(1, 5), CultureInfo.InvariantCulture);

    /// <summary>
    /// Reads Engine's objects after Play returns, so it finds components of the last scene loaded.
    /// </summary>
    static T Find<T>() where T : Component => Engine.objects.Select(o => o.GetComponent<T>()).First(c => c != null);

    [Fact]
    public void PlayLoadsTheSituation1Intro()
    {
        Assert.Contains("scene Situation1Start loaded", Play("click playButton\n"));
    }

    [Fact]
    public void CreditsShowsTheCreditsAndBackUndoesIt()
    {
        var log = Play("click creditsButton\n");
        Assert.Contains("title hidden\n", log);
        Assert.Contains("creditsText shown", log);
        Assert.Contains("backButton shown", log);
        // A second Play starts over from the Main Menu at time 0, so the first click is stamped
        // 0.1 and the back click 0.2.
        log = Play("click creditsButton\nclick backButton\n");
        Assert.Contains("[  0.2] creditsText hidden", log);
        Assert.Contains("[  0.2] title shown", log);
        Assert.Contains("[  0.2] quitButton shown", log);
    }

    [Fact]
    public void IntrosLockTheCursorAndLoadTheirLevelAfterFiveSeconds()
    {
        Play("click playButton\nwait 1\n");
        Assert.False(Cursor.visible);
        Assert.Equal(CursorLockMode.Locked, Cursor.lockState);
        var log = Play(ToLevel2);
        Assert.Equal(5.1, Time(log, "scene Level1 loaded") - Time(log, "scene Situation1Start loaded"), 3);
        Assert.Equal(5.1, Time(log, "scene Level2 loaded") - Time(log, "scene Situation2Start loaded"), 3);
    }

    [Fact]
    public void BedroomDoorOpensAndClosesWithE()
    {
        var log = Play(Start + "walk bedRoomDoorTrigger\npress E\npress E\n");
        Assert.Contains("pressEToUseText shown", log);
        Assert.Contains("bedRoomDoorTrigger animator Opened = True", log);
        Assert.Contains("bedRoomDoorTrigger animator Opened = False", log);
        // Splitting on a phrase and subtracting one counts its occurrences, here two.
        Assert.Equal(2, log.Split("doorOpenFast plays").Length - 1);
    }

    [Theory]
    [InlineData("closeWindowTrigger", "windowCloseSound plays", "isWindowClosed")]
    [InlineData("armHomeSecurtyTrigger", "securityArmedBeep plays", "isSecurityArmed")]
    [InlineData("lockFrontDoorTrigger", "doorLockSound plays", "isFrontDoorLocked")]
    [InlineData("hideKnivesTrigger", "hideKnivesSound plays", "areKnivesHidden")]
    public void SecuringTriggerSetsItsFlagOnce(string trigger, string sound, string flag)
    {
        // Neither the second E in the trigger nor a later return to it may repeat the securing. So
        // the sound appears once, and only one non-bed Text line is shown.
        var log = Play(Start + $"walk {trigger}\npress E\npress E\nwalk bed\nwalk {trigger}\npress E\n");
        Assert.Single(log.Split('\n'), l => l.EndsWith(sound));
        Assert.Single(log.Split('\n'), l => l.EndsWith("Text shown") && !l.Contains("Bed"));
        Assert.True((bool)typeof(GlobalHouseChecks).GetField(flag).GetValue(Find<GlobalHouseChecks>()));
        if (flag == "isSecurityArmed")
        {
            Assert.Contains("armedScreen shown", log);
        }
    }

    [Fact]
    public void SecuredNightEndsWithWellDone()
    {
        var log = Play(Start + Secure(Triggers) + Night);
        var sounds = new[] { "poundingOnDoor plays", "tappingOnWindow plays", "breakingWindow plays", "alarmSound plays", "policeSound plays", "policeSound2 plays", "wellDonePrompt shown" };
        // Ordering the lines by their first stamp must leave the list unchanged, so the events
        // happened in this order.
        Assert.Equal(sounds.OrderBy(s => Time(log, s)), sounds);
        Assert.DoesNotContain("levelFailedPrompt", log);
        Assert.True(Cursor.visible);
        Assert.Equal(CursorLockMode.None, Cursor.lockState);
    }

    [Theory]
    [InlineData(0, "didYouLockTheFrontDoorPrompt")]
    [InlineData(1, "didYouCloseTheWindowPrompt")]
    [InlineData(2, "didYouArmTheSecurityPrompt")]
    [InlineData(3, "didYouHideTheKnivesPrompt")]
    public void FirstUnsecuredCheckFailsTheNightThreeSecondsLater(int secured, string prompt)
    {
        // Take(secured) secures only the first triggers, so the prompt at that index is the first
        // to fail. For example, with secured 2 the door and window are done and the security
        // prompt fails.
        var log = Play(Start + Secure(Triggers.Take(secured).ToArray()) + Night);
        Assert.Equal(3, Time(log, "levelFailedPrompt shown") - Time(log, prompt + " hidden"), 3);
        Assert.Contains("bedRoomDoorTrigger animator Opened 2 = True", log);
        Assert.Contains("doorOpenSlowly plays", log);
        Assert.DoesNotContain("wellDonePrompt shown", log);
    }

    [Fact]
    public void Level1EndButtonsLoadTheirIntros()
    {
        Assert.Contains("scene Situation2Start loaded", Play(ToLevel2));
        // With nothing secured the night fails, and clicking the failure prompt loads
        // Situation1Start a second time.
        var log = Play(Start + Night + "click levelFailedPrompt\n");
        Assert.Equal(2, log.Split("scene Situation1Start loaded").Length - 1);
    }

    [Fact]
    public void Level2BedShowsItsPromptsOnce()
    {
        var log = Play(ToLevel2 + Bed2);
        Assert.Single(log.Split('\n'), l => l.EndsWith("isTheHouseSecurePrompt shown"));
        Assert.Equal(1, Time(log, "areYouSurePrompt shown") - Time(log, "isTheHouseSecurePrompt hidden"), 3);
        Assert.Equal(1, Time(log, "wellDone2Prompt shown") - Time(log, "areYouSurePrompt hidden"), 3);
    }

    [Fact]
    public void Situation3IntroHoldsThePlayerAndWakesInTheBasement()
    {
        // The walk at 11.8 seconds is refused while the player is still held.
        var log = Play(ToLevel2 + Bed2 + "click wellDone2Prompt\nwait 11.8\nwalk stairs\nwait 0.2\nwalk stairs\n");
        Assert.Contains("situationStartSound plays", log);
        Assert.Contains("The player is held and can't walk now.", log);
        Assert.Equal(12, Time(log, "howDidIGetHereText hidden") - Time(log, "wellDone2Prompt hidden"), 3);
        Assert.Contains("basementMusic plays", log);
        Assert.Contains("huhWhereAmIText shown", log);
        Assert.Contains("pressEToClimbUp shown", log);
        Assert.False(Find<Level2BedChecks>().gotInBed);
    }

    [Fact]
    public void ClimbingTheStairsSwitchesToTheChecks()
    {
        var log = Play(ToLevel2 + Bed2 + Climb);
        foreach (var hidden in Triggers.Append("bedRoomDoorTrigger"))
        {
            Assert.Contains(hidden + " hidden", log);
        }
        Assert.Contains("checkFrontDoorTrigger shown", log);
        Assert.Contains("checkWindowTrigger shown", log);
        Assert.False(Find<DoorScript>().enabled);
    }

    [Fact]
    public void SecuredHousePassesEveryCheck()
    {
        // Securing everything before bed must set all four level-3 flags and never reach the end
        // screen.
        var log = Play(ToLevel2 + Secure(Triggers) + Bed2 + Climb + Checks);
        var checks = Find<Level3GlobalChecks>();
        Assert.True(checks.isFrontDoorLocked && checks.isWindowClosed && checks.isSecurityArmed && checks.areKnivesHidden);
        Assert.Contains("theKnivesAreHidden shown", log);
        Assert.DoesNotContain("End Of Game Screen", log);
    }

    [Theory]
    [InlineData("lockFrontDoorTrigger", "itsUnlockedText")]
    [InlineData("closeWindowTrigger", "itsOpenText")]
    [InlineData("armHomeSecurtyTrigger", "itIsUnarmedText")]
    public void UnsecuredCheckIsAWayOut(string leftOpen, string text)
    {
        // Every trigger but the named one is secured, so its check shows the text and, three
        // seconds later, the white-out before the end screen loads.
        var log = Play(ToLevel2 + Secure(Triggers.Where(t => t != leftOpen).ToArray()) + Bed2 + Climb + Checks);
        Assert.Equal(3, Time(log, "whiteOut shown") - Time(log, text + " shown"), 3);
        Assert.Contains("scene End Of Game Screen loaded", log);
    }

    [Fact]
    public void UnhiddenKnifeCutsTheWiresAndRetryGoesBackToSituation2()
    {
        // Take(3) leaves hideKnivesTrigger out, the case in which the wires get cut.
        var log = Play(ToLevel2 + Secure(Triggers.Take(3).ToArray()) + Bed2 + Climb + Checks
            + "walk cutTheWiresTrigger\npress E\nwait 5\nclick retryButton\n");
        Assert.Contains("oneKnife hidden", log);
        Assert.Contains("pickUpSound plays", log);
        Assert.Contains("cutWires shown", log);
        Assert.Contains("scene End Of Game Screen loaded", log);
        // The retry's scene load must be the very last line printed.
        Assert.EndsWith("scene Situation2Start loaded", log.Trim());
    }
}

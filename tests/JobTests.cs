/*
 * Each test rebuilds the scene with Game.Start and then drives it through Commands. It asserts on
 * GameDetails, which objects are shown, animator states, opened URLs and the save folder. Tests
 * that restart with the same folder check what the save file brings back.
 */
using System.IO;
using System.Linq;
using System.Web;
using UnityEngine;
using Vuforia;
using Xunit;
using static Game;

// One test for each thing the player does with the game.
public class JobTests
{
    [Fact]
    public void FirstStartHasEightTargetsAtZero()
    {
        Start();
        // Assert.Equal on sequences also checks order, so the keys must follow Scene.Targets
        // exactly.
        Assert.Equal(Scene.Targets, Details.scanCount.Keys);
        Assert.All(Details.scanCount.Values, count => Assert.Equal(0, count));
        // With every count at zero, the lowest target is the first one, Clutch.
        Assert.Equal("Clutch", Details.lowestTarget);
    }

    [Fact]
    public void ScanPlaysAnimationsAtOnceAndCountsAfterASecond()
    {
        Start();
        Do("found Character_1");
        // The animations start on "found" itself, while the count stays at 0 until more than a
        // second has passed.
        Assert.Equal(new[] { "Dorvovia_World", "Dorvovia_Char", "Dorvovia_plane" }, new[] { "dorvovia_world_101", "dorvovia_char_102", "dorvovia_plane_101" }.Select(a => Animator(a).stateName));
        Assert.Equal(0, Details.scanCount["Character_1"]);
        Do("wait 1.1", "lost Character_1");
        Scan("Clutch");
        Assert.Equal("World_in", Animator("world_101").stateName);
        Assert.Equal(1, Details.scanCount["Character_1"]);
        Assert.Equal(1, Details.scanCount["Clutch"]);
        // Clutch and Character_1 now have 1 each, so the first target still at 0 is Character_2.
        Assert.Equal("Character_2", Details.lowestTarget);
    }

    [Fact]
    public void FullSetShowsCongratulationsOncePerFlow()
    {
        Start();
        Scan(Scene.Targets);
        Assert.True(Shown("CongratsScreen"));
        Assert.Equal("BackgroundIn", Animator("Background").stateName);
        Do("press Canvas ContinueToDetails");
        // Scanning the full set again in the same flow does not bring the congratulations screen
        // back.
        Scan(Scene.Targets);
        Assert.False(Shown("CongratsScreen"));
    }

    [Fact]
    public void ButtonsMoveThroughTheScreens()
    {
        Start();
        Do("press Canvas GoClicked", "press Canvas ContinueToDetails");
        Assert.False(Shown("SplashScreen"));
        Assert.True(Shown("DetailsScreen"));
        Do("press Canvas olderCompetition");
        Assert.False(Shown("DetailsScreen"));
        Assert.True(Shown("FormOlder"));
        Assert.True(Details.olderThan15);
        Do("press Canvas CancelOlder", "press Canvas youngerCompetition");
        Assert.False(Shown("FormOlder"));
        Assert.True(Shown("FormYounger"));
        Assert.False(Details.olderThan15);
        Do("press Canvas CancelYounger", "press Canvas termsWaltons");
        Assert.False(Shown("FormYounger"));
        Assert.Equal("http://competition.example/WaltonsTerms/", Application.openedURL);
        Do("press Canvas termsButterfly");
        Assert.Equal("http://competition.example/ButterflyTerms/", Application.openedURL);
        // Tracking started in the first frame and kept the screen awake; SetDimScreen lets it
        // sleep again.
        Assert.False(QCARRuntimeUtilities.sleepAllowed);
        Do("press Canvas SetDimScreen");
        Assert.True(QCARRuntimeUtilities.sleepAllowed);
    }

    [Fact]
    public void EntryIsSavedAndSentToTheServer()
    {
        using EntryPage page = new EntryPage("1");
        string data = Start(null, page.Url);
        // Only Comms and ButterflyTerms are ticked, and olderCompetition has set olderThan15.
        Do("press Canvas olderCompetition", "type OlderName Ann Lee", "type OlderEmail ann@example.com", "type OlderMobile 0871234567", "type OlderReceipt R-42", "tick OlderComms", "tick OlderButterflyTerms", "press FormOlder SubmitClicked");
        var entry = HttpUtility.ParseQueryString(Assert.Single(page.Bodies));
        string[] fields = { "Name", "eMail", "Mobile", "Older15", "Comms", "WaltonsTerms", "Butterfly", "ButterflyTerms" };
        // Ticked toggles and olderThan15 are sent as "1" and the unticked WaltonsTerms as "0". The
        // receipt goes in the field named Butterfly.
        Assert.Equal(new[] { "Ann Lee", "ann@example.com", "0871234567", "1", "1", "0", "R-42", "1" }, fields.Select(f => entry[f]));
        Assert.True(File.Exists(Path.Combine(data, "saveFile.gb")));
        Assert.False(Shown("FormOlder"));
        Assert.True(Shown("EndScreen"));
        Do("press Canvas ContinueWithGame");
        Assert.False(Shown("EndScreen"));
    }

    [Fact]
    public void ProgressIsKeptAcrossStarts()
    {
        string data = Start();
        Scan("Clutch");
        // The default entry page at port 9 is not reached, yet the e-mail and olderThan15 still
        // come back after the restart.
        Do("press Canvas olderCompetition", "type OlderName Ann", "type OlderEmail ann@example.com", "press FormOlder SubmitClicked");
        Scan("Character_1");
        // Character_1 is scanned after the submit, and minimise sends the pause messages before
        // Start(data) destroys every object and reloads from the same folder.
        Do("minimise");
        Start(data);
        Assert.Equal(new[] { 1, 1, 0 }, new[] { "Clutch", "Character_1", "Character_2" }.Select(t => Details.scanCount[t]));
        Assert.Equal("Character_2", Details.lowestTarget);
        Assert.Equal("ann@example.com", Details.userEmail);
        Assert.True(Details.olderThan15);
    }

    [Fact]
    public void AnimationEventsStartTheLoops()
    {
        Start();
        // Animation events arrive as SendMessage calls by method name on the animator's own
        // object.
        Do("press dorvovia_plane_101 DorvoviaPlane", "press jaldetra_char_101 JaldetraDone");
        Assert.Equal("Dorvovia_plane_loop", Animator("dorvovia_plane_101").stateName);
        Assert.Equal("jaldetra_world_loop", Animator("jaldetra_world_101").stateName);
        // The float is compared exactly, so the start time given to Play must be 0.1f itself.
        Assert.Equal(0.1f, Animator("jaldetra_world_101").normalizedTime);
        Assert.Equal("Jaldetra_Char_loop", Animator("jaldetra_char_101").stateName);
    }

    [Fact]
    public void BackButtonSavesAndQuits()
    {
        string data = Start();
        Scan("Clutch");
        // Escape is held for one frame; the game must quit and keep the Clutch count for the next
        // start.
        Do("back");
        Assert.True(Engine.quitting);
        Start(data);
        Assert.Equal(1, Details.scanCount["Clutch"]);
    }
}

/*
 * Each test drives the game through the static Game helpers: Start launches it and returns its
 * data folder, Scan and Do feed scripted events, and the asserts read Details, the save file,
 * shown screens and form messages.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;
using static Game;

// The rules, branches and error paths that the jobs rest on.
public class RuleTests
{
    [Fact]
    public void LowestCountRisesOnlyWhenEveryTargetIsScanned()
    {
        Start();
        // Three scans of one target leave lowestCount at 0 while the other targets are still
        // unscanned.
        Scan("Clutch", "Clutch", "Clutch");
        Assert.Equal(0, Details.lowestCount);
        // Every target but the first is scanned once, so each count is at least one.
        Scan(Scene.Targets.Skip(1).ToArray());
        Assert.Equal(1, Details.lowestCount);
    }

    [Fact]
    public void TargetLostWithinASecondIsNotCounted()
    {
        Start();
        // The final wait makes sure a late count would have been made.
        Do("found Clutch", "wait 0.5", "lost Clutch", "wait 1");
        Assert.Equal(0, Details.scanCount["Clutch"]);
    }

    [Fact]
    public void SetsScannedBeforeTheSaveWasReadAreNotShownAgain()
    {
        string data = Start();
        Scan(Scene.Targets);
        Do("press Canvas Skip", "quit");
        Assert.False(Shown("CongratsScreen"));
        // Restarting from the same folder reads back the finished set.
        Start(data);
        Scan("Clutch");
        Assert.False(Shown("CongratsScreen"));
    }

    [Fact]
    public void SavesWhenFocusGoesNotWhenItComes()
    {
        string save = Path.Combine(Start(), "saveFile.gb");
        Engine.SendToAll("OnApplicationFocus", true);
        Assert.False(File.Exists(save));
        Engine.SendToAll("OnApplicationFocus", false);
        Assert.True(File.Exists(save));
    }

    [Fact]
    public void EntryErrorsShowOnTheOpenForm()
    {
        using EntryPage page = new EntryPage("0");
        string data = Start(null, page.Url);
        Do("press Canvas youngerCompetition", "type YoungerName Cat", "press FormYounger SubmitClicked");
        // With no e-mail, nothing is posted.
        Assert.Empty(page.Bodies);
        Assert.False(File.Exists(Path.Combine(data, "saveFile.gb")));
        Assert.Contains("name and e-mail", Message("YoungerMessage"));
        Do("press Canvas CancelYounger", "press Canvas olderCompetition", "type OlderName Bob", "type OlderEmail bob@example.com", "press FormOlder SubmitClicked");
        Assert.Contains("could not be sent", Message("OlderMessage"));
        Do("press Canvas CancelOlder", "press Canvas youngerCompetition", "type YoungerEmail cat@example.com", "press FormYounger SubmitClicked");
        Assert.Contains("could not be sent", Message("YoungerMessage"));
        // Both submissions reached the page even though each reported a failure.
        Assert.Equal(2, page.Bodies.Count);
    }
}

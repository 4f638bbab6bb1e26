/*
 * Plays the menu and chapters through Host.Start and Host.Run and checks the returned screen text,
 * the sound flags and the saved preferences. The constructor points PlayerPrefs at a new temporary
 * file and clears the static completion flag, and Dispose deletes the file, so no test sees
 * another's progress.
 */
using System;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

// The scripts and the engine stand-in keep static state, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// The menu, its buttons and the minigame, played through the start program's scenes and commands,
/// each test from a fresh PlayerPrefs file.
/// </summary>
public class GameTests : IDisposable
{
    /// <summary>
    /// Each test gets its own instance, and so a path where no file exists yet, which makes every
    /// preference start at its default.
    /// </summary>
    readonly string prefs = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".txt");

    public GameTests()
    {
        Environment.SetEnvironmentVariable("UNITY_PLAYERPREFS", prefs);
        // A static field outlives the test that set it, so it is reset before each test.
        gnHandler.Completed = false;
    }

    public void Dispose()
    {
        File.Delete(prefs);
    }

    /// <summary>
    /// Reads the stub flag that Play sets and Stop clears; Single throws unless exactly one source
    /// has that clip name.
    /// </summary>
    static bool Playing(string sound)
    {
        return UnityEngine.Object.FindObjectOfType<AudioManager>().sounds.Single(s => s.clip.name == sound).isPlaying;
    }

    static void Shows(string screen, params string[] lines)
    {
        foreach (string line in lines)
        {
            Assert.Contains(line, screen);
        }
    }

    [Fact]
    public void FreshMenuIsLockedAndPlaysRipples()
    {
        // Set beforehand so the assert below shows that loading the menu clears it.
        choiceButtonScript.Decline = true;
        Shows(Host.Start(), "partOneButton: locked", "partFourButton: locked", "partFiveButton: hidden", "candle: out", "credits: hidden");
        Assert.False(choiceButtonScript.Decline);
        Assert.True(Playing("RipplesMusic") && Playing("SceneSwitch"));
        Assert.False(Playing("NightdreamMusic"));
    }

    [Fact]
    public void SavedProgressAndSpentCodesAreRestoredAtStart()
    {
        Host.Start();
        Host.Run("type " + Host.Codes[2]);
        // After a restart, one saved code opens part one only, and typing that same code again
        // does not open part two, so spent codes are remembered across the restart.
        Shows(Host.Start(), "partOneButton: open", "partTwoButton: locked");
        Shows(Host.Run("type " + Host.Codes[2]), "partTwoButton: locked");
        Shows(Host.Run("type " + Host.Codes[0]), "partTwoButton: open");

        PlayerPrefs.SetInt("checkpoint5", 1);
        PlayerPrefs.SetInt("flameCheck", 1);
        PlayerPrefs.SetInt("creditsCheck", 1);
        Shows(Host.Start(), "partTwoButton: open", "partThreeButton: locked", "partFiveButton: open", "candle: lit", "credits: shown");
    }

    [Fact]
    public void TheCountOfAcceptedCodesPicksTheChapter()
    {
        Host.Start();
        Assert.False(Playing("Unlock"));
        string screen = Host.Run("type " + Host.Codes[2]);
        Shows(screen, "code field: \"\"", "partOneButton: open", "partTwoButton: locked");
        Assert.True(Playing("Unlock"));
        // A spent code, a wrong one and empty text each return exactly the same screen, so nothing
        // changes.
        foreach (string nothing in new[] { Host.Codes[2], "WRONG", "" })
        {
            Assert.Equal(screen, Host.Run("type " + nothing));
        }
        foreach (string code in new[] { Host.Codes[0], Host.Codes[1], Host.Codes[3], Host.Codes[4] })
        {
            screen = Host.Run("type " + code);
        }
        Shows(screen, "partFourButton: open", "partFiveButton: open", "credits: hidden");
    }

    [Fact]
    public void EneneOpensEverythingAndResetLocksItAgainButKeepsTheCandle()
    {
        Host.Start();
        Shows(Host.Run("type ENENE"), "partOneButton: open", "partFourButton: open", "partFiveButton: open", "credits: shown");
        Assert.True(Playing("Reset"));
        Assert.Equal(5, PlayerPrefs.GetInt("progress"));
        Shows(Host.Start(), "partOneButton: open", "partFiveButton: open", "credits: shown");
        PlayerPrefs.SetInt("flameCheck", 1);

        Shows(Host.Run("type RESET"), "partOneButton: locked", "partFourButton: locked", "partFiveButton: hidden", "credits: hidden");
        // With defaults of 1, the sum is zero only if each key was written as 0, not merely left
        // missing.
        Assert.Equal(0, PlayerPrefs.GetInt("intLock1", 1) + PlayerPrefs.GetInt("checkpoint5", 1) + PlayerPrefs.GetInt("creditsCheck", 1));
        Shows(Host.Run("type " + Host.Codes[0]), "partOneButton: open", "partTwoButton: locked");
        // The candle stays lit because flameCheck, set before the reset, is not cleared by it.
        Shows(Host.Start(), "partOneButton: open", "partTwoButton: locked", "candle: lit", "credits: hidden");
    }

    [Fact]
    public void AChapterLoadsTwoSecondsAfterItsButtonAndExitReturnsAtOnce()
    {
        Host.Start();
        Host.Run("type ENENE");
        Assert.StartsWith("[Main - Menu]", Host.Run("click partThreeButton"));
        Assert.True(Playing("UI2"));
        Assert.False(Playing("SceneSwitch"));
        // Half of the two-second delay is not enough; the chapter loads in the reply that brings
        // game time to two seconds.
        Assert.StartsWith("[Main - Menu]", Host.Run("wait 1.5"));
        Assert.StartsWith("[Part Three]", Host.Run("wait 0.5"));
        string menu = Host.Run("click ExitButton");
        Assert.StartsWith("[Main - Menu]", menu);
        Shows(menu, "partFiveButton: open", "candle: lit");
    }

    [Fact]
    public void LockedOrHiddenButtonsCannotBeClicked()
    {
        Host.Start();
        Host.Run("click partOneButton");
        Host.Run("click partFiveButton");
        // Two seconds pass with no scene load, which shows that neither click scheduled one.
        Assert.StartsWith("[Main - Menu]", Host.Run("wait 2"));
    }

    [Fact]
    public void StartGameMarksOneNodeOfTheSceneReadyInEachChapter()
    {
        Host.Start();
        Host.Run("type ENENE");
        foreach (string chapter in new[] { "partOneButton", "partTwoButton" })
        {
            Host.Run("click " + chapter);
            Host.Run("wait 2");
            Assert.Single(Regex.Matches(Host.Run("click startButton"), "Ready True"));
            // Still four after the second chapter, so the node list does not carry the first
            // chapter's nodes over.
            Assert.Equal(4, gnHandler.GameNodes.Count);
            Host.Run("click ExitButton");
        }
    }

    [Fact]
    public void NodeResetClearsANodeOnlyOnceTheGameIsCompleted()
    {
        Host.Start();
        Host.Run("type ENENE");
        Host.Run("click partOneButton");
        Host.Run("wait 2");
        Host.Run("click startButton");
        // Takes the node at the handler's chosen index, which the first assert shows is the one
        // that startGame made ready.
        gnScript node = gnHandler.GameNodes[gnHandler.RandomNode].GetComponent<gnScript>();
        node.Active = true;
        node.nodeReset();
        Assert.True(node.Ready && node.Active);
        gnHandler.Completed = true;
        node.nodeReset();
        Assert.False(node.Ready || node.Active);
    }
}

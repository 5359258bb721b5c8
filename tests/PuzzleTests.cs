/*
 * SharedPuzzleTests checks the shared Puzzle's running count: documents shown in order, the gun
 * unlocked from the second solve, and the document UI swapped with the player UI. KeypadTests
 * covers two kinds of keypad. Puzzles 1, 11 and 13 use int arrays and four "*" slots. Puzzles 6,
 * 12 and 14 build a string entry against "1234". Each kind is set up by its own helper that calls
 * Inspect and sends Start.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class SharedPuzzleTests : SceneTest
{
    [Fact]
    public void SolvesCountShowDocumentsAndUnlockTheGunFromTwo()
    {
        // The first solve plays the reward, shows documents[0], sets the animator's "solved" and
        // makes the canvas group fully visible. One solve is not enough for the gun.
        Assert.Contains("play reward", Output(shared.puzzleSolved));
        shared.gunAvailability();
        Assert.False(shared.gunAvailable);
        Assert.Equal("Letter", shared.documentText.text);
        Assert.True(shared.animator.GetBool("solved"));
        Assert.Equal(1, shared.cg.alpha);

        // onExit closes the document UI and gives the player UI back.
        shared.onExit();
        Assert.False(shared.ui.activeSelf);
        Assert.True(player.playerUI.activeSelf);

        // The second solve unlocks the gun, shows the second document and again trades the player
        // UI for the document UI.
        shared.puzzleSolved();
        shared.gunAvailability();
        Assert.True(shared.gunAvailable);
        Assert.Equal("2 Documents collected", shared.solvedDisplay.text);
        Assert.Equal("Diary", shared.documentText.text);
        Assert.True(shared.ui.activeSelf);
        Assert.False(player.playerUI.activeSelf);
        shared.showPlayerUI();
        Assert.True(player.playerUI.activeSelf);
    }
}

public class KeypadTests : SceneTest
{
    /// <summary>
    /// Each keypad test gets four slots, all starting as "*".
    /// </summary>
    readonly Text[] display = { MakeText("*"), MakeText("*"), MakeText("*"), MakeText("*") };

    MonoBehaviour MakeKeypad<T>() where T : MonoBehaviour, new()
    {
        T keypad = MakePuzzle<T>();
        // Inspect skips any field name a keypad type lacks, so the same pairs serve all three
        // types.
        Inspect(keypad, "code", new[] { 4, 7, 1, 9 }, "input", new int[4], "display", display);
        // Puzzle13 gets null for these two fields. The later checks still expect the shared count
        // and the player's queued message after it solves.
        if(keypad is Puzzle13)
            Inspect(keypad, "player", null, "puzzle", null);
        keypad.gameObject.SendMessage("Start");
        return keypad;
    }

    [Theory]
    [InlineData(1)]
    [InlineData(11)]
    [InlineData(13)]
    public void FourDigitKeypadResetsOnAWrongCodeAndSolvesOnTheRightOne(int number)
    {
        MonoBehaviour keypad = number == 1 ? MakeKeypad<Puzzle1>() : number == 11 ? MakeKeypad<Puzzle11>() : MakeKeypad<Puzzle13>();
        player.OnTriggerEnter(keypad.GetComponent<Collider>());
        Assert.True(ui.activeSelf);

        // The third key is wrong, 0 against 1. After a frame all four slots show "*" again, and
        // nothing is solved.
        foreach(string key in new[] { "4", "7", "0", "1", "8" })
            keypad.gameObject.SendMessage("buttonPressed", key);
        Frame(keypad);
        Assert.All(display, slot => Assert.Equal("*", slot.text));
        AssertSolved(keypad, false);

        foreach(string key in new[] { "4", "7", "1", "9" })
            keypad.gameObject.SendMessage("buttonPressed", key);
        Assert.Equal("4719", string.Concat(Array.ConvertAll(display, slot => slot.text)));
        Frame(keypad);
        AssertSolved(keypad);
        keypad.gameObject.SendMessage("onExitPuzzle");
        Assert.True(player.playerUI.activeSelf);
    }

    T MakeStringKeypad<T>() where T : MonoBehaviour, new()
    {
        T keypad = MakePuzzle<T>();
        // String keypads start with an empty entry, an empty display, code "1234" and the test's
        // UI.
        Inspect(keypad, "puzzleUI", ui, "display", MakeText(""), "input", "", "code", "1234");
        keypad.gameObject.SendMessage("Start");
        return keypad;
    }

    [Fact]
    public void Puzzle6CorrectionTakesBackTheLastKeyAndOkSolvesOnTheNextUpdate()
    {
        Puzzle6 keypad = MakeStringKeypad<Puzzle6>();
        // The entry 1235 is corrected back to 123, and 4 completes "1234". OK does not solve at
        // once; the next frame does.
        foreach(string key in new[] { "1", "2", "3", "5" })
            keypad.buttonPressed(key);
        keypad.onCorrect();
        keypad.buttonPressed("4");
        Assert.Equal("1234", keypad.display.text);
        keypad.onOK();
        AssertSolved(keypad, false);
        Frame(keypad);
        AssertSolved(keypad);
    }

    [Fact]
    public void Puzzle6ClearsAWrongCodeAndWipesOnTheSixteenthPress()
    {
        Puzzle6 keypad = MakeStringKeypad<Puzzle6>();
        // Correction on an empty entry leaves it empty. A wrong one-key entry is cleared from both
        // the display and the input by OK.
        keypad.onCorrect();
        keypad.buttonPressed("1");
        keypad.onOK();
        Assert.Equal("", keypad.display.text + keypad.input);
        // Fifteen keys are kept, and the sixteenth wipes the whole entry.
        for(int i = 0; i < 15; i++)
            keypad.buttonPressed("1");
        Assert.Equal(15, keypad.input.Length);
        keypad.buttonPressed("1");
        Assert.Equal("", keypad.display.text + keypad.input);
        Frame(keypad);
        AssertSolved(keypad, false);
    }

    [Fact]
    public void Puzzle12SolvesAsSoonAsTheEntryMatchesAndOkClearsAWrongOne()
    {
        Puzzle12 keypad = MakeStringKeypad<Puzzle12>();
        // OK on the wrong entry "4" clears it. Later, typing "1234" solves on the next frame
        // without OK.
        keypad.buttonPressed("4");
        keypad.onOK();
        Assert.Equal("", keypad.display.text + keypad.input);
        foreach(string key in new[] { "1", "2", "3" })
            keypad.buttonPressed(key);
        Frame(keypad);
        AssertSolved(keypad, false);
        keypad.buttonPressed("4");
        Frame(keypad);
        AssertSolved(keypad);
    }

    [Fact]
    public void Puzzle14OkComparesTheDisplayThatCorrectionShortens()
    {
        Puzzle14 keypad = MakeStringKeypad<Puzzle14>();
        keypad.buttonPressed("4");
        keypad.onOK();
        Assert.Equal("", keypad.display.text + keypad.input);
        // "1239" is corrected and completed to "1234". Unlike puzzle 6, a frame alone does not
        // solve; OK solves at once by comparing the display text.
        foreach(string key in new[] { "1", "2", "3", "9" })
            keypad.buttonPressed(key);
        keypad.onCorrect();
        keypad.buttonPressed("4");
        Frame(keypad);
        AssertSolved(keypad, false);
        keypad.onOK();
        AssertSolved(keypad);
    }
}

/*
 * Tests the button puzzles 5, 7, 8, 9 and 15, and the cable puzzle 18. Each puzzle is built by
 * MakePuzzle under the shared Puzzle, started by sending "Start" and driven through its public
 * handlers. AssertSolved then reads the shared document count, the door's "open" flag, the
 * trigger's tag, the player's queued message and the indicator. Frame sends Update and then
 * FixedUpdate, so a check placed between a press and a Frame shows whether solving waits for the
 * next update.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class ButtonPuzzleTests : SceneTest
{
    [Fact]
    public void Puzzle5SolvesOnTheUpdateAfterTheRightButtonOnly()
    {
        Puzzle5 puzzle = MakePuzzle<Puzzle5>();
        puzzle.gameObject.SendMessage("Start");
        puzzle.buttonWrong();
        Frame(puzzle);
        AssertSolved(puzzle, false);
        // The right button alone changes nothing yet; the solve only appears after the following
        // Frame. The earlier wrong press, even with a frame after it, must not block this.
        puzzle.buttonRight();
        AssertSolved(puzzle, false);
        Frame(puzzle);
        AssertSolved(puzzle);
    }

    [Fact]
    public void Puzzle7LocksPairsBlackensMismatchesAndSolvesOnTheFourth()
    {
        Puzzle7 puzzle = MakePuzzle<Puzzle7>();
        // The card checks below compare each button's Image colour with these two fields, so they
        // are set before Start.
        puzzle.black = new Color(0, 0, 0);
        puzzle.white = new Color(1, 1, 1);
        puzzle.gameObject.SendMessage("Start");
        Button[] buttons = new Button[8];
        for(int i = 0; i < 8; i++)
        {
            // Integer division names the cards in pairs: buttons 0 and 1 are "card0", 2 and 3 are
            // "card1", and button 5 is "card2". Same-named cards are the matching pairs.
            buttons[i] = Make<Button>("card" + i / 2);
            buttons[i].gameObject.AddComponent<Image>();
        }
        // Buttons 0 and 2 carry different names, so this pair is a mismatch and both cards turn
        // black.
        puzzle.onSelect(buttons[0]);
        puzzle.onSelect(buttons[2]);
        Assert.Equal(puzzle.black, buttons[0].GetComponent<Image>().color);
        Assert.Equal(puzzle.black, buttons[2].GetComponent<Image>().color);
        // Selecting the same button twice must not count as a pair, so solvedMemos stays 0.
        puzzle.onSelect(buttons[0]);
        puzzle.onSelect(buttons[0]);
        Assert.Equal(0, puzzle.solvedMemos);

        // Selecting 0 to 5 in order pairs 0-1, 2-3 and 4-5, three matches. Each matched card is
        // locked (not interactable) and white, but three of four pairs is not yet solved.
        for(int i = 0; i < 6; i++)
            puzzle.onSelect(buttons[i]);
        Assert.False(buttons[5].interactable);
        Assert.Equal(puzzle.white, buttons[5].GetComponent<Image>().color);
        AssertSolved(puzzle, false);
        // The fourth pair is picked in reverse order, 7 then 6, and still solves.
        puzzle.onSelect(buttons[7]);
        puzzle.onSelect(buttons[6]);
        AssertSolved(puzzle);
    }

    [Fact]
    public void Puzzle8PlaysEachNoteColoursTheMarkersAndSolvesOnTheRightFifth()
    {
        Puzzle8 puzzle = MakePuzzle<Puzzle8>();
        puzzle.source = puzzle.gameObject.AddComponent<AudioSource>();
        puzzle.keys = new AudioClip[7];
        for(int i = 0; i < 7; i++)
            puzzle.keys[i] = new AudioClip { name = "note" + i };
        puzzle.images = new Image[5];
        for(int i = 0; i < 5; i++)
            puzzle.images[i] = Make<Image>();
        puzzle.white = new Color(1, 1, 1);
        puzzle.black = new Color(0, 0, 0);
        puzzle.input = new int[5];
        puzzle.code = new[] { 6, 0, 3, 3, 1 };
        puzzle.gameObject.SendMessage("Start");

        // With seven clips the valid keys are 0 to 6, so 7 and -1 are ignored and the entry index
        // stays 0.
        puzzle.onKey(7);
        puzzle.onKey(-1);
        Assert.Equal(0, puzzle.index);
        // Output captures the console, where playing a clip shows up as "play" followed by the
        // clip's name.
        Assert.Equal("play note6", Output(() => puzzle.onKey(6)).Trim());
        // After one key, the first marker is black and the next is still white.
        Assert.Equal(puzzle.black, puzzle.images[0].color);
        Assert.Equal(puzzle.white, puzzle.images[1].color);
        // The entry 6, 0, 3, 3, 2 is wrong only in its fifth note, against the code 6, 0, 3, 3, 1.
        // The fifth key fills marker 4 and sends the index back to 0 without solving.
        foreach(int key in new[] { 0, 3, 3, 2 })
            puzzle.onKey(key);
        Assert.Equal(0, puzzle.index);
        Assert.Equal(puzzle.black, puzzle.images[4].color);
        AssertSolved(puzzle, false);
        foreach(int key in new[] { 6, 0, 3, 3, 1 })
            puzzle.onKey(key);
        AssertSolved(puzzle);
    }

    [Fact]
    public void Puzzle9SolvesOnItsButton()
    {
        Puzzle9 puzzle = MakePuzzle<Puzzle9>();
        puzzle.gameObject.SendMessage("Start");
        puzzle.onButton();
        AssertSolved(puzzle);
    }

    [Fact]
    public void Puzzle15ShowsThePartsInOrderAndAWrongPressResets()
    {
        Puzzle15 puzzle = MakePuzzle<Puzzle15>();
        ui.SetActive(true);
        puzzle.part1 = new GameObject("part1");
        puzzle.part2 = new GameObject("part2");
        puzzle.part3 = new GameObject("part3");
        foreach(GameObject part in new[] { puzzle.part1, puzzle.part2, puzzle.part3 })
        {
            part.transform.parent = ui.transform;
            part.SetActive(false);
        }
        puzzle.gameObject.SendMessage("Start");
        // Buttons 1 then 2 reveal part2, the second part in order.
        puzzle.onButton(1);
        puzzle.onButton(2);
        Assert.True(puzzle.part2.active);
        // Pressing 2 again is out of order, so the revealed parts are hidden again and the
        // sequence starts over.
        puzzle.onButton(2);
        Assert.False(puzzle.part1.activeSelf || puzzle.part2.activeSelf);
        AssertSolved(puzzle, false);
        foreach(int button in new[] { 1, 2, 3 })
            puzzle.onButton(button);
        Assert.True(puzzle.part1.activeSelf && puzzle.part2.activeSelf && puzzle.part3.activeSelf);
        AssertSolved(puzzle);
    }
}

public class CablePuzzleTests : SceneTest
{
    /// <summary>
    /// xUnit builds a new instance for each test, so each cable test gets its own Puzzle18.
    /// </summary>
    readonly Puzzle18 puzzle;

    public CablePuzzleTests()
    {
        puzzle = MakePuzzle<Puzzle18>();
        puzzle.speed = 10;
        puzzle.cableGreen = new GameObject("green");
        puzzle.cableBlue = new GameObject("blue");
        puzzle.cableRed = new GameObject("red");
    }

    /// <summary>
    /// Start is sent only after the cables are placed, so it sees these starting positions.
    /// </summary>
    void Place(float green, float blue, float red)
    {
        puzzle.cableGreen.transform.position = new Vector3(green, 150, 0);
        puzzle.cableBlue.transform.position = new Vector3(blue, 150, 0);
        puzzle.cableRed.transform.position = new Vector3(red, 150, 0);
        puzzle.gameObject.SendMessage("Start");
    }

    [Fact]
    public void StoppingAllThreeCablesInsideTheirWindowsSolves()
    {
        // With speed 10, one frame moves green 260 to 250, blue 230 to 220 and red 240 to 250.
        // Stopping all three at those positions counts as inside their windows.
        Place(260, 230, 240);
        Frame(puzzle);
        Assert.Equal(250, puzzle.cableGreen.transform.position.x);
        Assert.Equal(220, puzzle.cableBlue.transform.position.x);
        Assert.Equal(250, puzzle.cableRed.transform.position.x);
        puzzle.onStopBlue();
        puzzle.onStopGreen();
        puzzle.onStopRed();
        Frame(puzzle);
        AssertSolved(puzzle);
    }

    [Fact]
    public void CablesTurnAtTheBoundsAndStoppingOutsideAWindowSolvesNothing()
    {
        // After two frames each cable is back where it started, 10 out and 10 back, so each one
        // turned at a bound in between. Stopping at 155, 155 and 345 lies outside the windows.
        Place(155, 155, 345);
        Frame(puzzle);
        Frame(puzzle);
        Assert.Equal(155, puzzle.cableGreen.transform.position.x);
        Assert.Equal(155, puzzle.cableBlue.transform.position.x);
        Assert.Equal(345, puzzle.cableRed.transform.position.x);
        puzzle.onStopBlue();
        puzzle.onStopGreen();
        puzzle.onStopRed();
        Frame(puzzle);
        AssertSolved(puzzle, false);
        // A second stop on red lets it move again; one frame now takes it from 345 down to 335.
        puzzle.onStopRed();
        Frame(puzzle);
        Assert.Equal(335, puzzle.cableRed.transform.position.x);
    }
}

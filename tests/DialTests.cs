/*
 * Tests the dial puzzles 2, 3 and 10, whose RectTransforms are turned about z by button handlers,
 * and, in StickTests, the stick puzzles 4 and 16. MakeDial returns a new object already turned to
 * the given z angle. Most tests press buttons, check the resulting angles or text, then use Frame
 * and AssertSolved to find when the puzzle counts as solved.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class DialTests : SceneTest
{
    static RectTransform MakeDial(float z)
    {
        RectTransform dial = new GameObject("dial").AddComponent<RectTransform>();
        dial.rotation = Quaternion.Euler(new Vector3(0, 0, z));
        return dial;
    }

    [Fact]
    public void Puzzle2SolvesWhileOpenWhenTheDialsShowOneAngle()
    {
        Puzzle2 puzzle = MakePuzzle<Puzzle2>();
        puzzle.part1 = MakeDial(0);
        puzzle.part2 = MakeDial(30);
        puzzle.gameObject.SendMessage("Start");
        // Three presses turn part1 from 0 to 15, so 5 degrees each.
        for(int i = 0; i < 3; i++)
            puzzle.button_right();
        Assert.Equal(15, puzzle.part1.rotation.eulerAngles.z, 3);
        // Inner left, right, left, left is two net lefts, taking part2 from 30 down to 20.
        puzzle.button_inner_left();
        puzzle.button_inner_right();
        puzzle.button_inner_left();
        puzzle.button_inner_left();
        Assert.Equal(20, puzzle.part2.rotation.eulerAngles.z, 3);
        // At 15 against 20 the dials disagree, so neither frame solves, whether the UI is hidden
        // or shown.
        Frame(puzzle);
        ui.SetActive(true);
        Frame(puzzle);
        AssertSolved(puzzle, false);
        // Right, left, right is one net right, so part1 reaches 20 and matches part2. Even so, a
        // frame with the UI hidden does not solve; only the frame after it is shown does.
        puzzle.button_right();
        puzzle.button_left();
        puzzle.button_right();
        ui.SetActive(false);
        Frame(puzzle);
        AssertSolved(puzzle, false);
        ui.SetActive(true);
        Frame(puzzle);
        AssertSolved(puzzle);
    }

    [Fact]
    public void Puzzle3MatchesEachEntryInTurnAndOvershootingResets()
    {
        Puzzle3 puzzle = MakePuzzle<Puzzle3>();
        puzzle.t = MakeDial(0);
        puzzle.code = new[] { 5, -3 };
        puzzle.input = new int[2];
        puzzle.amount = MakeText("");
        puzzle.length = MakeText("");
        puzzle.gameObject.SendMessage("Start");
        // The length text shows how many entries the code has, 2 here.
        Assert.Equal("2", puzzle.length.text);
        // Five rights match the first entry, 5, and the amount shows one entry done. A sixth right
        // overshoots: the amount falls back to 0 and the dial returns to identity.
        for(int i = 0; i < 5; i++)
            puzzle.onRight();
        Assert.Equal("1", puzzle.amount.text);
        puzzle.onRight();
        Assert.Equal("0", puzzle.amount.text);
        Assert.Equal(Quaternion.identity, puzzle.t.rotation);

        for(int i = 0; i < 5; i++)
            puzzle.onRight();
        // The count keeps running from 5, so the second entry, -3, is reached only after eight
        // lefts (5 - 8 = -3). Seven leave it at -2, and the eighth solves, with the amount showing
        // 2.
        for(int i = 0; i < 7; i++)
            puzzle.onLeft();
        Frame(puzzle);
        AssertSolved(puzzle, false);
        puzzle.onLeft();
        Assert.Equal("2", puzzle.amount.text);
        Frame(puzzle);
        AssertSolved(puzzle);
    }

    [Fact]
    public void Puzzle10SolvesWhenTheTurnBetweenTheDialsHasZWithinFiveHundredths()
    {
        Puzzle10 puzzle = MakePuzzle<Puzzle10>();
        puzzle.part1 = MakeDial(150);
        puzzle.part2 = MakeDial(210);
        puzzle.gameObject.SendMessage("Start");
        // onRight and onLeft cancel, as do onRight2 and onLeft2 below, so neither pair moves the
        // dials apart or together.
        puzzle.onRight();
        puzzle.onLeft();
        AssertSolved(puzzle, false);
        puzzle.part1.rotation = Quaternion.identity;
        puzzle.part2.rotation = Quaternion.Euler(new Vector3(0, 0, 20));
        puzzle.onRight2();
        puzzle.onLeft2();
        // From part1 at 0 and part2 at 20, fourteen net right turns (fourteen, then one back and
        // one on) must fall short, and the fifteenth must solve.
        for(int i = 0; i < 14; i++)
            puzzle.onRight();
        puzzle.onLeft();
        puzzle.onRight();
        AssertSolved(puzzle, false);
        puzzle.onRight();
        AssertSolved(puzzle);
    }
}

public class StickTests : SceneTest
{
    /// <summary>
    /// Five sticks at x 0, 10, 20, 30 and 40, all at height 180; each puzzle moves them vertically.
    /// </summary>
    readonly GameObject[] sticks = new GameObject[5];

    public StickTests()
    {
        for(int i = 0; i < 5; i++)
        {
            sticks[i] = new GameObject("stick");
            sticks[i].transform.position = new Vector3(i * 10, 180, 0);
        }
    }

    [Fact]
    public void Puzzle4TogglesSticksAndSolvesWithAllAtTheTop()
    {
        Puzzle4 puzzle = MakePuzzle<Puzzle4>();
        puzzle.topSticks = sticks;
        puzzle.gameObject.SendMessage("Start");
        ui.SetActive(true);
        Frame(puzzle);
        AssertSolved(puzzle, false);
        // button_2 lifts stick 0 and stick 1 from 180 to 200, leaving x and z alone.
        puzzle.button_2();
        Assert.Equal(200, sticks[0].transform.position.y);
        Assert.Equal(new Vector3(10, 200, 0), sticks[1].transform.position);
        // The repeated press undoes the first, and buttons 1 and 3 alone do not put every stick at
        // the top.
        puzzle.button_2();
        puzzle.button_1();
        puzzle.button_3();
        Frame(puzzle);
        AssertSolved(puzzle, false);
        // The second press of 3 cancels the first, so the buttons left standing are 1, 4 and 5,
        // which solve.
        puzzle.button_3();
        puzzle.button_4();
        puzzle.button_5();
        Frame(puzzle);
        AssertSolved(puzzle);
    }

    [Fact]
    public void Puzzle16SolvesAtHeight185AndHidesItsPartner()
    {
        Puzzle16 puzzle = MakePuzzle<Puzzle16>();
        puzzle.topSticks = sticks;
        puzzle.animator = puzzle.gameObject.AddComponent<Animator>();
        puzzle.partnerPuzzel = new GameObject("partner");
        puzzle.gameObject.SendMessage("Start");
        puzzle.button_1();
        puzzle.button_4();
        Frame(puzzle);
        Assert.False(puzzle.animator.GetBool("solved"));
        // Button 5, after 1 and 4, sets stick 2 to 185, the height that solves puzzle 16. Solving
        // also starts the door's sound and hides the partner puzzle.
        puzzle.button_5();
        Assert.Equal(new Vector3(20, 185, 0), sticks[2].transform.position);
        Frame(puzzle);
        Assert.True(puzzle.animator.GetBool("solved"));
        Assert.True(door.GetComponent<Animator>().GetBool("open"));
        Assert.True(door.GetComponent<AudioSource>().enabled);
        Assert.False(puzzle.partnerPuzzel.activeSelf);
    }
}

/*
 * Two UI dials are turned one degree at a time about the z axis by four button handlers. After
 * every turn, the rotation between the dials is tested. Once they line up, solvedReward opens the
 * linked mechanism, reports to the puzzle, hides the puzzle UI and indicator, and disables this
 * component. The solved flag stops any later turn from triggering the reward again.
 */
using UnityEngine;
using UnityEngine.UI;

public class Puzzle10 : MonoBehaviour
{
    public bool solved;
    public bool solvedDebug;
    public GameObject ui;

    public GameObject partnerPuzzel;

    public GameObject indicator;
    public GameObject playerUI;
    public Player player;

    public RectTransform part1;
    public RectTransform part2;
    public Puzzle puzzle;
    public Mechanics mechanics;
    public Animator animator;
    void Start()
    {
        solved = solvedDebug = false;
    }

    public void onLeft()
    {
        // Each press turns the first dial one degree about its own z axis; the check runs right
        // after, so the puzzle completes on the press that brings the dials into line.
        part1.Rotate(0.0f, 0.0f, -1.0f);
        if ( conditionsMet())
        {
            solvedReward();
        }
    }
    public void onRight()
    {
        part1.Rotate(0.0f, 0.0f, 1.0f);
        if (conditionsMet())
        {
            solvedReward();
        }
    }
    public void onExitPuzzle()
    {
        playerUI.SetActive(true);
        ui.SetActive(false);
        Debug.Log("puzzle 1 exit");
    }
    public void onLeft2()
    {
        part2.Rotate(0.0f, 0.0f, -1.0f);
        if (conditionsMet())
        {
            solvedReward();
        }
        
    }
    public void onRight2()
    {
        part2.Rotate(0.0f, 0.0f, 1.0f);
        if (conditionsMet())
        {
            solvedReward();
        }
    }
    void solvedReward()
    {
        solved = true;
        mechanics.open();
        ui.SetActive(false);
        puzzle.puzzleSolved();
        this.enabled = false;
        this.tag = "Untagged";
        player.nextMessageTrue();
        indicator.gameObject.SetActive(false);
    }
    bool conditionsMet()
    {
        if (!solved )
        {
            // Aligned when the turn from one dial to the other has a z within 0.05, that is within
            // about 5.7 degrees either way.
            Quaternion turn = Quaternion.Inverse(part1.transform.rotation.normalized) * part2.transform.rotation.normalized;
            // Example: first dial at 10 degrees and second at 14 gives a 4 degree turn, so z =
            // sin(2°) ≈ 0.035, which is inside the range and the check passes.
            if (turn.z >= -0.05)
            {
                if (turn.z <= 0.05)
                {
                    return true;
                }
            }



        }
        return false;
    }
}

/*
 * Three buttons must be pressed in the order 1, 2, 3. Each correct press shows the matching part
 * object as progress, and the third press runs solvedReward. Any wrong press restarts the attempt
 * and hides parts 1 and 2.
 */
using UnityEngine;
using UnityEngine.UI;

public class Puzzle15 : MonoBehaviour
{
    public GameObject screen;
    public bool solved;
    public bool solvedDebug;
    public GameObject puzzleUI;
    public GameObject indicator;
    public GameObject playerUI;

    public GameObject part1;
    public GameObject part2;
    public GameObject part3;

    public Player player;
    public string input;
    public string code;
    public int index;

    public GameObject ui;
    public Puzzle puzzle;
    public Animator animator;
    public Mechanics mechanics;
    // Start is called before the first frame update
    void Start()
    {
        index = 0;
    }

    public void onButton(int button)
    {
        // index is raised before the checks, so it counts presses in this attempt: the first press
        // must be button 1, the second button 2, the third button 3. Example: pressing 1 then 3
        // gives index 2 with button 3, no branch matches, and the attempt resets.
        index++;
        if (!part1.active && button == 1 && index == 1)
        {
            part1.active = true;
        }
        else if (!part2.active && button == 2 && index == 2)
        {
            part2.active = true;
        }
        else if (!part3.active && button == 3 && index == 3)
        {
            part3.active = true;
            solvedReward();
        }
        else
        {
            index = 0;
            part1.SetActive(false);
            part2.SetActive(false);
        }
    }

    public void onExitPuzzle()
    {
        playerUI.SetActive(true);
        ui.SetActive(false);
    }
    void solvedReward()
    {
        solved = true;
        puzzle.puzzleSolved();
        mechanics.open();
        ui.SetActive(false);
        this.enabled = false;
        this.tag = "Untagged";
        player.nextMessageTrue();
        indicator.gameObject.SetActive(false);
    }
}

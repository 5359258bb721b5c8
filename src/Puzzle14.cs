/*
 * A free-text keypad that clears itself after sixteen presses. Update solves it as soon as input
 * equals code, or OK solves it when the displayed text equals code. A correction key removes the
 * last displayed character. A failed OK wipes the display, input and the press count. Solving
 * opens the mechanism, reports to the puzzle, hides the UI and indicator and disables the
 * component.
 */
using UnityEngine;
using UnityEngine.UI;

public class Puzzle14 : MonoBehaviour
{
    public bool solved;
    public bool solvedDebug;
    public GameObject puzzleUI;
    public GameObject indicator;
    public GameObject playerUI;
    public Text display;

    public Player player;
    public string input;
    public string code;
    public int index;

    public GameObject ui;
    public GameObject partnerPuzzel;
    public Puzzle puzzle;
    public Animator animator;
    public Mechanics mechanics;
    // Start is called before the first frame update
    void Start()
    {
        index = 0;
        solved = false;
        puzzleUI.SetActive(false);
    }

    // Update is called once per frame
    void Update()
    {
        if (!solved )
        {
            //key input to solve puzzle
            if (code == input)
            {
                solvedReward();
            }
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
    public void buttonPressed(string key)
    {
        display.text += key;
        input += key;
        if (index == 15)
        {
            display.text = string.Empty;
            input = string.Empty;
            index = 0;
        }
        else
            index++;
    }
    public void onOK()
    {
        // onCorrect shortens only display.text, so the two can differ: after typing 1, 2, 9 and
        // correcting once, display reads "12" while input still holds "129", and this comparison
        // uses "12".
        if (display.text != code)
        {
            display.text = string.Empty;
            input = string.Empty;
            index = 0;
        }else
        {
            solvedReward();
        }
    }
    public void onCorrect()
    {
        // The empty check keeps Substring from being asked for a length of -1.
        if (display.text != string.Empty)
        {
            display.text = display.text.Substring(0, display.text.Length - 1);
        }
    }
}

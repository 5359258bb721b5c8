/*
 * A free-text keypad. buttonPressed appends each key string to both the on-screen text and input.
 * While unsolved, Update solves the puzzle as soon as input equals code, with no OK press needed.
 * After sixteen presses the entry is wiped and counting restarts, and onOK wipes an entry that
 * does not match. Solving opens the mechanism, reports to the puzzle, hides the UI and indicator
 * and disables the component.
 */
using UnityEngine;
using UnityEngine.UI;

public class Puzzle12 : MonoBehaviour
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
        // index counts presses from 0, so the sixteenth press (index 15) is appended and then
        // cleared together with everything before it.
        if(index == 15)
        {
            display.text = string.Empty;
            input = string.Empty;
            index = 0;
        }
        else
        index++;
    }

    public void onExitPuzzle()
    {
        playerUI.SetActive(true);
        ui.SetActive(false);
    }
    public void onOK()
    {
        if(input != code )
        {
            display.text = string.Empty;
            input = string.Empty;
            index = 0;
        }
    }
}

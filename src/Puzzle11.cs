/*
 * A four-digit keypad. buttonPressed maps the strings "1" to "9" to digits, and handleDisplay
 * writes each one into input and shows it in the matching Text slot. A wrong fourth digit clears
 * every slot back to "*". While unsolved, FixedUpdate compares input with code at each physics
 * step, and on a match solvedReward opens the mechanism, reports to the puzzle and disables this
 * component. code, input and display each need at least four entries.
 */
using UnityEngine;
using UnityEngine.UI;

public class Puzzle11 : MonoBehaviour
{
    public bool solved;
    public GameObject ui;

    public GameObject indicator;
    public GameObject playerUI;

    public Text[] display;

    public Player player;
    public Puzzle puzzle;

    public int[] code;
    public int[] input;
    public int index;
    public Animator animator;
    public Mechanics mechanics;
    // Start is called before the first frame update
    void Start()
    {
        index = 0;
        solved = false;
    }

    // Update is called once per frame
    void FixedUpdate()
    {

        if (!solved )
        {
            //key input to solve puzzle
            if(conditionsMet())
            solvedReward();

        }
    }
    public void handleDisplay( int digit)
    {
        // index is the slot the next digit goes into, starting at 0 after Start or init.
        input[index] = digit;
        display[index].text = input[index].ToString();
           // Only a wrong full entry resets; with code 4-2-7-1, entering 4, 2, 7, 5 fills all four
           // slots, then init restores the stars and sets index back to 0.
           if(index == 3 &&( !conditionsMet()) )
        {
            init();
        }else
        index++;
    }
    void init()
    {
        for(int i=0;i<4;i++)
        {
            input[i] = 0;
            display[i].text = "*";
        }
        index = 0;
    }
    bool conditionsMet()
    {
        if (input[0] == code[0] && input[1] == code[1] && input[2] == code[2] && input[3] == code[3])
        {
            return true;
        }
        return false;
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

    public void onExitPuzzle()
    {
        playerUI.SetActive(true);
        ui.SetActive(false);
    }
    /// <summary>
    /// Any other string, including "0", matches no case and leaves input unchanged.
    /// </summary>
    public void buttonPressed(string num)
    {
        switch (num)
        {
            case "1":
                handleDisplay(1);
                break;
            case "2":
                handleDisplay(2);
                break;
            case "3":
                handleDisplay(3);
                break;
            case "4":
                handleDisplay(4);
                break;
            case "5":
                handleDisplay(5);
                break;
            case "6":
                handleDisplay(6);
                break;
            case "7":
                handleDisplay(7);
                break;
            case "8":
                handleDisplay(8);
                break;
            case "9":
                handleDisplay(9);
                break;
        }
    }

}

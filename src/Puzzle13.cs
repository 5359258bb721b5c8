/*
 * The same four-digit keypad flow as a fixed-code lock, but Start finds its own references. The
 * Animator comes from this object, the Puzzle from the parent and the Player from the object named
 * PLAYER, replacing any values set in the inspector. Digits arrive through buttonPressed and
 * handleDisplay. FixedUpdate solves the puzzle once input equals code, or when solvedDebug is
 * switched on.
 */
using UnityEngine;
using UnityEngine.UI;

public class Puzzle13 : MonoBehaviour
{
    public bool solved;
    public bool solvedDebug;
    public GameObject ui;

    public GameObject partnerPuzzel;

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
        animator = GetComponent<Animator>();
        index = 0;
        solved = solvedDebug = false;
        // If the parent has no Puzzle component, only a log line is written and puzzle stays null.
        puzzle = transform.parent.GetComponent<Puzzle>();
        if(puzzle == null)
        {
            Debug.Log("Puzzle not found for : " + gameObject.name);
        }
        // GameObject.Find matches active objects by exact name, so the player object must be named
        // PLAYER and be active when Start runs.
        player = GameObject.Find("PLAYER").GetComponent<Player>();
    }

    // Update is called once per frame
    void FixedUpdate()
    {

        // Turning on solvedDebug at run time forces the reward on the next physics step without
        // entering the code; the solved flag keeps it from running twice.
        if (!solved && solvedDebug)
        {
            solvedReward();
        }
        if (!solved )
        {
            //key input to solve puzzle
            if(conditionsMet())
            solvedReward();

        }
    }
    void disablePartnerPuzzle()
    {
        partnerPuzzel.SetActive(false);
    }
    public void handleDisplay( int digit)
    {
        input[index] = digit;
        display[index].text = input[index].ToString();
           // A fourth digit that completes the code keeps the entry and moves index to 4, and
           // FixedUpdate then sees the match and calls solvedReward.
           if(index == 3 &&( !conditionsMet()) )
        {
            init();
        }else
        index++;
    }
    public void onExitPuzzle()
    {
        playerUI.SetActive(true);
        ui.SetActive(false);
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
    /// <summary>
    /// Strings outside "1" to "9", including "0", fall through without touching input or the
    /// display.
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

/*
 * Runs a keypad. buttonPressed appends each key to both input and the display, and onCorrect
 * removes the last key. onOK compares input with code, sets solvedDebug on a match and clears the
 * entry either way. The next Update then runs the reward once, opening the mechanics and disabling
 * the component.
 */
using UnityEngine;
using UnityEngine.UI;

public class Puzzle6 : MonoBehaviour{
    public bool solved,solvedDebug;
    public GameObject puzzleUI;
    public Text display;
    public Player player;
    public string input;
    public string code;
    public int index;
    public GameObject ui;
    public GameObject partnerPuzzel;
    public GameObject indicator;
    public GameObject playerUI;
    public Puzzle puzzle;
    public Animator animator;
    public Mechanics mechanics;

    void Start()
    {
        index = 0;
        solved = false;
        ui.SetActive(false);
    }

    void Update()
    {
        if(!solved && solvedDebug)
        {
            solvedReward();
        }
    }
    public void onExitPuzzle(){
        playerUI.SetActive(true);
        ui.SetActive(false);
        Debug.Log("puzzle 1 exit");
    }
    public void onCorrect(){
        // On empty input nothing happens; otherwise one character comes off both strings, so the
        // display is expected to hold at least as many characters as input.
        if(input != string.Empty)
        {   
            input = input.Substring(0, input.Length-1);
            display.text = display.text.Substring(0, display.text.Length-1);
            index--;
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
    public void buttonPressed(string key)
    {
        display.text += key;
        input += key;
        // index counts the keys before this one, so after 15 keys it is 15, and the 16th key is
        // appended and then everything is wiped.
        if(index == 15)
        {
            display.text = string.Empty;
            input = string.Empty;
            index = 0;
        }
        else{
            index++; 
        }
             
    }
    public void onOK()
    {
        if(input == code)
        {
            solvedDebug = true;
        }
        else{
            display.text = string.Empty;
        }
        display.text = string.Empty;
        input = string.Empty;
        index = 0;
    }
}

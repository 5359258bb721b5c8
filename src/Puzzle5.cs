/*
 * Solves on one button: buttonRight sets solvedDebug, and the next Update runs the reward once.
 * The reward opens the mechanics, hides the UI, reports the solve and disables this component.
 * buttonWrong has no effect.
 */
using UnityEngine;

public class Puzzle5 : MonoBehaviour
{
    public bool solved,solvedDebug;
    public GameObject ui;
    public GameObject partnerPuzzel;
    public GameObject indicator;
    public GameObject playerUI;
    public Player player;
    public Puzzle puzzle;
    public Animator animator;
    public Mechanics mechanics;

    void Start()
    {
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

    void solvedReward()
    {
        solved = true;
        mechanics.open();
        ui.SetActive(false);
        puzzle.puzzleSolved();
        // Disabling the component stops Update, so the set flag cannot trigger the reward again.
        this.enabled = false;
        this.tag = "Untagged";
        player.nextMessageTrue();
        indicator.gameObject.SetActive(false);
    }
    public void buttonRight()
    {
        solvedDebug = true;
    }
    public void buttonWrong()
    {
    }
}

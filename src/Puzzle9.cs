/*
 * Solves the moment onButton is called. The reward opens the mechanics, hides the UI, reports the
 * solve and disables this component. It also advances the player's message and hides the
 * indicator. onExitPuzzle restores the player's UI and hides the puzzle UI.
 */
using UnityEngine;
using UnityEngine.UI;

public class Puzzle9 : MonoBehaviour
{
    public GameObject ui;
    public GameObject indicator;
    public GameObject playerUI;
    public Player player;
    public Puzzle puzzle;
    public AudioClip[] keys;
    public AudioSource source;
    public Animator animator;
    public Mechanics mechanics;

    void Start()
    {
        
        ui.SetActive(false);
    }

    public void onExitPuzzle(){
        playerUI.SetActive(true);
        ui.SetActive(false);
        Debug.Log("puzzle 1 exit");
    }

    void solvedReward()
    {
        mechanics.open();
        ui.SetActive(false);
        puzzle.puzzleSolved();
        this.enabled = false;
        this.tag = "Untagged";
        player.nextMessageTrue();
        indicator.gameObject.SetActive(false);
    }
    public void onButton(){
        solvedReward();
    }
}

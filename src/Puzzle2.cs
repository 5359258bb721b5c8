/*
 * Runs a puzzle of two UI parts, each turned in 5-degree steps by its own pair of buttons. While
 * the UI is shown and the puzzle is unsolved, Update compares the two parts' z angles after
 * rounding to whole degrees. A match runs the reward once, which opens the mechanics, hides the
 * UI, reports the solve and disables this component.
 */
using UnityEngine;

public class Puzzle2 : MonoBehaviour{
    public  bool solved;
    public GameObject ui;
    public GameObject partnerPuzzel;
    public GameObject indicator;
    public GameObject playerUI;
    public Player player;
    public RectTransform part1;
    public RectTransform part2;
    public Puzzle puzzle;
    public Mechanics mechanics;

    void Start()
    {
        solved = false;
    }
    void Update()
    {
        if(ui.gameObject.active && !solved)
        {
            if(conditionsMet())
            {
                solvedReward();
            }
        }
    }
    void solvedReward()
    {
        solved = true;
        mechanics.open();
        ui.SetActive(false);
        puzzle.puzzleSolved();
        // Disabling the component stops Update, so the reward cannot fire again.
        this.enabled = false;
        this.tag = "Untagged";
        player.nextMessageTrue();
        indicator.gameObject.SetActive(false);
    }
    bool conditionsMet()
    {
        // Euler z is read in degrees, and the two parts match when both round to the same whole
        // degree; for example, 45.2 and 44.8 both become 45.
        if(roundFloat(part1.transform.rotation.eulerAngles.z) == roundFloat(part2.transform.rotation.eulerAngles.z)) {
            return true;
        }
        return false;
    }

    public void onExitPuzzle(){
        playerUI.SetActive(true);
        ui.SetActive(false);
    }
 
    public void button_left() {
        // Each press turns the part by 5 degrees, from any angle, until the puzzle is solved.
        if(!solved) {
            part1.transform.Rotate(0,0,-5f);
        }
    }
    public void button_right() {
        if(!solved) {
            part1.transform.Rotate(0,0,5f);
        }
    }
    public void button_inner_left() {
        if(!solved) {
            part2.transform.Rotate(0,0,-5f);
        }
    }
     public void button_inner_right() {
        if(!solved) {
            part2.transform.Rotate(0,0,5f);
        }
    }
    int roundFloat(float value) {
        // Rounds half up for non-negative input: 44.5 gives 44.5 > 44.5, which is false, so the
        // result is 45, while 44.4 gives 44.
        return (int)value+0.5 > value ? (int)value : (int)value + 1;
    }

    public void closeOpenPuzzle(){
        ui.gameObject.SetActive(false);
        puzzle.showPlayerUI();
    }
}

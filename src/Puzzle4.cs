/*
 * Runs a puzzle of five sticks that toggle between two heights read in Start: the first stick's
 * starting position and the same position raised by 20. Buttons toggle single sticks or groups.
 * While the UI is shown and the puzzle is unsolved, Update checks whether all five sticks are at
 * the top height. A hit runs the reward once: it opens the mechanics, hides the UI, reports the
 * solve and disables this component.
 */
using UnityEngine;
using UnityEngine.UI;

public class Puzzle4 : MonoBehaviour{
    public GameObject[] topSticks;
    public Transform pos;
    public Vector3 posBottom;
    public Vector3 posTop;
    public Vector3 tmp;
    public Player player;
    public bool solved,solvedDebug;
    public GameObject ui;
    public GameObject partnerPuzzel;
    public GameObject indicator;
    public GameObject playerUI;
    public Text[] display;
    public Puzzle puzzle;
    public Animator animator;
    public Mechanics mechanics;

    void Start()
    {
        solved = false;
        ui.SetActive(false);
        // Both reference heights come from stick 0 alone, so they must be read before any button
        // moves it.
        posBottom = topSticks[0].transform.position;
        // The top position keeps the first stick's x and z and adds 20 to y.
        posTop = new Vector3(topSticks[0].transform.position.x, topSticks[0].transform.position.y+20, topSticks[0].transform.position.z);
        
    }
    
    void Update()
    {
        // The check runs only while the UI is shown, so a solved layout does not count until the
        // puzzle is open.
        if(ui.active && !solved)
        {
            if(conditionsMet())
            {
                solvedReward();
            }
        }
    }
    public void onExitPuzzle(){
        playerUI.SetActive(true);
        ui.SetActive(false);
    }
    bool conditionsMet(){
        if(!solved){ 
            if(topSticks[0].transform.position.y == posTop.y)
            {
                // Stick 0 already equals the top height here, so comparing sticks 1 to 4 against
                // it means all five are up.
                if(topSticks[1].transform.position.y == topSticks[0].transform.position.y)
                {
                    if(topSticks[2].transform.position.y == topSticks[0].transform.position.y)
                    {
                        if(topSticks[3].transform.position.y == topSticks[0].transform.position.y)
                        {
                            if(topSticks[4].transform.position.y == topSticks[0].transform.position.y)
                            {
                                return true;
                            }
                        }
                        
                    }
                    
                }
                
            }
        }
        return false;  
    }

    void disablePartnerPuzzle()
    {
        partnerPuzzel.SetActive(false);
    }
    void solvedReward(){
        solved = true;
        mechanics.open();
        ui.SetActive(false);
        puzzle.puzzleSolved();
        this.enabled = false;
        this.tag = "Untagged";
        player.nextMessageTrue();
        indicator.gameObject.SetActive(false);
    }

    public void button_1(){
        switchPos(topSticks[0]);
    }
    public void button_2(){
        switchPos(topSticks[1]);
        switchPos(topSticks[0]);        
    }
    public void button_3(){
        switchPos(topSticks[2]);
    }
    public void button_4(){
        switchPos(topSticks[3]);
    }
    public void button_5(){
        // Every toggle reverses itself, so pressing any button twice restores the sticks, and the
        // order of presses does not change the result.
        switchPos(topSticks[4]);
        switchPos(topSticks[2]);
        switchPos(topSticks[1]);
    }
    public void switchPos(GameObject obj){
        tmp = obj.transform.position;
        // Any height other than exactly the top counts as down: with stick 0 starting at y 100, a
        // stick at y 90 jumps to 120, then to 100 on the next press. The stick keeps its own x but
        // takes stick 0's y and z.
        if(obj.transform.position.y != posTop.y)
        {
            tmp = posTop;
            tmp.x = obj.transform.position.x;
            obj.transform.position = tmp;
        }
        else
        {
            tmp = posBottom;
            tmp.x = obj.transform.position.x;
            obj.transform.position = tmp;
        }
    }

}

/*
 * Slides three cables back and forth along x every frame, each reversing near 150 and 350. Each
 * stop button toggles one cable between moving and halted. Once all three are halted, Update tests
 * whether each cable's normalized position x lies inside its own window. A hit runs the reward
 * once: it reports the solve, opens the mechanics, hides the UI, disables this component and
 * advances the player's message.
 */
using UnityEngine;

public class Puzzle18 : MonoBehaviour
{
    public GameObject cableGreen;
    public GameObject cableBlue;
    public GameObject cableRed;
    public GameObject playerUI;
    public float speed;
    public float startingPoint,targetPosition;
    private Vector3 position;
    public bool rightGreen,rightBlue,rightRed;
    public bool solved;
    public bool stopBlue;
    public bool stopGreen;
    public bool stopRed;
    public GameObject puzzleUI;
    public GameObject indicator;
    public Player player;
    public GameObject ui;
    public Puzzle puzzle;
    public Animator animator;
    public Mechanics mechanics;

    void Start()
    {
        startingPoint = cableBlue.transform.position.x;
        stopBlue = stopGreen = stopRed = solved = false;
        rightBlue = rightGreen = false;
        // Red starts out moving right, while blue and green start moving left.
        rightRed = true;
        
    }
    public void onExitPuzzle()
    {
        playerUI.SetActive(true);
        ui.SetActive(false);
    }
    public void onStopBlue(){
        // A second press on the same button sets the cable moving again, in the direction it had
        // when it stopped.
        stopBlue = !stopBlue;
    }
    public void onStopGreen(){
        stopGreen = !stopGreen;
    }
    public void onStopRed(){
        stopRed = !stopRed;
    }
    void Update()
    {
        if(!solved && stopBlue && stopGreen && stopRed)
        {
            // Normalized x is x divided by the length of the whole position, so y and z shift it
            // too; at (300, 150, 0) it is 300 / 335.4 ≈ 0.894, which lies inside red's window
            // (0.83, 0.91].
            if(cableRed.transform.position.normalized.x <= 0.91)
            {
                if( cableRed.transform.position.normalized.x > 0.83)
                {
                    if( cableBlue.transform.position.normalized.x <= 0.85)
                    {
                        if(cableBlue.transform.position.normalized.x >0.81)
                        {
                            if(cableGreen.transform.position.normalized.x <= 0.88)
                            {
                                if(cableGreen.transform.position.normalized.x > 0.84)
                                {
                                    solvedReward();
                                }
                            }
                        }
                    }
                }
            }
        }



        
        //cableBlue
        if(!stopBlue){
            position = cableBlue.transform.position;
            // The cable moves by speed every frame, not scaled by frame time, so its speed per
            // second follows the frame rate.
            position.x = rightBlue ? position.x+speed : position.x-speed;
            cableBlue.transform.position = position;
            // A step can pass 350 or 150 by up to speed before the direction turns; for example, x
            // 349 with speed 5 reaches 354, then moves left from the next frame.
            if(cableBlue.transform.position.x >= 350f)
            {
                rightBlue = false;
            }
            else if(cableBlue.transform.position.x <=  150f)
            {
                rightBlue = true;
            }
        }
        //cable green
        if(!stopGreen){
            position = cableGreen.transform.position;
            position.x = rightGreen ? position.x+speed : position.x-speed;
            cableGreen.transform.position = position;
            if(cableGreen.transform.position.x >= 350f)
            {
                rightGreen = false;
            }
            else if(cableGreen.transform.position.x <=  150f)
            {
                rightGreen = true;
            }
        }
        //cableRed
        if(!stopRed){
            position = cableRed.transform.position;
            position.x = rightRed ? position.x+speed : position.x-speed;
            cableRed.transform.position = position;
            if(cableRed.transform.position.x >= 350f)
            {
                rightRed = false;
            }
            else if(cableRed.transform.position.x <=  150f)
            {
                rightRed = true;
            }
        }
    }
    void solvedReward()
    {
        solved = true;
        puzzle.puzzleSolved();
        mechanics.open();
        ui.SetActive(false);
        // Disabling the component stops Update, so the cables freeze and the reward cannot run a
        // second time.
        this.enabled = false;
        this.tag = "Untagged";
        player.nextMessageTrue();
        indicator.gameObject.SetActive(false);
    }
}

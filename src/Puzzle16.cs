/*
 * Runs a puzzle of five sticks, each at one of two heights, 185 (top) or 180 (bottom). Each button
 * flips one or more sticks between the heights. Each frame, Update checks whether all five sticks
 * sit exactly at the top height or solvedDebug is set. The first time either holds, it marks the
 * puzzle solved, fires the "solved" animator trigger, opens the mechanics, plays their audio and
 * hides the partner object. init must run before any button press, because switchPos and
 * conditionsMet read posTop and posBottom.
 */
using UnityEngine;
using UnityEngine.UI;

public class Puzzle16 : MonoBehaviour
{
    public GameObject[] topSticks;
    public Transform pos;
    public Vector3 posTop;
    public Vector3 posBottom;
    public Vector3 tmp;
    public Player player;
    public bool solved,solvedDebug;
    public GameObject ui;
    public GameObject partnerPuzzel;
    public Text[] display;
    public Puzzle puzzle;
    public Animator animator;
    public Mechanics mechanics;

    void Start()
    {
        solved = solvedDebug = false;
        init();
    }

    void Update()
    {
        // The !solved guard lets the solve effects run on one frame only, since solved stays true
        // afterwards.
        if(!solved && solvedDebug || !solved && conditionsMet())
        {
            solved = true;
            animator.SetTrigger("solved");
            mechanics.open();
            mechanics.onAudio();
            disablePartnerPuzzle();
        }
    }
    private void init()
    {
        // Only y is set here, so posTop and posBottom keep whatever x and z tmp held; the rest of
        // the code reads only their y.
        tmp.y = 185;
        posTop = tmp;
        tmp.y = 180;
        posBottom =  tmp;      
    }

    bool conditionsMet(){
        if(!solved){ 
            if(topSticks[0].transform.position.y == posTop.y)
            {
                if(topSticks[1].transform.position.y == posTop.y)
                {
                    if(topSticks[2].transform.position.y == posTop.y)
                    {
                        if(topSticks[3].transform.position.y == posTop.y)
                        {
                            if(topSticks[4].transform.position.y == posTop.y)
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
        ui.SetActive(false);
        puzzle.showUI();
        this.enabled = false;
        this.tag = "Untagged";
    }

    public void button_1(){
        switchPos(topSticks[0]);
    }
    public void button_2(){
        // Button 2 flips sticks 1 and 0 together, so from both at the bottom both go to the top,
        // and pressing it twice undoes it.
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
        switchPos(topSticks[4]);
        switchPos(topSticks[2]);
        switchPos(topSticks[1]);
    }
    public void switchPos(GameObject obj){
        Debug.Log("switchPos -> topStick : "+obj.transform.position);
        tmp = obj.transform.position;
        // Only a stick exactly at 180 goes to the top; every other height, including 185, is sent
        // to 180, so a stick at 183 goes down to 180 on its first press.
        if(obj.transform.position.y == posBottom.y)
        {
            tmp.y = posTop.y;
            obj.transform.position = tmp;
        }
        else
        {
            tmp.y = posBottom.y;
            obj.transform.position = tmp;
        }
    }

}

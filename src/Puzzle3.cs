/*
 * Runs a dial combination lock. Each left or right press turns t by one degree, then compares the
 * dial's signed z rotation with code[index]. A match stores the value in input and moves to the
 * next entry. Turning more than 2 past the target in the press direction, after the first entry,
 * clears all progress through init. FixedUpdate runs the reward once input equals code in every
 * entry. amount shows how many entries are matched, and length shows how many exist.
 */
using UnityEngine;
using UnityEngine.UI;

public class Puzzle3 : MonoBehaviour
{
    public bool solved,solvedDebug;
    public GameObject ui;
    public GameObject partnerPuzzel;
    public GameObject indicator;
    public GameObject playerUI;
    public Player player;
    public Puzzle puzzle;
    public int[] code;
    public int[] input;
    public Text[] display;
    public int index;
    public Animator animator;
    public Mechanics mechanics;
    public RectTransform t;
    public Text amount,of,length;

    void Start()
    {
        index = 0;
        solved = solvedDebug = false;
        length.text = code.Length.ToString();
        amount.text = index.ToString();
    }

    void FixedUpdate()
    {
        // The check runs every physics step until solvedReward disables the component.
        if(!solved && solvedDebug || !solved && conditionsMet())
        {
            solvedReward();
        }
    }

    public void onExitPuzzle(){
        playerUI.SetActive(true);
        ui.SetActive(false);
    }
    public void onLeft() {
        t.Rotate(0,0,-1f);
        
        codeCheckLeft();
    }
    
    public void onRight() {
        t.Rotate(0,0,1f);
        codeCheckRight();
    }
    
    public void codeCheckLeft() {
        float angle;
        Vector3 axis;
        t.rotation.ToAngleAxis(out angle, out axis);

        if(index <= code.Length-1) {
            // The check runs after every one-degree step, so an entry matches only when the
            // rounded value hits it exactly.
            if(code[index] == Mathf.Round((angle * axis).z)){
                input[index] = (int)Mathf.Round((angle * axis).z);
                index++;
            }
            else if( Mathf.Round((angle * axis).z) < code[index] - 2 && index != 0)
            {
                init();
            }
        }
        else{
            // Once every entry is matched, the next press sets index back to 0, while input keeps
            // the matched values.
            index = 0;
        }
        amount.text = index.ToString();
    }
    public void codeCheckRight(){
        float angle;
        Vector3 axis;
        t.rotation.ToAngleAxis(out angle, out axis);

        if(index <= code.Length-1) {
            if(code[index] == Mathf.Round((angle * axis).z)){
                input[index] = (int)Mathf.Round((angle * axis).z);
                index++;
            }
            else if( Mathf.Round((angle * axis).z) > code[index] + 2 && index != 0)
            {
                init();
            }
        }
        else{
            index = 0;
        }
        amount.text = index.ToString();
    }
     void disablePartnerPuzzle()
    {
        partnerPuzzel.SetActive(false);
    }

    public void handleDisplay(int digit){
        input[index] = digit;
        display[index].text = input[index].ToString();   
        // A digit entered at index 3 that leaves input unequal to code resets progress; this
        // method writes input[index] and display[index], so both arrays need room at the current
        // index.
        if(index == 3 && !conditionsMet())
        {
            init();
        }
        else{
            index++;
        }
    }

    void init(){
        for(int i = 0;i<code.Length;i++){
            input[i] = 0;
        }
        index = 0;
        amount.text = index.ToString();
        // An angle of 0 gives the identity rotation whatever the axis, so the dial returns to
        // zero.
        t.rotation = Quaternion.AngleAxis(0,Vector3.zero);
    }
    bool conditionsMet()
    {
        for(int i = 0;i<code.Length;i++){
            if (input[i] != code[i])
            {
                return false;
            }
        }
        return true;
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
}

/*
 * Runs a four-digit keypad puzzle. Buttons send digits through buttonPressed to handleDisplay,
 * which fills input one slot at a time. Update watches for input matching code and then grants the
 * reward once: it reports to Puzzle, opens the linked Mechanics and asks Player for the next
 * message.
 */
using UnityEngine;
using UnityEngine.UI;
public class Puzzle1 : MonoBehaviour
{
    // Start is called before the first frame update
    public bool solved;
    public GameObject ui,partnerPuzzel,playerUI,indicator;
    public Text[] display;
    public Player player;
    public Puzzle puzzle;
    public int[] code, input;
    public int index;
    public Mechanics mechanics;
    void Start()
    {
        index = 0;
        solved = false;
    }

    void Update()
    {
        // solvedReward sets solved and disables this component, so the reward runs only once.
        if(!solved && conditionsMet()){
            solvedReward();
        }
    }

    //Called by button -> Input[index] -> button reciver 
    public void handleDisplay(int digit){
        input[index] = digit;
        display[index].text = input[index].ToString();
       
        // After the fourth digit a wrong entry clears everything. With code 1234, entering 1235
        // resets the display to asterisks and the index to 0.
        if(index == 3 && !conditionsMet()){
            init();
        }else{
            index++;
        }
    }

    private void init(){
        // The loop assumes input and display each have at least four entries.
        for(int i = 0; i<4;++i){
            input[i] = 0;
            display[i].text = "*";
        }
        index = 0;
    }

    private bool conditionsMet()
    {
        if(input[0] == code[0] && input[1] == code[1] && input[2] == code[2] && input[3] == code[3])
            return true;
            
        return false;
    }

    private void solvedReward()
    {
        solved = true;
        
        puzzle.puzzleSolved();
     
        mechanics.open();
        ui.SetActive(false);
        enabled = false; 
        // Clearing the tag stops tag checks, such as Player's "puzzle" trigger, from matching this
        // object again.
        gameObject.tag = "Untagged";
        // Lets Player show its next story message.
        player.nextMessageTrue();
        indicator.gameObject.SetActive(false);
    }

    public void onExitPuzzle(){
        playerUI.SetActive(true);
        ui.SetActive(false);
    }

    public void buttonPressed(string num)
    {
        // Only "1" to "9" are handled, so this method can't enter a 0 and ignores any other
        // string.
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

/*
 * Runs a memory pairs game. The first pick turns white and is held. The second pick also turns
 * white, then either forms a pair or both picks turn black again. Two different buttons whose
 * GameObjects share a name form a pair and become non-interactable. The fourth pair runs the
 * reward, which opens the mechanics, hides the UI, reports the solve and disables this component.
 */
using UnityEngine;
using UnityEngine.UI;

public class Puzzle7 : MonoBehaviour
{
    public Player player;
    public bool solved,solvedDebug;
    public GameObject puzzleUI;
    public string input;
    public string code;
    public int index;

    public int solvedMemos;
    public GameObject ui;
    public GameObject indicator;
    public GameObject playerUI;
    public Puzzle puzzle;
    public Animator animator;
    public Mechanics mechanics;

    public Button selection1,selection2;
    public Color black;
    public Color white;
    void Start()
    {
        solvedMemos = 0;
        solved = false;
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
        this.enabled = false;
        this.tag = "Untagged";
        player.nextMessageTrue();
        indicator.gameObject.SetActive(false);
    }
    public void onSelect(Button button){
        Debug.Log(button.name);
        // A null selection1 means no card is waiting, so this press starts a new pair.
        if(selection1 == null)
        {
            selection1 = button;
            selection1.GetComponent<Image>().color = white;
        }
        else{
            selection2 = button;
            selection2.GetComponent<Image>().color = white;
            // Names decide the pair, while the reference check stops one card clicked twice from
            // matching itself; that case turns the card black again.
            if(selection1.name == selection2.name && selection1 != selection2 )
            {
                match();
            }
            else{
                initSelection();
            }
        }
            
    }
    private void match(){
        selection1.interactable = selection2.interactable = false;
        selection1 = selection2 = null;
        solvedMemos++;
        // The reward fires exactly at the fourth pair, since each match adds one.
        if(solvedMemos == 4){
            solvedReward();
        } 
    } 
    private void initSelection(){
        selection2.GetComponent<Image>().color = black;
        selection1.GetComponent<Image>().color = black;
        selection1 = selection2 = null;
    }
}

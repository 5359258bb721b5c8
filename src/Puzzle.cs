/*
 * Keeps the count of solved puzzles and shows the document earned for each solve. puzzleSolved
 * raises the count, plays the reward, hides the player UI and opens the document UI with the next
 * text; onExit restores the player UI.
 */
using UnityEngine;
using UnityEngine.UI;
public class Puzzle : MonoBehaviour
{
    // Start is called before the first frame update
    public GameObject ui,uiPlayer;
    public Player player;
    public AudioClip reward;
    public AudioSource source;
    public CanvasGroup cg;
    public Animator animator;
    public int solved;
    public int documentIndex;
    public Text solvedDisplay,documentText;
    public Text[] documents;
    public Image[] documentImages;
    public Image documentImage;
    public bool gunAvailable;

    void Start()
    {
        gunAvailable = false;
        // Both counters start at zero, so the first solve shows documents[0].
        solved  = documentIndex = 0;
        ui.SetActive(false);
    }
    
    public void showUI(){

    }

    public void hideUI(){

    }

    public void puzzleSolved(){
        increaseSolvedPuzzles();
        animator.SetTrigger("solved");
        source.PlayOneShot(reward);
        uiPlayer.SetActive(false);
        ui.SetActive(true);
        cg.alpha = 1;
        // documentIndex moves up once per solve, so documents are revealed in array order.
        documentText.text = documents[documentIndex].text;
        documentIndex++;
    }

    public void gunAvailability(){
        // gunAvailable becomes true from the second solve on, but only when this method is called.
        if(solved >= 2){
            gunAvailable = true;
        }
    }

    public void playReward(){
    }

    //  -> schließt ui
    // Called by on exit button
    public void onExit(){
        ui.SetActive(false);
        Debug.Log("exit");
        uiPlayer.SetActive(true);
    }

    public void increaseSolvedPuzzles(){
        solved++;
        // For example, the second solve shows "2 Documents collected".
        solvedDisplay.text = solved+" Documents collected";
    }

    public void showPlayerUI(){
        uiPlayer.SetActive(true);
    }
}

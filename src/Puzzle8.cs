/*
 * Runs a five-note sequence lock. Each valid key is stored at input[index]. Unless that key
 * completes the correct sequence, its clip plays and the images up to index turn black. At the
 * fifth key (index 4), a match with code runs the reward; otherwise index wraps to 0 for a new
 * try. The reward opens the mechanics, hides the UI, reports the solve and disables this
 * component.
 */
using UnityEngine;
using UnityEngine.UI;

public class Puzzle8 : MonoBehaviour
{
    public bool solved,solvedDebug;
    public GameObject ui;
    public GameObject indicator;
    public GameObject playerUI;
    public Image[] images;
    public Player player;
    public Puzzle puzzle;
    public AudioClip[] keys;
    public AudioSource source;
    public int index;
    public int[] input;
    public int[] code;
    public Animator animator;
    public Mechanics mechanics;
    public Color white,black;

    void Start()
    {
        index = 0;
        solved = false;
        ui.SetActive(false);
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
    public void onKey(int key){
        // Keys outside 0 to 6 are ignored; valid keys also index the keys clips, so seven clips
        // are needed.
        if(key >= 0 && key <=6){
            input[index] = key;
            // A correct fifth key goes straight to the reward without playing its clip; for
            // example, with code {2,4,1,0,6}, pressing those five keys in order solves the lock.
            if(index == 4 && conditionsMet()){
                solvedReward();
            }
            else{
                source.PlayOneShot(keys[key]);
                for(int i = 0; i<images.Length;i++){
                    if(i <= index){
                        images[i].color = black;
                    }
                    else{
                        images[i].color = white;
                    }
                }
                
                // After a wrong fifth key, index returns to 0 while input keeps the old entries
                // until new keys overwrite them.
                if(index >= 4) {
                    index = 0;
                }
                else{
                    index++;
                }
                
            }   
        }   
    }
    private bool conditionsMet(){
        for(int i = 0;i<code.Length;i++){
            if (input[i] != code[i])
            {
                return false;
            }
        }
        return true;
    }
}

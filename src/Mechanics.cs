/*
 * Opens something through the Animator's "open" trigger and turns on the attached AudioSource,
 * taking both components from its own GameObject in Start.
 */
using UnityEngine;
public class Mechanics : MonoBehaviour
{
    private bool audioPlayed;   
    public Animator animator;
    public AudioSource source;
    // Start is called before the first frame update
    void Start()
    {
        audioPlayed = false;
        source = GetComponent<AudioSource>();
        animator = GetComponent<Animator>();        
    }

    // Update is called once per frame
    void Update()
    {
        if(audioPlayed && !source.isPlaying){
            this.enabled = false;   
            open();
        }
        
    }

    public void open(){
        animator.SetTrigger("open");
        onAudio();
    }
    public void close(){
        animator.SetTrigger("close");
    }

    /// <summary>
    /// Enables the source only when it exists and isn't already playing.
    /// </summary>
    public void onAudio(){
        if(source && !source.isPlaying){
                source.enabled = true;
        }
    }
}

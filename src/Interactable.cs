using UnityEngine;
public class Interactable : MonoBehaviour
{
    public Animator animator;
    // Start is called before the first frame update
    void Start()
    {
    }
    void Update()
    {
    }

    /// <summary>
    /// Any collider entering opens the animator, whatever its tag. The flag is not reset here.
    /// </summary>
    public void OnTriggerEnter(Collider col){
        Debug.Log("test : "+col.gameObject.name);
        animator.SetBool("open",true);
    }
}

/*
 * Keeps a monster turned toward the player at a fixed height. It hides itself and the scare screen
 * either when the player comes close or when it is shot.
 */
using UnityEngine;

public class Monster : MonoBehaviour
{
    // Start is called before the first frame update
    public GameObject player;
    public GameObject scareScreen;
    public Vector3[] path;
    public float monsterHeight;
    public float distanceToPlayer;
    public float rotY;
    public Vector3 tmp;
    public Quaternion rotTmp;
    public Animator animator;
    void Start()
    {
        // The height at start is reapplied every frame, so LookAt can't tilt or lift the monster
        // off its level.
        monsterHeight = transform.position.y;
        rotTmp = transform.rotation;
        
    }

    // Update is called once per frame
    void Update()
    {
        transform.LookAt(player.transform);
        rotY = transform.rotation.y;
        rotTmp = transform.rotation;
        rotTmp.y = rotY;
        transform.rotation = rotTmp;
        tmp = transform.position;
        tmp.y = monsterHeight;
        transform.position = tmp;
        // Example: with distanceToPlayer 2 and the player 1.5 units away, the attack trigger fires
        // and the monster and scare screen are deactivated in the same frame.
        if(distanceToPlayer >= Vector3.Distance(this.transform.position,player.transform.position))
        {
            animator.SetTrigger("attack");
            scareScreen.SetActive(false);
            this.gameObject.SetActive(false);
        }
    }
    public void gunShot()
    {
        scareScreen.SetActive(false);
        this.gameObject.SetActive(false);
    }
}

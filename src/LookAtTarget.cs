using UnityEngine;

public class LookAtTarget : MonoBehaviour
{
    public Transform target;
    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        // Re-aimed every frame so the object keeps facing the target as either one moves.
        transform.LookAt(target);
    }
}

using UnityEngine;

public class UIWorld : MonoBehaviour
{
    public Camera cam;
    public GameObject uiWorld;
    

    void Start()
    {
        
    }

    void Update()
    {
        if(cam)
        {
            // Aims at a point one unit ahead of the panel along the camera's forward, with the
            // camera's up, so the panel faces the same way as the camera.
            uiWorld.transform.LookAt(uiWorld.transform.position + cam.transform.rotation * Vector3.forward, cam.transform.rotation * Vector3.up);
        }
        
    }
}

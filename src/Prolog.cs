using UnityEngine;
using UnityEngine.SceneManagement;
public class Prolog : MonoBehaviour
{
    public Material road;
    public float offset;
    public float scrollSpeed;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // The offset grows with time since startup. With scrollSpeed 0.5, the road has scrolled 5
        // units after 10 seconds.
        offset = Time.time * scrollSpeed;
        road.mainTextureOffset = new Vector2(0,offset);
    }

    public void loadAct(){
        SceneManager.LoadScene("scene/act_1");
    }
}

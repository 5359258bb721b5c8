/*
 * Runs a hand-held gun that fires a ray from the screen centre, spends ammunition, shows a muzzle
 * flash and leaves bullet holes. shoot starts the flash by setting the light's intensity to 1.7,
 * and FixedUpdate then uses that intensity as a step counter for the flash. Monster is told of
 * hits on objects tagged "enemy".
 */
using UnityEngine;
using UnityEngine.UI;
public class Gun : MonoBehaviour
{
    public Animator gunAnimator;
    public Light gunExplosion;
    public AudioSource audioSource;
    public AudioClip audioClip;
    public Texture[] textures;
    public Renderer gunExplosionRenderer;
    public Text bulletCounter;
    public GameObject gunHit,bulletHole,tmp;
    private Vector2 screenCenter;
    public int bullets;

    // Start is called before the first frame update
    void Start()
    {
        bullets = 5;
        screenCenter = new Vector2(Screen.width/2,Screen.height/2);
        gunExplosion.intensity = 0;
        bulletCounter.text = bullets.ToString();
    }

    void FixedUpdate(){
        // Each physics step moves the flash one stage: 1.7 to 1.9 to 2 to 2.4 to 0. On the way it
        // shows textures 0, 1 and 2 in the material property "1" and then hides the renderer. At
        // intensity 0 nothing changes.
        if(gunExplosion.intensity == 1.7f){
            gunExplosionRenderer.enabled = true;
            gunExplosionRenderer.material.SetTexture("1", textures[0]);
            gunExplosion.intensity = 1.9f;
        }
        else if(gunExplosion.intensity == 1.9f){
            gunExplosion.intensity = 2f;
            gunExplosionRenderer.material.SetTexture("1", textures[1]);
        }
        else if(gunExplosion.intensity == 2){
            gunExplosion.intensity = 2.4f;
            gunExplosionRenderer.material.SetTexture("1", textures[2]);
        }
        else if(gunExplosion.intensity == 2.4f){
            gunExplosionRenderer.enabled = false;
            gunExplosion.intensity = 0;
        }
    }

    public void shoot(){
        // With no bullets left, or when the ray hits nothing within 100 units, nothing happens and
        // no bullet is spent.
        if(bullets > 0){Ray ray = Camera.main.ScreenPointToRay(screenCenter);RaycastHit hit;
            if(Physics.Raycast(ray,out hit, 100)){audioSource.PlayOneShot(audioClip);gunAnimator.SetTrigger("shot");gunExplosion.intensity = 1.7f;
                // The bullet is taken off before the display is updated, so 5 bullets show "4".
                bulletCounter.text = (--bullets).ToString();
                if (hit.collider.gameObject.tag == "enemy"){
                    var monster = hit.collider.gameObject.GetComponent<Monster>();if(monster != null){ monster.gunShot(); }
                }
                if(!hit.collider.isTrigger){
                    // Bullet holes face along the surface normal and are made children of the hit
                    // object so they move with it. Trigger colliders get no hole.
                    tmp = Instantiate(bulletHole, hit.point, Quaternion.FromToRotation(Vector3.up, hit.normal));
                    tmp.gameObject.transform.parent = hit.collider.gameObject.transform;
                }
            }
        }
    }
}

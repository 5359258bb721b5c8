/*
 * Drives the first-person player. Keyboard axes or a mobile joystick move it, and touch drags turn
 * it. Each frame, Update lets it move only while the player UI is shown and the puzzle UI is
 * hidden. Story text messages appear one at a time whenever a solved puzzle sets the nextMessage
 * flag. Trigger colliders, chosen by tag, open puzzles, save progress, load later acts or show the
 * end screen.
 */
using UnityEngine;
using DitzeGames.MobileJoystick;
using System.IO;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Ensures a CharacterController is always present, so the GetComponent call in Start finds one.
/// </summary>
[RequireComponent(typeof(CharacterController))]

public class Player : MonoBehaviour
{
    // Start is called before the first frame update
    public Text[] sms;
    public Text display;
    public int smsIndex;
    public Joystick Joystick;
    public TouchField TouchField;
    private Vector3 tmpRotation, forward, left;
    private CharacterController controller;
    public Transform cam, tmp;
    public GameObject puzzleUI,playerUI,endGameUI,joystick1,joystick2;
    public Gun gun;
    public bool puzzleMode,canMove,nextMessage;
    public AudioClip clip;
    public AudioSource source,stepSource;
    public float speed,curSpeedY,curSpeedX,rotSpeed;
    public Animator messageAnimator;
    public Puzzle puzzle;
    public void Start()
    {
        // Touch drag distance is scaled by this factor, so a 50-unit horizontal drag turns the
        // player by 4 degrees.
        rotSpeed = 0.08f;
        stepSource.gameObject.SetActive(false);
        smsIndex = 0;
        canMove = true;
        nextMessage = false;
        controller = GetComponent<CharacterController>();
        // Shows the first message, sms[0], at start and leaves smsIndex at 1.
        showNextMessage();
        if(File.Exists(Application.persistentDataPath + "/save.dat")){
            load();
        }
    }
    public void Update()
    {
        // Opening a puzzle hides playerUI (see puzzleEntered), which stops movement and turning
        // until the UI comes back.
        if(playerUI.active && !puzzle.ui.active){
            move();
            transform.Rotate(Vector3.up,TouchField.TouchDist.x * rotSpeed);
            transform.Rotate(Vector3.left,TouchField.TouchDist.y * rotSpeed);
            // Turning about two axes can build up roll, so the z angle is zeroed after every
            // rotation.
            tmpRotation = transform.rotation.eulerAngles;
            tmpRotation.z = 0;
            transform.rotation = Quaternion.Euler(tmpRotation);

            // A message is shown only after nextMessageTrue sets the flag, and only while no
            // puzzle UI is open. showNextMessage clears the flag, so each request gives exactly
            // one message.
            if(nextMessage && messageAnimator.isActiveAndEnabled && !puzzleUI.active){
                showNextMessage();
            }
        }else{
            stepSource.gameObject.SetActive(false);
            forward = transform.TransformDirection(Vector3.forward);
            curSpeedY = 0 * Joystick.AxisNormalized.y; 
            controller.SimpleMove(forward * 0);
            left = transform.TransformDirection(Vector3.left);
            controller.SimpleMove(-left * 0);
        }
    }

    public void showNextMessage(){
        messageAnimator.SetTrigger("nextMessage");
        // smsIndex moves one step per message, so the messages appear in array order.
        display.text = sms[smsIndex].text;
        Vibration.Vibrate(45);
        smsIndex++;
        nextMessage = false;
    }

    public void nextMessageTrue(){
        nextMessage = true;
    }
    

    private void move(){
        // The keyboard axis comes before the joystick. The step sound plays only during forward or
        // backward movement.
        if(Input.GetAxis("Vertical") != 0){
            forward = transform.TransformDirection(Vector3.forward);
            curSpeedY = speed * Input.GetAxis("Vertical"); 
            controller.SimpleMove(forward * curSpeedY);
            stepSource.gameObject.SetActive(true);
        }
        else if(Joystick.AxisNormalized.y != 0){
            forward = transform.TransformDirection(Vector3.forward);
            curSpeedY = speed * Joystick.AxisNormalized.y; 
            controller.SimpleMove(forward * curSpeedY);
            stepSource.gameObject.SetActive(true);
        }else{
            stepSource.gameObject.SetActive(false);
        }
        
        if(Input.GetAxis("Horizontal") != 0){
            left = transform.TransformDirection(Vector3.left);
            curSpeedX = speed * Input.GetAxis("Horizontal"); 
            // Negating left gives right, so positive input moves right. With speed 3 and input
            // 0.5, curSpeedX is 1.5.
            controller.SimpleMove(-left * curSpeedX);
        }else if(Joystick.AxisNormalized.x != 0){
            left = transform.TransformDirection(Vector3.left);
            curSpeedX = speed * Joystick.AxisNormalized.x; 
            controller.SimpleMove(-left * curSpeedX);
        }
    }

    /// <summary>
    /// Only the first matching tag acts. Exit_3 hides both joysticks and shows the end screen
    /// instead of loading a scene.
    /// </summary>
    public void OnTriggerEnter(Collider col){
        if(col.tag == "puzzle"){
            puzzleEntered(col);
        }else if(col.tag == "Checkpoint"){
            save();
        }else if(col.tag == "Exit_1"){
            Application.LoadLevel("scene/act_2");
        }else if(col.tag == "Exit_2"){
            Application.LoadLevel("scene/act_3");
        }else if(col.tag == "Exit_3"){
            joystick1.SetActive(false);
            joystick2.SetActive(false);
            endGameUI.SetActive(true);
        }  
    }

    public void quit(){
        Application.Quit();
    }

    public void puzzleEntered(Collider col){
        playerUI.SetActive(false);
        // The puzzle's interface is taken to be the trigger's first child, which is switched on.
        tmp = col.transform.GetChild(0);
        if(tmp != null){
            tmp.gameObject.SetActive(true);
        }
    }

    public void load(int n){
        // Only acts 1 to 6 are loaded. Any other number is ignored.
        if(n > 0 && n < 7){
            Application.LoadLevel("scene/act_"+n);
        }
    }

    /// <summary>
    /// Each checkpoint overwrites the single save file with the current act.
    /// </summary>
    public void save(){
        Debug.Log(Application.persistentDataPath + "/save.dat");
        SaveData data = new SaveData();
        // The act is chosen by the scene name's last character: "1" gives act_1, "2" gives act_2,
        // anything else gives act_3.
        data.scene = SceneManager.GetActiveScene().name.EndsWith("1") ? SaveData.Scene.act_1 : (SceneManager.GetActiveScene().name.EndsWith("2") ? SaveData.Scene.act_2 : SaveData.Scene.act_3);
        File.WriteAllText(Application.persistentDataPath+"/save.dat", JsonUtility.ToJson(data));

    }

    public void load(){
        if(File.Exists(Application.persistentDataPath+"/save.dat")){
            SaveData data = JsonUtility.FromJson<SaveData>(File.ReadAllText(Application.persistentDataPath+"/save.dat"));
        }
    }
}

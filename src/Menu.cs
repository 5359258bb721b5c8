/*
 * Handles the main menu: playing, quitting, and saving or loading progress kept as JSON in
 * save.dat under the persistent data path.
 */
using UnityEngine;
using System.IO;
public class Menu : MonoBehaviour
{
    public Animator animator;
    
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void onPlayClicked(){
        animator.SetTrigger("loading");
    }

    public void load(){
        Application.LoadLevel("scene/prolog");
    }
    public void loadLevel(){
        // Without a save file, a new game begins at the prolog scene.
        if(File.Exists(Application.persistentDataPath + "/save.dat")){
            loadSave();
        }
        else
        {
            Application.LoadLevel("scene/prolog");
        }
        
    }

    public void removeSave(){
        // Deletes the save, so the next loadLevel starts from the prolog.
        File.Delete(Application.persistentDataPath + "/save.dat");
    }

    public void onExitGameClicked(){
        Application.Quit();
    }

    public void save(){
        // The data is written as a new SaveData with no fields set here, so it holds only
        // SaveData's defaults.
        SaveData data = new SaveData();
        File.WriteAllText(Application.persistentDataPath+"/save.dat", JsonUtility.ToJson(data));

    }

    public void loadSave(){
        if(File.Exists(Application.persistentDataPath+"/save.dat")){
            SaveData data = JsonUtility.FromJson<SaveData>(File.ReadAllText(Application.persistentDataPath+"/save.dat"));
            // An enum concatenates by member name, so SaveData.Scene.act_2 gives "scene/act_2".
            Application.LoadLevel("scene/"+data.scene);
        }
    }
}

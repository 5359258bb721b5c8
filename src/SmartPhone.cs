using UnityEngine;
using UnityEngine.UI;

public class SmartPhone : MonoBehaviour
{
    public Material display;
    public RenderTexture renderTexture;
    public Texture chat;
    public GameObject[] textSpace;
    public GameObject chatUI, displayMesh;
    int dialogIndex;
    public string[] dialog;

    void Update()
    {
       
    }
    /// <summary>
    /// Shows the mesh and feeds the render texture into the material's main texture.
    /// </summary>
    public void switchCamera()
    {
        displayMesh.active = true;
        chatUI.active = false;
        display.SetTexture("_MainTex", renderTexture);
    }
    public void switchChat()
    {
        displayMesh.active = false;
        chatUI.active = true;
    }
    /// <summary>
    /// Fills the first hidden text slot with the next dialog line, but only while some slot is
    /// still hidden.
    /// </summary>
    public void shiftDialog()
    {
        foreach(GameObject slot in textSpace)
        {
            if(!slot.active)
            {
                slot.active = true;
                slot.GetComponentInChildren<Text>().text = dialog[dialogIndex];
                // Stops at the last line, which then repeats.
                dialogIndex = dialog.Length-1>dialogIndex ? dialogIndex+1 : dialogIndex;
                return;
            }
            else if(textSpace[3] == slot)
            {
            }
        }
        // number of Dialogs cannot exceed dialog list size
    }
}

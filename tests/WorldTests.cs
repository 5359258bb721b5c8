using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class WorldTests : SceneTest
{
    [Fact]
    public void MechanicsOpensWithItsAudioAndCloses()
    {
        // Opening must set the Animator's "open" flag and enable the AudioSource together; closing
        // is checked only through the separate "close" flag.
        door.open();
        Assert.True(door.GetComponent<Animator>().GetBool("open"));
        Assert.True(door.GetComponent<AudioSource>().enabled);
        door.close();
        Assert.True(door.GetComponent<Animator>().GetBool("close"));
    }

    [Fact]
    public void AnyColliderOpensAnInteractable()
    {
        Interactable drawer = Make<Interactable>("drawer");
        drawer.animator = drawer.gameObject.AddComponent<Animator>();
        // The collider is a plain, untagged object, so the drawer must open for whatever enters
        // its trigger.
        drawer.gameObject.SendMessage("OnTriggerEnter", Make<Collider>("anything"));
        Assert.True(drawer.animator.GetBool("open"));
    }

    [Fact]
    public void LookAtTargetFacesItsTargetAndUIWorldFacesTheCamerasWay()
    {
        LookAtTarget looker = Make<LookAtTarget>("looker");
        looker.target = new GameObject("target").transform;
        looker.target.position = new Vector3(0, 10, 10);
        looker.gameObject.SendMessage("Update");
        // The target sits 10 up and 10 ahead of the looker, so its forward axis should be (0,
        // 0.7071, 0.7071), a 45° upward tilt.
        Vector3 facing = looker.transform.rotation * Vector3.forward;
        Assert.Equal(0.7071f, facing.y, 4);
        Assert.Equal(0.7071f, facing.z, 4);

        UIWorld world = Make<UIWorld>("world");
        world.cam = Make<Camera>("camera");
        world.cam.transform.position = new Vector3(5, 0, 0);
        // The camera is yawed 90° and placed off to the side, so turning the panel toward the
        // camera's position would give a different yaw than copying the camera's facing.
        world.cam.transform.rotation = Quaternion.Euler(new Vector3(0, 90, 0));
        world.uiWorld = new GameObject("panel");
        world.uiWorld.transform.position = new Vector3(0, 0, 10);
        world.gameObject.SendMessage("Update");
        Assert.Equal(90, world.uiWorld.transform.rotation.eulerAngles.y, 3);
    }

    [Fact]
    public void SmartPhoneSwitchesViewsAndShiftsDialogUpToTheLastLine()
    {
        SmartPhone phone = Make<SmartPhone>("phone");
        phone.display = new Material();
        phone.renderTexture = new RenderTexture();
        phone.chatUI = new GameObject("chat");
        phone.displayMesh = new GameObject("mesh");
        phone.dialog = new[] { "Where are you?", "Behind you" };
        // Five slots for two dialog lines, each slot starting inactive with one child Text.
        phone.textSpace = new GameObject[5];
        for(int i = 0; i < 5; i++)
        {
            phone.textSpace[i] = new GameObject("slot");
            new GameObject("line").AddComponent<Text>().transform.parent = phone.textSpace[i].transform;
            phone.textSpace[i].SetActive(false);
        }
        phone.switchCamera();
        Assert.True(phone.displayMesh.activeSelf);
        Assert.False(phone.chatUI.activeSelf);
        // The camera view must bind the render texture to the display material's main texture.
        Assert.Same(phone.renderTexture, phone.display.GetTexture("_MainTex"));
        phone.switchChat();
        Assert.False(phone.displayMesh.activeSelf);
        Assert.True(phone.chatUI.activeSelf);

        for(int i = 0; i < 3; i++)
            phone.shiftDialog();
        // A third shift past the two lines repeats the last line in slot 2, while slots 3 and 4
        // stay inactive and untouched.
        string[] shown = { "Where are you?", "Behind you", "Behind you", "", "" };
        for(int i = 0; i < 5; i++)
        {
            Assert.Equal(i < 3, phone.textSpace[i].activeSelf);
            Assert.Equal(shown[i], phone.textSpace[i].GetComponentInChildren<Text>().text);
        }
    }
}

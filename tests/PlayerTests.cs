/*
 * Tests the Player: movement and turning through keys, joystick and touch field, when it refuses
 * to move, the message queue, the trigger tags for puzzles, checkpoints and exits, and act loading
 * and quitting. The player is built and started in SceneTest with speed 5, three messages and a 45
 * ms vibration at Start.
 */
using System;
using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class PlayerTests : SceneTest
{
    [Fact]
    public void WalksByKeysElseJoystickAndTurnsByTouchWithoutRoll()
    {
        // Forward comes from the key axis, while sideways comes from the joystick's x, so one
        // update moves 0.1 along both z and x.
        Input.SetAxis("Vertical", 1);
        player.Joystick.AxisNormalized = new Vector2(1, 1);
        player.Update();
        Assert.Equal(0.1f, player.transform.position.z, 4);
        Assert.Equal(0.1f, player.transform.position.x, 4);
        Assert.True(player.stepSource.gameObject.activeSelf);

        // With the key axis at 0 the joystick drives the walk, adding 0.1 more in x. The test
        // expects the step sound off for this sideways-only step.
        Input.SetAxis("Vertical", 0);
        player.Joystick.AxisNormalized = new Vector2(1, 0);
        player.Update();
        Assert.Equal(0.2f, player.transform.position.x, 4);
        Assert.False(player.stepSource.gameObject.activeSelf);

        player.Joystick.AxisNormalized = new Vector2(0, 0);
        // A touch drag of (100, 50) gives a yaw of 8 degrees and a pitch of 356, that is -4. The
        // roll must stay at 0, checked from either side of 360.
        player.TouchField.TouchDist = new Vector2(100, 50);
        player.Update();
        Vector3 angles = player.transform.rotation.eulerAngles;
        Assert.Equal(8, angles.y, 3);
        Assert.Equal(356, angles.x, 3);
        Assert.True(Math.Min(angles.z, 360 - angles.z) < 1e-3);
    }

    [Fact]
    public void StandsStillWithStepsStoppedWhileThePlayerUIIsHiddenOrThePuzzleUIOpen()
    {
        Input.SetAxis("Vertical", 1);
        player.TouchField.TouchDist = new Vector2(100, 0);
        // The first update runs with the player UI hidden and the second with the shared document
        // UI open. Neither may move or turn the player, and the second also switches the step
        // sound off.
        player.playerUI.SetActive(false);
        player.Update();
        player.playerUI.SetActive(true);
        shared.ui.SetActive(true);
        player.stepSource.gameObject.SetActive(true);
        player.Update();
        Assert.Equal(Vector3.zero, player.transform.position);
        Assert.Equal(Quaternion.identity, player.transform.rotation);
        Assert.False(player.stepSource.gameObject.activeSelf);
    }

    [Fact]
    public void ShowsTheFirstMessageAtStartAndAQueuedOneOnTheNextUpdate()
    {
        Assert.Contains("vibrate 45 ms", Output(player.Start));
        Assert.Equal("Hello?", player.display.text);
        Assert.True(player.messageAnimator.GetBool("nextMessage"));

        // A queued message waits while the puzzle UI is open. The next update after it closes
        // shows the second message, and a further update does not advance again.
        player.nextMessageTrue();
        player.puzzleUI.SetActive(true);
        player.Update();
        Assert.Equal("Hello?", player.display.text);
        player.puzzleUI.SetActive(false);
        player.Update();
        Assert.Equal("Find the keys", player.display.text);
        player.Update();
        Assert.Equal("Find the keys", player.display.text);
    }

    [Fact]
    public void TriggersOpenThePuzzleSaveEndAndLoadTheNextAct()
    {
        GameObject trigger = new GameObject("trigger");
        trigger.tag = "puzzle";
        GameObject keypad = new GameObject("keypad");
        keypad.transform.parent = trigger.transform;
        keypad.SetActive(false);
        // A "puzzle" trigger hides the player UI and shows its first child.
        player.OnTriggerEnter(trigger.AddComponent<Collider>());
        Assert.False(player.playerUI.activeSelf);
        Assert.True(keypad.activeSelf);

        Collider checkpoint = Make<Collider>("checkpoint");
        checkpoint.tag = "Checkpoint";
        // A checkpoint reached in act_1 saves scene 1.
        player.OnTriggerEnter(checkpoint);
        Assert.Equal("{\"scene\":1}", File.ReadAllText(Application.persistentDataPath + "/save.dat"));

        Collider exit = Make<Collider>("exit");
        exit.tag = "Exit_3";
        // "Exit_3" ends the game: both joysticks hidden and the end screen shown. "Exit_1" and
        // "Exit_2" load the act after theirs.
        player.OnTriggerEnter(exit);
        Assert.False(player.joystick1.activeSelf);
        Assert.False(player.joystick2.activeSelf);
        Assert.True(player.endGameUI.activeSelf);
        exit.tag = "Exit_1";
        player.OnTriggerEnter(exit);
        Assert.Equal("act_2", SceneManager.GetActiveScene().name);
        exit.tag = "Exit_2";
        player.OnTriggerEnter(exit);
        Assert.Equal("act_3", SceneManager.GetActiveScene().name);
    }

    [Fact]
    public void SaveKeepsTheActForTheMenusContinue()
    {
        Menu menu = Make<Menu>("menu");
        // The scene is loaded by path, but its name is the act alone. That name must survive save
        // and then the Menu's loadLevel.
        foreach(string act in new[] { "act_2", "act_3" })
        {
            SceneManager.LoadScene("scene/" + act);
            player.save();
            SceneManager.LoadScene("scene/menu");
            menu.loadLevel();
            Assert.Equal(act, SceneManager.GetActiveScene().name);
        }
    }

    [Fact]
    public void LoadsActsOneToSixOnlyAndQuits()
    {
        // Act 6 loads, while 0 and 7 are ignored and leave act_6 in place.
        player.load(6);
        Assert.Equal("act_6", SceneManager.GetActiveScene().name);
        player.load(0);
        player.load(7);
        Assert.Equal("act_6", SceneManager.GetActiveScene().name);
        Assert.Equal(1, Quits(player.quit));
    }
}

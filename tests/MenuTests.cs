/*
 * Tests the Menu's scene loading and its save file, and the Prolog's road scrolling. Each test
 * gets a fresh temporary persistentDataPath from SceneTest, so save.dat starts out absent.
 */
using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class MenuTests : SceneTest
{
    readonly Menu menu;
    /// <summary>
    /// The save path used by both Menu and Player, as the tests read and write it.
    /// </summary>
    string saveFile { get { return Application.persistentDataPath + "/save.dat"; } }

    public MenuTests()
    {
        menu = Make<Menu>("menu");
        menu.animator = menu.gameObject.AddComponent<Animator>();
        menu.gameObject.SendMessage("Start");
    }

    [Fact]
    public void PlayTriggersLoadingAndLoadsThePrologue()
    {
        menu.onPlayClicked();
        Assert.True(menu.animator.GetBool("loading"));
        menu.load();
        Assert.Equal("prolog", SceneManager.GetActiveScene().name);
    }

    [Fact]
    public void ContinueLoadsTheSavedActOrElseThePrologue()
    {
        // With no save file, continuing loads the prologue; a save holding scene 2 loads "act_2".
        menu.loadLevel();
        Assert.Equal("prolog", SceneManager.GetActiveScene().name);
        File.WriteAllText(saveFile, "{\"scene\":2}");
        menu.loadLevel();
        Assert.Equal("act_2", SceneManager.GetActiveScene().name);
    }

    [Fact]
    public void SaveWritesDefaultProgressAndRemoveSaveDeletesItEvenTwice()
    {
        File.WriteAllText(saveFile, "{\"scene\":3}");
        // save replaces whatever was stored with progress 0.
        menu.save();
        Assert.Equal("{\"scene\":0}", File.ReadAllText(saveFile));
        menu.removeSave();
        Assert.False(File.Exists(saveFile));
        // Removing a save that no longer exists must not throw.
        menu.removeSave();
    }

    [Fact]
    public void ExitQuitsTheApplication()
    {
        Assert.Equal(1, Quits(menu.onExitGameClicked));
    }

    [Fact]
    public void PrologueScrollsTheRoadWithTimeAndLoadsActOne()
    {
        Prolog prolog = Make<Prolog>("road");
        prolog.road = new Material();
        prolog.scrollSpeed = 0.5f;
        prolog.gameObject.SendMessage("Start");
        // Reading Time.time before and after Update brackets the offset: with scrollSpeed 0.5 it
        // lies between before * 0.5 and after * 0.5.
        float before = Time.time;
        prolog.gameObject.SendMessage("Update");
        float after = Time.time;
        Assert.Equal(prolog.offset, prolog.road.mainTextureOffset.y);
        Assert.InRange(prolog.road.mainTextureOffset.y, before * 0.5f, after * 0.5f);
        Assert.True(before > 0);
        prolog.loadAct();
        Assert.Equal("act_1", SceneManager.GetActiveScene().name);
    }
}

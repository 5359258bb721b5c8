using System;
using System.IO;
using DitzeGames.MobileJoystick;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Does the engine's part for one test: a fresh scene and save folder, and the objects an act
/// holds (the player, the shared Puzzle, a door), wired as the Inspector wires them and started.
/// </summary>
public abstract class SceneTest : IDisposable
{
    protected readonly Player player;
    protected readonly Puzzle shared;
    protected readonly Mechanics door;
    protected GameObject ui, indicator;

    protected SceneTest()
    {
        SceneManager.LoadScene("scene/act_1");
        Application.persistentDataPath = Directory.CreateTempSubdirectory().FullName;
        Input.SetAxis("Vertical", 0);
        Input.SetAxis("Horizontal", 0);

        player = Make<Player>("PLAYER");
        player.Joystick = Make<Joystick>();
        player.TouchField = Make<TouchField>();
        player.display = Make<Text>();
        player.sms = new[] { MakeText("Hello?"), MakeText("Find the keys"), MakeText("Run") };
        player.messageAnimator = Make<Animator>();
        player.playerUI = new GameObject("playerUI");
        player.puzzleUI = new GameObject("puzzleUI");
        player.puzzleUI.SetActive(false);
        player.endGameUI = new GameObject("endGameUI");
        player.endGameUI.SetActive(false);
        player.joystick1 = new GameObject("joystick1");
        player.joystick2 = new GameObject("joystick2");
        player.stepSource = Make<AudioSource>();
        player.speed = 5;

        shared = Make<Puzzle>("puzzles");
        shared.ui = new GameObject("documentUI");
        shared.uiPlayer = player.playerUI;
        shared.player = player;
        shared.reward = new AudioClip { name = "reward" };
        shared.source = Make<AudioSource>();
        shared.cg = Make<CanvasGroup>();
        shared.cg.alpha = 0;
        shared.animator = Make<Animator>();
        shared.solvedDisplay = Make<Text>();
        shared.documentText = Make<Text>();
        shared.documents = new[] { MakeText("Letter"), MakeText("Diary") };
        player.puzzle = shared;

        door = Make<Mechanics>("door");
        door.gameObject.AddComponent<Animator>();
        door.gameObject.AddComponent<AudioSource>().enabled = false;

        player.gameObject.SendMessage("Start");
        shared.gameObject.SendMessage("Start");
        door.gameObject.SendMessage("Start");
    }

    public void Dispose()
    {
        Directory.Delete(Application.persistentDataPath, true);
    }

    protected static T Make<T>(string name = "object") where T : Component, new()
    {
        return new GameObject(name).AddComponent<T>();
    }

    protected static Text MakeText(string text)
    {
        Text made = Make<Text>();
        made.text = text;
        return made;
    }

    /// <summary>
    /// A trigger tagged "puzzle" under the shared Puzzle, whose first child is the puzzle's UI,
    /// carrying T with the fields all puzzles share set.
    /// </summary>
    protected T MakePuzzle<T>() where T : MonoBehaviour, new()
    {
        T puzzle = Make<T>("trigger");
        puzzle.tag = "puzzle";
        puzzle.gameObject.AddComponent<Collider>().isTrigger = true;
        puzzle.transform.parent = shared.transform;
        ui = new GameObject("puzzleUI");
        ui.transform.parent = puzzle.transform;
        ui.SetActive(false);
        indicator = new GameObject("indicator");
        Inspect(puzzle, "ui", ui, "indicator", indicator, "playerUI", player.playerUI, "player", player, "puzzle", shared, "mechanics", door);
        return puzzle;
    }

    /// <summary>
    /// Sets fields as the Inspector does, given as name and value pairs; names the target lacks are
    /// passed over.
    /// </summary>
    protected static void Inspect(object target, params object[] fields)
    {
        for(int i = 0; i < fields.Length; i += 2)
            target.GetType().GetField((string)fields[i])?.SetValue(target, fields[i + 1]);
    }

    /// <summary>
    /// One frame of the engine: Update, then FixedUpdate.
    /// </summary>
    protected static void Frame(Component component)
    {
        component.gameObject.SendMessage("Update");
        component.gameObject.SendMessage("FixedUpdate");
    }

    /// <summary>
    /// What solving gives: a counted document, the door's "open", the UI and indicator hidden, the
    /// trigger untagged and the next message queued; unsolved, none of it.
    /// </summary>
    protected void AssertSolved(Component puzzle, bool solved = true)
    {
        Assert.Equal(solved ? "1 Documents collected" : "", shared.solvedDisplay.text);
        Assert.Equal(solved ? "Letter" : "", shared.documentText.text);
        Assert.Equal(solved, door.GetComponent<Animator>().GetBool("open"));
        Assert.Equal(solved ? "Untagged" : "puzzle", puzzle.tag);
        Assert.Equal(solved, player.nextMessage);
        Assert.Equal(!solved, indicator.activeSelf);
        if(solved)
            Assert.False(ui.activeSelf);
    }

    /// <summary>
    /// How many times the action quits the application.
    /// </summary>
    protected static int Quits(Action action)
    {
        int quits = 0;
        Action quit = () => quits++;
        Application.quitting += quit;
        try
        {
            action();
        }
        finally
        {
            Application.quitting -= quit;
        }
        return quits;
    }

    protected static string Output(Action action)
    {
        TextWriter console = Console.Out;
        StringWriter written = new StringWriter();
        Console.SetOut(written);
        try
        {
            action();
        }
        finally
        {
            Console.SetOut(console);
        }
        return written.ToString();
    }
}

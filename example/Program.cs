// The start: does the engine's part for one act-1 scene. It builds the objects the scene holds,
// sets what the Inspector sets, and plays the keypad puzzle with the digits given on the command
// line, printing what a player would see after each step.
using System;
using System.IO;
using System.Linq;
using DitzeGames.MobileJoystick;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

static class Program
{
    /// <summary>
    /// Each object made here is added to the active scene's object list by the GameObject
    /// constructor, and GameObject.Find and Physics.Raycast search that list. Passing active false
    /// keeps an object out of both searches until SetActive(true) is called on it.
    /// </summary>
    static GameObject Make(string name, bool active = true)
    {
        GameObject made = new GameObject(name);
        made.SetActive(active);
        return made;
    }

    /// <summary>
    /// Each text gets its own object, and every one of them is named "text", so they can be told
    /// apart only by reference and not by GameObject.Find.
    /// </summary>
    static Text MakeText(string text)
    {
        Text made = Make("text").AddComponent<Text>();
        made.text = text;
        return made;
    }

    static void Main(string[] args)
    {
        // This must run before any object is made, because LoadScene replaces the scene's object
        // list and objects created earlier would no longer be found by Find or Raycast. It also
        // names the active scene after the part following the last slash, here "act_1", which Show
        // prints.
        SceneManager.LoadScene("scene/act_1");
        // Saves go to a fixed folder under the system temp directory. The old save.dat is deleted
        // so each run starts without one, and Show reports "(none)" until a script writes it;
        // File.Delete does not throw when the file is absent.
        Application.persistentDataPath = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "example-save")).FullName;
        File.Delete(Application.persistentDataPath + "/save.dat");

        // These assignments stand in for the Inspector. They all happen before the Start messages
        // below, as serialized fields are filled before Start in the engine.
        Player player = Make("PLAYER").AddComponent<Player>();
        player.Joystick = Make("joystick").AddComponent<Joystick>();
        player.TouchField = Make("touchField").AddComponent<TouchField>();
        player.display = MakeText("");
        player.sms = new[] { MakeText("Mom: Where are you? Call me."), MakeText("Unknown: The door is open now. Come down.") };
        player.messageAnimator = Make("messages").AddComponent<Animator>();
        player.playerUI = Make("playerUI");
        // puzzleUI and endGameUI start inactive, so GameObject.Find does not return them until
        // SetActive(true) is called on them.
        player.puzzleUI = Make("puzzleUI", false);
        player.joystick1 = Make("joystick1");
        player.joystick2 = Make("joystick2");
        player.endGameUI = Make("endGameUI", false);
        player.stepSource = Make("steps").AddComponent<AudioSource>();
        player.speed = 5;

        Puzzle puzzle = Make("puzzles").AddComponent<Puzzle>();
        puzzle.ui = Make("documentUI");
        // uiPlayer is the same object as player.playerUI, not a copy, so if either script switches
        // it on or off, the other sees the change.
        puzzle.uiPlayer = player.playerUI;
        puzzle.player = player;
        puzzle.documents = new[] { MakeText("Lab report 7: the subject no longer answers to its name.") };
        puzzle.solvedDisplay = MakeText("0 Documents collected");
        puzzle.documentText = MakeText("");
        // In this program's engine, playing a clip only prints "play " and its name, so this clip
        // appears as "play reward" in the output.
        puzzle.reward = new AudioClip { name = "reward" };
        puzzle.source = puzzle.gameObject.AddComponent<AudioSource>();
        puzzle.cg = puzzle.gameObject.AddComponent<CanvasGroup>();
        puzzle.animator = puzzle.gameObject.AddComponent<Animator>();
        player.puzzle = puzzle;

        Mechanics door = Make("cellarDoor").AddComponent<Mechanics>();
        // Show reports the door as open only once the "open" parameter of this Animator has been
        // set.
        Animator doorAnimator = door.gameObject.AddComponent<Animator>();
        door.gameObject.AddComponent<AudioSource>().enabled = false;

        GameObject trigger = Make("keypadTrigger");
        // The keypad trigger carries the tag "puzzle" and a trigger collider, and its Transform
        // sits under the puzzle object.
        trigger.tag = "puzzle";
        trigger.AddComponent<Collider>().isTrigger = true;
        trigger.transform.parent = puzzle.transform;
        // keypadUI starts inactive and is a child of the trigger, so its activeInHierarchy needs
        // both its own flag and the trigger's. Show reads only its own flag.
        GameObject keypadUI = Make("keypadUI", false);
        keypadUI.transform.parent = trigger.transform;
        Puzzle1 keypad = trigger.AddComponent<Puzzle1>();
        keypad.ui = keypadUI;
        keypad.playerUI = player.playerUI;
        keypad.indicator = Make("indicator");
        keypad.player = player;
        keypad.puzzle = puzzle;
        keypad.mechanics = door;
        // code, input and display each hold four entries, one per keypad slot. display starts as
        // four "*" texts, so Show prints "* * * *" before any press.
        keypad.code = new[] { 1, 2, 3, 4 };
        keypad.input = new int[4];
        keypad.display = Enumerable.Range(0, 4).Select(i => MakeText("*")).ToArray();

        GameObject checkpoint = Make("checkpoint");
        checkpoint.tag = "Checkpoint";
        GameObject exit = Make("exit");
        exit.tag = "Exit_1";

        // Each script sits on its own object, and SendMessage calls the method on every
        // MonoBehaviour of an object, so each Start runs exactly once here. If two scripts shared
        // an object, this loop would call each of them twice. Starts run in array order: player,
        // puzzle, door, keypad.
        MonoBehaviour[] scripts = { player, puzzle, door, keypad };
        foreach(MonoBehaviour script in scripts)
            script.gameObject.SendMessage("Start");
        Show("Start", player, puzzle, keypad, doorAnimator);

        // This calls the player's trigger callback directly, as the engine would on entering the
        // trigger; no movement or raycast takes place.
        player.OnTriggerEnter(trigger.GetComponent<Collider>());
        Show("Walked into the keypad", player, puzzle, keypad, doorAnimator);

        // Each command-line argument is one button press, passed in order as the string given.
        // With no arguments nothing is pressed, and the heading reads just "Pressed ".
        foreach(string digit in args)
            keypad.buttonPressed(digit);
        Show("Pressed " + string.Join(" ", args), player, puzzle, keypad, doorAnimator);

        // One Update per script stands for one frame, and for that frame the stub's Time.deltaTime
        // is a fixed 0.02 seconds.
        foreach(MonoBehaviour script in scripts)
            script.gameObject.SendMessage("Update");
        Show("One frame later", player, puzzle, keypad, doorAnimator);

        // onExit runs before the next frame's Updates, so the Show after them reflects both.
        puzzle.onExit();
        foreach(MonoBehaviour script in scripts)
            script.gameObject.SendMessage("Update");
        Show("Closed the document, one frame later", player, puzzle, keypad, doorAnimator);

        // The collider is added at the call and is not a trigger. Its tag "Checkpoint" reaches the
        // player through the collider, because Component.tag returns its GameObject's tag.
        player.OnTriggerEnter(checkpoint.AddComponent<Collider>());
        Show("Walked into the checkpoint", player, puzzle, keypad, doorAnimator);

        player.OnTriggerEnter(exit.AddComponent<Collider>());
        Show("Walked into the exit", player, puzzle, keypad, doorAnimator);
    }

    /// <summary>
    /// Apart from reading save.dat from disk, this only reads state. The keypad line shows "(open)"
    /// from keypadUI's own active flag, and the document line appears only while puzzle.ui is
    /// active.
    /// </summary>
    static void Show(string step, Player player, Puzzle puzzle, Puzzle1 keypad, Animator door)
    {
        string save = Application.persistentDataPath + "/save.dat";
        Console.WriteLine("== " + step);
        Console.WriteLine("   keypad:   " + string.Join(" ", keypad.display.Select(slot => slot.text)) + (keypad.ui.activeSelf ? " (open)" : " (closed)"));
        Console.WriteLine("   phone:    " + player.display.text);
        Console.WriteLine("   document: " + (puzzle.ui.activeSelf ? puzzle.solvedDisplay.text + ": " + puzzle.documentText.text : "(none shown)"));
        // In the stub, GetBool also reads true after SetTrigger("open"), so either call shows the
        // door as open.
        Console.WriteLine("   door:     " + (door.GetBool("open") ? "open" : "closed"));
        Console.WriteLine("   save.dat: " + (File.Exists(save) ? File.ReadAllText(save) : "(none)"));
        // This prints "act_1" after Main's LoadScene, and a different name once something loads
        // another scene.
        Console.WriteLine("   scene:    " + SceneManager.GetActiveScene().name);
    }
}

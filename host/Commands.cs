// The start: loads the game's menu on the engine stand-in and plays it from typed commands, one a line.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.InputSystem;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Reads commands until the input ends and does Unity's part for each: input, physics and UI
/// messages, frames. README.md lists the commands.
/// </summary>
public static class Commands
{
    /// <summary>
    /// Runs until Console.ReadLine gives null at the end of input. Each line is one command, and
    /// Run logs its errors, so one bad line does not end the run.
    /// </summary>
    public static void Main()
    {
        Start();
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            Run(line);
        }
    }

    /// <summary>
    /// A new process's start: the scenes registered and scene 0 loaded.
    /// </summary>
    public static void Start()
    {
        // Reset comes first so that a second Start in the same process begins with no objects,
        // pending coroutines, Invoke calls or held input.
        Engine.Reset();
        Scenes.Register();
        // LoadScene only asks for the load. The Frame below builds scene 0 at its end and calls
        // Awake, while Start of its behaviours waits for the next frame.
        SceneManager.LoadScene(0);
        Engine.Frame();
    }

    /// <summary>
    /// Most commands end with one frame at the bottom. Move, mouse, look, a blank line and unknown
    /// words return first, so move and mouse only change what the next frame reads.
    /// </summary>
    public static void Run(string line)
    {
        // RemoveEmptyEntries makes doubled spaces harmless and turns a blank line into an empty
        // array, whose FirstOrDefault is null.
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        try
        {
            switch (words.FirstOrDefault())
            {
                case null:
                    return;
                case "key":
                    // Key names are the enum's, such as Escape or E, and Input.Press holds the key
                    // down only for the frame run below.
                    Input.Press(Enum.Parse<KeyCode>(words[1]));
                    break;
                case "move":
                    // The value stays until another move replaces it, so "move 0 0" stops the
                    // player.
                    InputAction.Write("Move", new Vector2(Number(words[1]), Number(words[2])));
                    return;
                case "mouse":
                    Input.mousePosition = new Vector3(Number(words[1]), Number(words[2]), 0f);
                    return;
                case "fire":
                    Input.Click();
                    break;
                case "press":
                    Press(Find(words[1]));
                    break;
                case "enter":
                    Touch(Find("Player"), Find(words[1]), "OnTriggerEnter2D");
                    break;
                case "leave":
                    Touch(Find("Player"), Find(words[1]), "OnTriggerExit2D");
                    break;
                case "touch":
                    Touch(Find(words[1]), Find(words[2]), "OnTriggerEnter2D");
                    break;
                case "drag":
                    Drag(Find(words[1]), new Vector3(Number(words[2]), Number(words[3]), 0f));
                    break;
                case "wait":
                    // The seconds become frames of Time.fixedDeltaTime, 0.02. "wait 1" gives 50,
                    // so 49 frames run here and the 50th below; any wait under 0.02 still runs
                    // that one frame.
                    for (int i = (int)Math.Round(Number(words[1]) / Time.fixedDeltaTime); i > 1; i--)
                    {
                        Engine.Frame();
                    }
                    break;
                case "look":
                    Look();
                    return;
                default:
                    Engine.log($"unknown command: {words[0]} (key, move, mouse, fire, press, enter, leave, touch, drag, wait, look)");
                    return;
            }
            // Input.NextFrame at the start of this frame turns the press or click set above into
            // the down state that Update reads.
            Engine.Frame();
        }
        catch (Exception e)
        {
            // Engine.Call logs failures inside the game's own methods. This catches the host's,
            // such as a missing word, a number that won't parse or a name that isn't found.
            Engine.log($"can't do \"{line}\": {e.GetType().Name}: {e.Message}");
        }
    }

    private static float Number(string word)
    {
        // InvariantCulture reads "0.5" the same on every machine, whatever its decimal separator.
        return float.Parse(word, CultureInfo.InvariantCulture);
    }

    private static GameObject Find(string name)
    {
        // Only objects active in the hierarchy count, so a hidden note can't be found. Of several
        // objects with one name, such as the lamps, the first one built wins.
        GameObject found = Engine.Active().FirstOrDefault(o => o.name == name);
        if (found == null)
        {
            throw new KeyNotFoundException($"nothing named {name} is shown in scene {Engine.loaded}");
        }
        return found;
    }

    /// <summary>
    /// The canvas that a UI object stands on.
    /// </summary>
    private static Canvas CanvasOf(GameObject ui)
    {
        // The object or one of its parents must carry a Canvas; every image that Scenes builds
        // sits directly under one.
        Transform at = ui.transform;
        while (at.GetComponent<Canvas>() == null)
        {
            at = at.parent;
        }
        return at.GetComponent<Canvas>();
    }

    private static void Press(GameObject target)
    {
        Button button = target.GetComponent<Button>();
        // A hidden canvas still has active objects, so Find reaches its buttons, and this check
        // keeps them from being pressed.
        if (button == null || button.interactable == false || CanvasOf(target).enabled == false)
        {
            Engine.log($"{target.name} can't be pressed now");
            return;
        }
        // Stands for the button's click event: the action that Scenes registered for it when the
        // scene was built.
        Scenes.clicks[button]();
    }

    /// <summary>
    /// A's collider meets B's trigger: both sides are told, each of the other's collider.
    /// </summary>
    private static void Touch(GameObject a, GameObject b, string message)
    {
        // The trigger's side is told first. Send reaches every behaviour of the object, and it
        // passes over those without the method.
        Engine.Send(b, message, a.GetComponent<Collider2D>());
        Engine.Send(a, message, b.GetComponent<Collider2D>());
    }

    private static void Drag(GameObject target, Vector3 to)
    {
        // The pointer starts on the object so OnMouseDown sees it there, then moves to the goal
        // before OnMouseDrag. The whole drag happens before the one frame that follows.
        Input.mousePosition = target.transform.position;
        Engine.Send(target, "OnMouseDown");
        Input.mousePosition = to;
        Engine.Send(target, "OnMouseDrag");
        Engine.Send(target, "OnMouseUp");
    }

    private static void Look()
    {
        // Every scene builds a GameManager, and its scene index and restarts are static, so they
        // read the same from any of them.
        GameManager gm = UnityEngine.Object.FindObjectOfType<GameManager>();
        Engine.log($"scene {Engine.loaded}: scene index {gm.SceneIndex}, restarts {gm.Restarts}, black-and-white {(gm.IsBlack ? "on" : "off")}");
        foreach (GameObject shown in Engine.Active())
        {
            Canvas canvas = shown.GetComponent<Canvas>();
            Image image = shown.GetComponent<Image>();
            Button button = shown.GetComponent<Button>();
            Rigidbody2D body = shown.GetComponent<Rigidbody2D>();
            // Shown canvases are listed, images only while their canvas is shown, and other
            // objects with their place, sprite and any velocity. Hidden canvases print nothing.
            if (canvas != null && canvas.enabled)
            {
                Engine.log($"canvas {shown.name}");
            }
            else if (image != null && CanvasOf(shown).enabled)
            {
                // A button adds its state, for example "  Play: play, interactable".
                string state = button == null ? "" : button.interactable ? ", interactable" : ", not interactable";
                Engine.log($"  {shown.name}: {image.sprite.name}{state}");
            }
            else if (canvas == null && image == null)
            {
                string moving = body == null || body.velocity.x == 0f && body.velocity.y == 0f ? "" : $", moving {body.velocity}";
                Engine.log($"{shown.name} at {shown.transform.position}{(shown.GetComponent<SpriteRenderer>() is SpriteRenderer sr ? ", " + sr.sprite.name : "")}{moving}");
            }
        }
        // Only levels have a Player, so on the menu this part is skipped.
        Player player = UnityEngine.Object.FindObjectOfType<Player>();
        if (player != null)
        {
            Animator animator = player.GetComponent<Animator>();
            // GetBool gives false for a flag that was never set.
            Engine.log($"player speed {player.Speed}, running {animator.GetBool("isRunning")}, old {animator.GetBool("IsOld")}");
        }
    }
}

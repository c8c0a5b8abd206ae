// The game's five scenes, built from the project's classes as Unity's scene files would build them.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Builds the menu (scene 0) and levels 1 to 4, sets the scripts' serialized fields and keeps what
/// each UI button calls. Sprites are blank placeholders named after what they show.
/// </summary>
public static class Scenes
{
    /// <summary>
    /// Holds each scene's buttons and what they call. Commands.Press looks buttons up here, and
    /// every build starts by clearing it so buttons from an earlier scene are gone.
    /// </summary>
    public static readonly Dictionary<Button, Action> clicks = new Dictionary<Button, Action>();

    public static void Register()
    {
        // The position in this array is the build index: 0 is the menu, and 1 to 4 are the levels.
        Action[] builds = { Menu, Level1, Level2, Level3, Level4 };
        for (int i = 0; i < builds.Length; i++)
        {
            // The local is needed because a lambda capturing i would read its final value, 5,
            // whenever any builder ran.
            Action build = builds[i];
            Engine.builders[i] = () => { clicks.Clear(); build(); };
        }
    }

    private static void Menu()
    {
        GameManager gm = Make("GameManager").AddComponent<GameManager>();
        // Play calls NewScene, which loads the stored scene index (1 until it grows) and then adds
        // one.
        ButtonOn(Canvas("MainMenu", true), "Play", gm.NewScene);
    }

    private static void Level1()
    {
        Level();
        GameObject paper = Note("Paper", 3f, 2f);
        // Hidden from the start, so Find can't reach the paper and its behaviours stay unawakened
        // until something activates it.
        paper.SetActive(false);
        Note("Note", -3f, 2f);
        Add<LevelManager1>(Make("LevelManager1"), ("paper", paper));
        Door<Door2>("Door2", 10f, 12f, ("sound2", Sound("door")));
    }

    private static void Level2()
    {
        (GameObject player, Rigidbody2D firePoint) = Level();
        // The two projectiles are templates kept out of the scene list, so they take no frames
        // until Shoot clones one in.
        Add<Shooting>(player, ("firePoint", firePoint), ("bolt", Projectile("Bolt")), ("shot", Projectile("Shot")));
        GameObject target = Make("Target", 8f, 0f, "target");
        target.AddComponent<Rigidbody2D>();
        Add<Target>(target, ("top", Make("Top", 8f, 4f)), ("bottom", Make("Bottom", 8f, -4f)));
        // Field names are the scripts' own, spelling included, because Add finds them by this
        // exact text.
        Add<LevelManager2>(Make("LevelManager2"), ("fence", Make("Fence", 6f, 0f, "fence")), ("targer", target));
        Add<GetWeapon>(Make("CrossBow", -3f, -2f, "crossbow"), Lit("crossbow", ("isCrossBow", true)));
        Add<GetWeapon>(Make("Weapon", 3f, -2f, "weapon"), Lit("weapon"));
        Door<Door2>("Door2", 10f, 12f, ("sound2", Sound("door")));
    }

    private static void Level3()
    {
        Level();
        Canvas colours = Canvas("ColourCanvas", false);
        GameObject picture = Image("Picture", colours, "picture").gameObject;
        Image light = Image("Light", colours, "light");
        string[] names = { "purple", "green", "red", "yellow" };
        Image[][] lamps = new Image[4][];
        Button[] buttons = new Button[4];
        for (int i = 0; i < 4; i++)
        {
            lamps[i] = new[] { Image("Lamp", colours, "lamp"), Image("Lamp", colours, "lamp") };
            // For example, "purple" gives an image named "Purple" with the sprite "purple".
            Image image = Image(char.ToUpper(names[i][0]) + names[i].Substring(1), colours, names[i]);
            buttons[i] = image.gameObject.AddComponent<Button>();
            // buttonInd is a char, '1' for purple up to '4' for yellow. Each button's click is its
            // own ColorButtons.CheckButtonOrder.
            clicks[buttons[i]] = Add<ColorButtons>(image.gameObject, ("buttonInd", (char)('1' + i)), ("display", picture),
                ("bw", S(names[i] + "-bw")), ("button", image), ("sound", Sound("click"))).CheckButtonOrder;
        }
        // Five names: lamp-purple, lamp-green, lamp-red, lamp-yellow, then plain lamp. The
        // black-and-white array below adds -bw to each in the same order.
        string[] lit = names.Select(n => "lamp-" + n).Append("lamp").ToArray();
        Add<Display>(Make("Display", 0f, 4f, "display"), ("purpleButtons", lamps[0]), ("greenButtons", lamps[1]),
            ("redButtons", lamps[2]), ("yellowButtons", lamps[3]), ("sprites", lit.Select(S).ToArray()),
            ("spritesWB", lit.Select(n => S(n + "-bw")).ToArray()), ("buttons", buttons), ("canvas", colours));
        GameObject console = Make("ColorPuzzle", -4f, 0f, "console");
        Add<ColorPuzzle>(console, Lit("console", ("canvas", colours)));
        Add<LevelManager3>(Make("LevelManager3"), ("buttons", colours), ("cp", console), ("lights", light), ("sprite", S("light")),
            ("spritebw", S("light-bw")), ("yellows", S("light-yellow")), ("yellowbw", S("light-yellow-bw")));
        Door<Door3>("Door3", 17f, 9f, ("isOpened", false), ("sound1", Sound("locked")), ("sound2", Sound("door")));
    }

    private static void Level4()
    {
        Level();
        GameObject maze = Make("Maze", 0f, 0f, "maze");
        // Remote, Wall and Exit are children of the maze, so hiding the maze below hides them too,
        // because activeInHierarchy checks every parent.
        GameObject remote = Make("Remote", -3f, -3f, "remote", maze);
        Add<Remote>(remote, ("mazee", maze), ("sp", S("remote-bw")), ("remote", remote.GetComponent<SpriteRenderer>()));
        Make("Wall", 0f, 1f, "wall", maze).tag = "MazeWall";
        Make("Exit", 3f, 3f, "exit", maze);
        maze.SetActive(false);
        Add<Puzzle>(Make("Puzzle", 4f, 0f, "console"), ("sprite1", S("console")), ("sprite2", S("console-lit")), ("maze", maze));
        Door<Door4>("Door4", 20f, 0f, ("isOpened", false));
    }

    /// <summary>
    /// What every level has: its game manager, the player with its fire point, and the pause menu.
    /// </summary>
    private static (GameObject, Rigidbody2D) Level()
    {
        // GameManager.Awake reads the static restart count, so from three restarts on this level
        // starts in black and white.
        Make("GameManager").AddComponent<GameManager>();
        GameObject player = Make("Player", 0f, 0f, "player");
        player.AddComponent<Rigidbody2D>();
        Rigidbody2D firePoint = Make("FirePoint").AddComponent<Rigidbody2D>();
        // cam is set directly, while the other two fields go through reflection.
        Add<Player>(player, ("animator", player.AddComponent<Animator>()), ("firePoint", firePoint)).cam = player.AddComponent<Camera>();
        Canvas menu = Canvas("PauseMenu", false);
        OpenMenu open = Add<OpenMenu>(Make("OpenMenu"), ("canvasMenu", menu));
        // Both pause buttons sit on a canvas that starts hidden, so Press refuses them until it is
        // shown.
        ButtonOn(menu, "Resume", open.Resume);
        ButtonOn(menu, "Menu", open.BackToMenu);
        return (player, firePoint);
    }

    private static GameObject Note(string name, float x, float y)
    {
        Canvas canvas = Canvas(name + "Canvas", false);
        GameObject note = Make(name, x, y, "note");
        Add<Papers>(note, Lit("note", ("paper", Image(name + "Paper", canvas, "paper")), ("spwb", S("paper-bw")),
            ("canvas", canvas), ("sound", Sound("paper"))));
        return note;
    }

    private static void Door<T>(string name, float x, float y, params (string, object)[] more) where T : MonoBehaviour, new()
    {
        // For Door2 at (10, 12) the fields set are sound2, bwclosed, then sprite1 "door-open",
        // sprite2 "door-open-lit", bw1 "door-open-bw" and bw2 "door-open-lit-bw". The object
        // itself shows "door-closed".
        Add<T>(Make(name, x, y, "door-closed"), Lit("door-open", more.Append(("bwclosed", S("door-closed-bw"))).ToArray()));
    }

    /// <summary>
    /// The four sprites of an object that lights up while the player is near it, in colour and in
    /// black and white.
    /// </summary>
    private static (string, object)[] Lit(string what, params (string, object)[] more)
    {
        // The four sprite fields come last, so they win over a same-named pair in more, since Add
        // sets fields in order.
        return more.Concat(new (string, object)[] { ("sprite1", S(what)), ("sprite2", S(what + "-lit")),
            ("bw1", S(what + "-bw")), ("bw2", S(what + "-lit-bw")) }).ToArray();
    }

    private static T Add<T>(GameObject target, params (string field, object value)[] fields) where T : MonoBehaviour, new()
    {
        // Fields are set after AddComponent, and Engine holds back Awake during a scene build, so
        // every value is in place before Awake reads it. SetActive inside a builder wakes nothing
        // either.
        T behaviour = target.AddComponent<T>();
        foreach ((string field, object value) in fields)
        {
            // Finds instance fields of any access declared on T. A name that matches none makes
            // GetField return null, so SetValue throws.
            typeof(T).GetField(field, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).SetValue(behaviour, value);
        }
        return behaviour;
    }

    private static GameObject Make(string name, float x = 0f, float y = 0f, string sprite = null, GameObject parent = null)
    {
        GameObject made = new GameObject(name);
        made.transform.position = new Vector3(x, y, 0f);
        made.transform.parent = parent?.transform;
        // Each object gets a Collider2D so Touch always has one to pass along.
        made.AddComponent<Collider2D>();
        if (sprite != null)
        {
            made.AddComponent<SpriteRenderer>().sprite = S(sprite);
        }
        // Joining Engine.scene is what lets Find, Look and the frame loop see the object.
        Engine.scene.Add(made);
        return made;
    }

    private static Canvas Canvas(string name, bool shown)
    {
        Canvas canvas = Make(name).AddComponent<Canvas>();
        // Only the component is disabled and the object stays active, which is why Press and Look
        // check the canvas.
        canvas.enabled = shown;
        return canvas;
    }

    private static Image Image(string name, Canvas canvas, string sprite)
    {
        // Parented to the canvas so CanvasOf finds the canvas one step up.
        Image image = Make(name, parent: canvas.gameObject).AddComponent<Image>();
        image.sprite = S(sprite);
        return image;
    }

    private static void ButtonOn(Canvas canvas, string name, Action click)
    {
        // The sprite is the lowered name, so "Resume" shows "resume".
        clicks[Image(name, canvas, name.ToLower()).gameObject.AddComponent<Button>()] = click;
    }

    private static GameObject Projectile(string name)
    {
        // Not added to Engine.scene and given no Collider2D. Instantiate copies it into the scene
        // when a shot is fired.
        GameObject prefab = new GameObject(name);
        prefab.AddComponent<SpriteRenderer>().sprite = S(name.ToLower());
        prefab.AddComponent<Rigidbody2D>();
        return prefab;
    }

    private static AudioSource Sound(string name)
    {
        // Kept out of the scene. AudioSource.Play logs "sound" and this name, for example "sound
        // door".
        return new GameObject(name).AddComponent<AudioSource>();
    }

    private static Sprite S(string name)
    {
        return new Sprite { name = name };
    }
}

/*
 * Drives the game end to end by giving text commands such as "press", "enter", "key", "move",
 * "wait", "touch" and "drag" to Commands, then checks scene loads, positions, sprites, canvases
 * and animator flags. Each test starts from state the constructor seeds: a GameManager on scene
 * index 1 with no restarts, a player of speed 13, LevelManager1's static fields reset, and the
 * engine's log captured in a list. Helpers load or restart a level and then run one short wait so
 * the new scene gets its first frame. Lookups go through the engine's list of active objects.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// One test for each of the game's jobs, then the rules they rest on; each plays the host's
/// scenes through its commands, or calls what a scene's script would call.
/// </summary>
public class GameTests
{
    /// <summary>
    /// Every line the engine logs, such as "sound paper", lands here through the constructor's
    /// hook, so sound checks are plain Contains asserts.
    /// </summary>
    private readonly List<string> said = new List<string>();

    /// <summary>
    /// xUnit builds a new instance for each test, so this reset runs before every test; the objects
    /// made here are not kept and are reached later through Find.
    /// </summary>
    public GameTests()
    {
        new GameManager { SceneIndex = 1, Restarts = 0 };
        new Player { Speed = 13f };
        LevelManager1.IsTutor = true;
        LevelManager1.ButtonsOrder = "";
        LevelManager1.RightOrder = "";
        Engine.log = said.Add;
        Commands.Start();
    }

    [Fact]
    public void PlayAndEachDoorLoadTheNextLevel()
    {
        Run("press Play");
        Assert.Equal(1, Engine.loaded);
        Run("enter Door2", "key E");
        Assert.Equal(2, Engine.loaded);
        Run("enter Door2", "key E");
        Assert.Equal(3, Engine.loaded);
    }

    [Fact]
    public void PlayerMovesAtItsSpeedAndAimsAtTheMouse()
    {
        Level(1);
        Run("move 1 0", "wait 1");
        // One second of input along x at speed 13 gives x = 13.
        Assert.Equal(13f, X("Player"), 0.01f);
        Assert.True(Flag("isRunning"));
        // The mouse at (13, 10) is straight above the player, who now stands at x 13, so FirePoint
        // turns to 90 degrees.
        Run("move 0 0", "mouse 13 10", "wait 0.1");
        Assert.Equal(90f, Active("FirePoint").GetComponent<Rigidbody2D>().rotation, 0.01f);
        Assert.False(Flag("isRunning"));
    }

    [Theory]
    [InlineData(1, false, false)]
    [InlineData(2, true, false)]
    [InlineData(5, true, true)]
    public void RestartsSwapThePlayersAxesFromTwoAndMakeItOldFromFive(int restarts, bool swapped, bool old)
    {
        // Seeds the restart count before the level loads.
        new GameManager { Restarts = restarts };
        Level(1);
        Run("move 1 0", "wait 0.2");
        // With swapped axes, input along x moves the player up, so y > 0 holds only for the 2 and
        // 5 cases.
        Assert.Equal(swapped, Active("Player").transform.position.y > 0f);
        Assert.Equal(old, Flag("IsOld"));
    }

    [Fact]
    public void EscapeShowsThePauseMenuAndLocksMovementUntilResume()
    {
        Level(1);
        Run("key Escape", "move 1 0", "wait 0.2");
        Assert.True(Shown("PauseMenu"));
        Assert.Equal(0f, X("Player"));
        Run("press Resume", "wait 0.2");
        Assert.False(Shown("PauseMenu"));
        Assert.True(X("Player") > 0f);
        // Two Escapes toggle the menu on and then off again.
        Run("key Escape", "key Escape");
        Assert.False(Shown("PauseMenu"));
    }

    [Fact]
    public void MenuFromALevelWithoutLevelManager1ResetsTheRun()
    {
        new GameManager { Restarts = 3 };
        LevelManager1.IsTutor = false;
        LevelManager1.ButtonsOrder = "abc";
        LevelManager1.RightOrder = "cab";
        Level(3);
        Run("key Escape", "press Menu");
        GameManager gm = Find<GameManager>();
        Assert.Equal(0, Engine.loaded);
        // Menu loads scene 0 and sets the GameManager back to index 1, no restarts and colour.
        Assert.Equal((1, 0, false), (gm.SceneIndex, gm.Restarts, gm.IsBlack));
        Assert.Equal((true, "", ""), (LevelManager1.IsTutor, LevelManager1.ButtonsOrder, LevelManager1.RightOrder));
    }

    [Fact]
    public void NoteOpensWithASoundAndLocksMovementUntilClosed()
    {
        Level(1);
        Run("enter Note");
        Assert.Equal("note-lit", Sprite("Note"));
        Run("key E", "move 1 0", "wait 0.2");
        Assert.True(Shown("NoteCanvas"));
        Assert.Contains("sound paper", said);
        Assert.Equal(0f, X("Player"));
        Run("key E", "leave Note");
        Assert.False(Shown("NoteCanvas"));
        Assert.Equal("note", Sprite("Note"));
    }

    [Fact]
    public void AfterTheTutorialTheOrderIsSetOnceAndThePaperShows()
    {
        Level(1);
        Assert.Null(Active("Paper"));
        LevelManager1.IsTutor = false;
        LevelManager1.ButtonsOrder = "abc";
        // The first restart derives the order from "abc"; the second shows it stays "cab" and is
        // not set again.
        Restart();
        Restart();
        Assert.Equal("cab", LevelManager1.RightOrder);
        Assert.NotNull(Active("Paper"));
        // The level sets the speed to 6, replacing the seeded 13.
        Assert.Equal(6f, Find<Player>().Speed);
        // "cab"[0] is 'c', so index 0 accepts 'c'; "cab"[1] is 'a', so 'b' is rejected at index 1.
        Assert.True(Find<LevelManager1>().ReturnIsIndexCorrect(0, 'c'));
        Assert.False(Find<LevelManager1>().ReturnIsIndexCorrect(1, 'b'));
    }

    [Fact]
    public void CrossBowArmsShootingAndAClickFiresABoltAlongTheAim()
    {
        Level(2);
        Run("mouse 0 10", "wait 0.1", "fire", "wait 0.1");
        // Before the crossbow is armed, fire spawns nothing, so no object name ends in "(Clone)".
        Assert.DoesNotContain(Engine.Active(), o => o.name.EndsWith("(Clone)"));
        Run("enter CrossBow", "key E", "fire", "wait 0.2");
        Rigidbody2D bolt = Active("Bolt(Clone)").GetComponent<Rigidbody2D>();
        // The mouse at (0, 10) is straight above the player, so the bolt flies up with no x speed.
        Assert.True(bolt.position.y > 0f && bolt.velocity.y > 0f);
        Assert.Equal(0f, bolt.velocity.x, 0.01f);
    }

    [Fact]
    public void TheOtherWeaponFiresItsShotAndArmsOnlyOnce()
    {
        Level(2);
        Run("enter Weapon", "key E", "fire");
        Assert.NotNull(Active("Shot(Clone)"));
        Assert.False(Find<Shooting>().IsCrossBow);
        // After the flag is cleared, a second E must not arm the weapon again.
        Find<Shooting>().isWeaponActive = false;
        Run("key E");
        Assert.False(Find<Shooting>().isWeaponActive);
    }

    [Fact]
    public void TargetMovesWithTheRoundTurnsAtTopAndBottomAndHidesOnWin()
    {
        Level(2);
        Run("wait 0.5");
        // In round 0 the target stays still.
        Assert.Equal(0f, Active("Target").transform.position.y);
        Find<LevelManager2>().RoundInd = 1;
        Run("wait 1");
        // In round 1 it climbs 2.4 in one second.
        Assert.Equal(2.4f, Active("Target").transform.position.y, 0.05f);
        // Touching Top turns it down, so it is back at 0 a second later; Bottom turns it up again.
        Run("touch Target Top", "wait 1");
        Assert.Equal(0f, Active("Target").transform.position.y, 0.1f);
        Run("touch Target Bottom", "wait 1");
        Assert.Equal(2.4f, Active("Target").transform.position.y, 0.1f);
        Find<LevelManager2>().IsWin = true;
        Run("wait 0.1");
        Assert.Null(Active("Fence"));
        Assert.Null(Active("Target"));
    }

    [Fact]
    public void ColourConsoleOpensAgainOnlyAfterReEntering()
    {
        Level(3);
        Run("enter ColorPuzzle", "key E", "move 1 0", "wait 0.2");
        Assert.True(Shown("ColourCanvas"));
        Assert.Equal(0f, X("Player"));
        // A second E while still inside does not reopen the console; only leaving and re-entering
        // does.
        Run("key E", "key E");
        Assert.False(Shown("ColourCanvas"));
        Run("leave ColorPuzzle", "enter ColorPuzzle", "key E");
        Assert.True(Shown("ColourCanvas"));
    }

    [Fact]
    public void AnsweringTheFourRoundsOpensDoor3AndFreesMovement()
    {
        Level(3);
        Run("enter ColorPuzzle", "key E");
        // Presses Green, Red, Purple, Yellow, as Press maps the digits.
        Press("2314");
        Assert.Null(Active("Picture"));
        // Green stays unpressable right after a round, and the waits give each later round time
        // before its presses.
        Assert.False(Active("Green").GetComponent<Button>().interactable);
        Run("wait 5");
        Press("132");
        Run("wait 6");
        Press("13241");
        Run("wait 8");
        Press("1324123");
        Assert.True(Find<Door3>().IsOpened);
        Assert.False(Shown("ColourCanvas"));
        Run("move 1 0", "wait 0.2");
        Assert.True(X("Player") > 0f);
    }

    [Fact]
    public void AWrongPressLightsYellowReplaysAfterRoundZeroAndTheSecondRestarts()
    {
        Level(3);
        Run("enter ColorPuzzle", "key E");
        Press("2314");
        // A wrong press lights yellow and locks the buttons while the sequence replays.
        Run("wait 5", "press Red");
        Assert.Equal("light-yellow", Active("Light").GetComponent<Image>().sprite.name);
        Assert.False(Active("Green").GetComponent<Button>().interactable);
        // A second wrong press reloads level 3 and counts one restart.
        Run("wait 5", "press Red");
        Assert.Equal((3, 1), (Engine.loaded, Find<GameManager>().Restarts));
        // In round zero of the reloaded level, a wrong press still lights yellow but the buttons
        // stay pressable.
        Run("enter ColorPuzzle", "key E", "press Red");
        Assert.Equal("light-yellow", Active("Light").GetComponent<Image>().sprite.name);
        Assert.True(Active("Green").GetComponent<Button>().interactable);
    }

    [Fact]
    public void MazeStartsOnceAndItsExitOpensDoor4()
    {
        Level(4);
        Run("enter Puzzle", "key E", "move 1 0", "wait 0.2");
        Assert.NotNull(Active("Maze"));
        // The player is held at x 6.43 while the maze runs, even with input.
        Assert.Equal(6.43f, X("Player"), 0.01f);
        // Dragging sets the Remote's x to 2.
        Run("drag Remote 2 3");
        Assert.Equal(2f, X("Remote"), 0.01f);
        Run("touch Remote Exit", "wait 0.2");
        Assert.Null(Active("Maze"));
        Assert.True(Find<Door4>().IsOpened);
        // Movement is free again once the maze closes.
        Assert.True(X("Player") > 6.5f);
        // E again must not start the maze a second time.
        Run("key E");
        Assert.Null(Active("Maze"));
    }

    [Fact]
    public void TwoWallHitsInOneDragRestartOnce()
    {
        Level(4);
        Run("enter Puzzle", "key E");
        // Both hits are sent before any frame runs, as they would be in one drag.
        Engine.Send(Active("Remote"), "OnTriggerEnter2D", Active("Wall").GetComponent<Collider2D>());
        Engine.Send(Active("Remote"), "OnTriggerEnter2D", Active("Wall").GetComponent<Collider2D>());
        Engine.Frame();
        // Only one restart is counted.
        Assert.Equal((4, 1), (Engine.loaded, Find<GameManager>().Restarts));
    }

    [Fact]
    public void ShutDoorsLeadNowhereAndOpeningSetsSpriteSoundAndPlace()
    {
        Level(4);
        Run("enter Door4", "key E");
        // A shut door leaves the index one above the current level.
        Assert.Equal(5, Find<GameManager>().SceneIndex);
        Level(3);
        Run("enter Door3", "key E");
        Assert.Contains("sound locked", said);
        Assert.Equal(4, Find<GameManager>().SceneIndex);
        Find<Door3>().IsOpened = true;
        // Setting IsOpened alone swaps the sprite, moves the door to x 17.87 and plays the door
        // sound, with no key press.
        Assert.Equal(("door-open", 17.87f), (Sprite("Door3"), X("Door3")));
        Assert.Contains("sound door", said);
        Run("key E");
        Assert.Equal(4, Engine.loaded);
    }

    [Fact]
    public void RestartCountsAndReloadsTheLevelInBlackAndWhiteFromThree()
    {
        Level(2);
        for (int restarts = 1; restarts <= 3; restarts++)
        {
            Restart();
            Assert.Equal((2, restarts), (Engine.loaded, Find<GameManager>().Restarts));
            // Black and white, and the weapon's bw sprite, appear only at the third restart.
            Assert.Equal(restarts == 3, Find<GameManager>().IsBlack);
            Assert.Equal(restarts == 3, Sprite("Weapon") == "weapon-bw");
        }
    }

    private static void Run(params string[] commands)
    {
        // Commands run in the given order, so "enter" must come before the "key E" that uses it.
        foreach (string command in commands)
        {
            Commands.Run(command);
        }
    }

    /// <summary>
    /// Loads level n as the door before it would, and runs its first frame.
    /// </summary>
    private static void Level(int n)
    {
        Find<GameManager>().SceneIndex = n;
        Find<GameManager>().NewScene();
        Run("wait 0.04");
    }

    private static void Restart()
    {
        Find<GameManager>().Restart();
        // The same short wait as Level, so the reloaded scene runs its first frame before any
        // assert.
        Run("wait 0.04");
    }

    private static void Press(string colours)
    {
        foreach (char colour in colours)
        {
            // Digits '1' to '4' index 0 to 3, so '3' presses Red; any other character falls
            // outside the array.
            Run("press " + new[] { "Purple", "Green", "Red", "Yellow" }[colour - '1']);
        }
    }

    private static T Find<T>() where T : Object
    {
        return Object.FindObjectOfType<T>();
    }

    private static GameObject Active(string name)
    {
        // Returns null when no active object has the name, which the Assert.Null checks rely on.
        return Engine.Active().FirstOrDefault(o => o.name == name);
    }

    private static float X(string name)
    {
        // X, Sprite and Shown all expect the object to be active; a missing one gives a null
        // reference.
        return Active(name).transform.position.x;
    }

    private static string Sprite(string name)
    {
        return Active(name).GetComponent<SpriteRenderer>().sprite.name;
    }

    private static bool Shown(string canvas)
    {
        return Active(canvas).GetComponent<Canvas>().enabled;
    }

    private static bool Flag(string name)
    {
        // Flags are read from the Player's Animator, so they reflect the animation state the
        // scripts set.
        return Find<Player>().GetComponent<Animator>().GetBool(name);
    }
}

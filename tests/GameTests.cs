/*
 * Drives the game through Play's commands and checks Play.Screen's text for start, movement, NPC
 * dialogue, the cutscene ending, the end screen, the door, and inputs that should change nothing.
 * The constructor gives each test a fresh town, and the asserted strings fix the positions and
 * timings.
 */
using System.Linq;
using UnityEngine;
using Xunit;

// The engine's state is static: the tests are in one class, so run one at a time.
public class GameTests
{
    const string Town = "town | player (0, 0)";
    const string Talking = "town | player (2.5, 0) | Elder [Elder's portrait]: Welcome to town.";

    /// <summary>
    /// xUnit makes a new instance for each test, so this resets the quit flag and reloads town,
    /// destroying the previous test's objects.
    /// </summary>
    public GameTests()
    {
        Play.Register();
        Application.hasQuit = false;
        Engine.Load("town");
    }

    static string Run(params string[] commands)
    {
        foreach (var command in commands) Play.Command(command);
        return Play.Screen();
    }

    /// <summary>
    /// Each wait is one second, 16 frames of 1/16.
    /// </summary>
    static string Wait(int seconds) => Run(Enumerable.Repeat("wait", seconds).ToArray());

    [Fact]
    public void HomePageEnterStartsAndEscapeQuits()
    {
        Engine.Load("home page");
        Run("esc");
        Assert.True(Application.hasQuit);
        // The start key loads town at the end of its frame, so the screen already shows it.
        Assert.Equal(Town, Run("enter"));
    }

    [Fact]
    public void HeldAxisMovesThePlayerAtItsSpeed()
    {
        Assert.Equal("town | player (0, 2.5)", Run("w"));
    }

    [Fact]
    public void NearTheNpcTheDialogueOpensAndLeavingClosesIt()
    {
        Assert.Equal(Talking, Run("d"));
        Assert.Equal(Town, Run("a"));
    }

    [Fact]
    public void EnterShowsTheNextLineAndAnOrdinaryDialogueStops()
    {
        const string last = "town | player (2.5, 0) | Traveller [Traveller's portrait]: Thank you.";
        Assert.Equal(last, Run("d", "enter"));
        Assert.Equal(last, Run("enter"));
    }

    [Fact]
    public void PastTheCutsceneTheEndingRunsAndNothingRestartsIt()
    {
        Engine.Load("house");
        const string fade = "house | player (2.5, 0) | fade ";
        Assert.Equal(fade, Run("d", "enter", "enter"));
        // The a and d moves cancel out, so the position stays at 2.5 while the dots appear.
        Assert.Equal(fade + "...", Run("wait", "enter", "a", "d", "wait"));
        // The waiting text shows seven seconds later, is gone three seconds after that, and one
        // more second brings the end screen.
        Assert.Equal(fade + " | Some time later...", Wait(7));
        Assert.Equal(fade, Wait(3));
        Assert.Equal(fade + " | THE END: enter plays again, esc quits", Wait(1));
    }

    [Fact]
    public void EndScreenEnterPlaysAgainAndEscapeQuits()
    {
        // The end screen is forced on instead of being reached by play.
        DialogueManager.instance.endScreen.SetActive(true);
        Assert.Equal("home page", Run("enter"));
        Assert.Equal(Talking, Run("enter", "d"));
        DialogueManager.instance.endScreen.SetActive(true);
        Run("esc");
        Assert.True(Application.hasQuit);
    }

    [Fact]
    public void ThePlayerInTheDoorLoadsItsScene()
    {
        Assert.StartsWith("house", Run("s"));
    }

    [Fact]
    public void WhatTheScriptsCheckForChangesNothing()
    {
        Assert.Equal(Town, Run("enter", "esc"));
        Assert.False(Application.hasQuit);
        // A collider that is not the player touches the door's trigger, yet no scene loads.
        new GameObject().AddComponent<Collider2D>().transform.position = new Vector2(0, -3);
        Assert.Equal(Town, Run("wait"));
        var manager = DialogueManager.instance;
        var empty = ScriptableObject.CreateInstance<DialogueSO>();
        empty.lines = [];
        manager.StartDialogue(empty);
        manager.NextLine();
        Assert.Null(manager.dialogueText.text);
    }
}

// The start does the engine's part: it makes the scenes in code, turns typed commands into input,
// runs the frames and prints what the screen shows.
using System;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public static class Play
{
    /// <summary>
    /// Names the portrait sprite after the speaker, so Screen can print "Elder's portrait" in
    /// brackets without any image.
    /// </summary>
    static ActorSO Actor(string name)
    {
        var actor = ScriptableObject.CreateInstance<ActorSO>();
        actor.actorName = name;
        actor.portrait = new Sprite { name = name + "'s portrait" };
        return actor;
    }

    static readonly ActorSO elder = Actor("Elder"), traveller = Actor("Traveller");

    static DialogueSO Dialogue(string first, string second)
    {
        var dialogue = ScriptableObject.CreateInstance<DialogueSO>();
        dialogue.lines = [new() { speaker = elder, text = first }, new() { speaker = traveller, text = second }];
        return dialogue;
    }

    /// <summary>
    /// The house NPC gets the same asset that World puts in cutsceneDialogue; the tests show that
    /// finishing it in the house starts the fade, while chat in town just stops.
    /// </summary>
    static readonly DialogueSO chat = Dialogue("Welcome to town.", "Thank you."),
        cutscene = Dialogue("You found the house.", "At last.");

    /// <summary>
    /// Every GameObject joins Engine.objects in its constructor, so a Thing is in the current scene
    /// as soon as it is made; inactive ones are skipped by the frame loop and by the tag search.
    /// </summary>
    static GameObject Thing(float x = 0, float y = 0, bool active = true)
    {
        var thing = new GameObject();
        thing.transform.position = new Vector2(x, y);
        thing.SetActive(active);
        return thing;
    }

    /// <summary>
    /// Builds town and house alike; only the NPC's dialogue and the door's scene differ, so each
    /// door leads to the other scene.
    /// </summary>
    static void World(DialogueSO npcDialogue, string doorScene)
    {
        var player = Thing();
        player.tag = "Player";
        // The player's collider is not a trigger, so the engine checks it against every trigger
        // collider each frame.
        player.AddComponent<PlayerMovement>().rb = player.AddComponent<Rigidbody2D>();
        player.AddComponent<Collider2D>();
        var manager = Thing().AddComponent<DialogueManager>();
        var canvas = manager.dialogueCanvas = Thing();
        manager.portrait = canvas.AddComponent<Image>();
        manager.actorName = canvas.AddComponent<TMP_Text>();
        manager.dialogueText = canvas.AddComponent<TMP_Text>();
        // The fade, waiting text and end screen start inactive; Screen prints each one only once
        // it is switched on.
        manager.fadeCanvas = Thing(active: false);
        manager.dotsText = manager.fadeCanvas.AddComponent<TMP_Text>();
        manager.waitingText = Thing(active: false).AddComponent<TMP_Text>();
        manager.waitingText.text = "Some time later...";
        manager.endScreen = Thing(active: false);
        manager.cutsceneDialogue = cutscene;
        manager.gameObject.AddComponent<EndScreenController>().endScreen = manager.endScreen;
        // The NPC stands at x 4; one d command leaves the player at x 2.5, which the tests show is
        // near enough to open the dialogue.
        var npc = Thing(4).AddComponent<NPCTalk>();
        npc.dialogue = npcDialogue;
        npc.dialogueCanvas = canvas;
        // The door's trigger lies 3 below the start; an s command brings the player to y -2.5,
        // within the engine's touch distance of 1, so teleport is sent OnTriggerEnter2D.
        var door = Thing(0, -3);
        door.AddComponent<Collider2D>().isTrigger = true;
        door.AddComponent<teleport>().sceneToLoad = doorScene;
    }

    public static void Register()
    {
        // Each entry is a builder that Engine.Load calls after destroying the previous scene's
        // objects.
        Engine.scenes["home page"] = () => Thing().AddComponent<homepagecontroler>();
        Engine.scenes["town"] = () => World(chat, "house");
        Engine.scenes["house"] = () => World(cutscene, "town");
    }

    // At 16 frames a second: w, a, s, d walk for 8 frames, enter and esc press a key for 1, wait runs 16.
    public static void Command(string command)
    {
        if (command is "w" or "s") Input.axes["Vertical"] = command == "w" ? 1 : -1;
        if (command is "a" or "d") Input.axes["Horizontal"] = command == "d" ? 1 : -1;
        if (command is "enter" or "esc") Input.keys.Add(command == "enter" ? KeyCode.Return : KeyCode.Escape);
        // A move runs 8 frames, half a second, and wait runs 16, one second; anything else,
        // including enter, esc and an empty line, runs 1. Tick clears the keys after the first
        // frame, so a press is seen once.
        for (int frames = Input.axes.Count > 0 ? 8 : command == "wait" ? 16 : 1; frames > 0; frames--) Engine.Tick(1 / 16f);
        // Axes stay held only for the command's own frames.
        Input.axes.Clear();
    }

    public static string Screen()
    {
        var shown = Engine.scene;
        var player = GameObject.FindGameObjectWithTag("Player");
        if (player != null) shown += $" | player {player.transform.position}";
        // A manager destroyed with an earlier scene equals null here, so its parts are not
        // printed.
        var manager = DialogueManager.instance;
        if (manager != null)
        {
            if (manager.dialogueCanvas.activeSelf)
                shown += $" | {manager.actorName.text} [{manager.portrait.sprite?.name}]: {manager.dialogueText.text}";
            if (manager.fadeCanvas.activeSelf) shown += " | fade " + manager.dotsText.text;
            if (manager.waitingText.gameObject.activeSelf) shown += " | " + manager.waitingText.text;
            if (manager.endScreen.activeSelf) shown += " | THE END: enter plays again, esc quits";
        }
        return shown;
    }

    static void Main()
    {
        Register();
        Engine.Load("home page");
        // The loop starts with an empty line, which runs one frame and prints the home page's
        // first screen; it ends at end of input or once Application.Quit is called.
        for (var line = ""; line != null && !Application.hasQuit; line = Console.ReadLine())
        {
            Command(line.Trim());
            Console.WriteLine(Screen());
        }
    }
}

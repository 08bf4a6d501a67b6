// Does the engine's part: builds the kitchen, runs frames of 0.02 s from typed commands and prints
// what the screen shows after each. Ends at the end of its input or when the game quits.
using System;
using System.Globalization;
using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Build fills these when the scene loads at the start of a frame; before a Play call's first frame
/// they are null or hold an earlier scene's objects.
/// </summary>
public static class Kitchen {
    private const float FRAME = 0.02f;

    private static Player player;
    private static Stove[] stoves;
    private static Score score;
    private static bool quit;

    /// <summary>
    /// Runs once per process, so Play resets quit itself; the handler lets Application.Quit during
    /// a frame end the loop.
    /// </summary>
    static Kitchen() {
        SceneManager.scenes["Kitchen"] = Build;
        Application.quitting += () => quit = true;
    }

    public static void Main() {
        Play(Console.In, Console.Out);
    }

    public static void Play(TextReader input, TextWriter output) {
        // So float.Parse reads "2.9" and "0.00" prints a dot, whatever the machine's locale.
        CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
        quit = false;
        SceneManager.LoadScene("Kitchen");
        string line;
        // quit is checked before reading, so the command that quits still gets its line and later
        // input stays unread.
        while (!quit && (line = input.ReadLine()) != null) {
            string[] words = line.Split(' ');
            if (words[0] == "wait") {
                Run(float.Parse(words[1]), 0, 0);
            } else if (words[0] == "move") {
                // Words are vertical, horizontal, seconds; the axes hold for every frame of the
                // move.
                Run(float.Parse(words[3]), float.Parse(words[1]), float.Parse(words[2]));
            } else if (words[0] == "press") {
                // Engine.Frame clears keysDown after the frame, so the key is down for one frame;
                // a name that is not a KeyCode member throws.
                Input.keysDown.Add(Enum.Parse<KeyCode>(words[1]));
                Run(FRAME, 0, 0);
            }
            Vector3 at = player.gameObject.position;
            output.WriteLine($"{score.timeText.text} | score {score.scoreText.text} | player {at.x:0.00} {at.z:0.00} | stove1 {Show(stoves[0])} | stove2 {Show(stoves[1])}");
        }
    }

    private static void Run(float seconds, float vertical, float horizontal) {
        Input.axes["Vertical"] = vertical;
        Input.axes["Horizontal"] = horizontal;
        // Rounding absorbs float error: 2.9 s gives 145 frames, 0.02 s gives 1, and 0.01 s rounds
        // half to even, to 0.
        for (int frames = (int)Math.Round(seconds / FRAME); frames > 0; frames--) {
            Engine.Frame(FRAME);
        }
    }

    private static string Show(Stove stove) {
        if (!stove.gameObject.activeSelf) {
            return "off";
        }
        // Checked in the order raw, perfect, overcooked, so the first active part wins; none
        // active reads as empty.
        string food = stove.raw.activeSelf ? "raw" : stove.perfect.activeSelf ? "perfect" : stove.overcooked.activeSelf ? "overcooked" : "empty";
        return stove.hint.activeSelf ? food + " hint" : food;
    }

    private static void Build() {
        GameObject body = new GameObject();
        body.AddComponent<CharacterController>();
        player = body.AddComponent<Player>();
        stoves = new[] { Spot(-1, true), Spot(1, false) };
        score = new GameObject().AddComponent<Score>();
        score.timeText = new GameObject().AddComponent<Text>();
        score.scoreText = new GameObject().AddComponent<Text>();
    }

    private static Stove Spot(float x, bool startFilled) {
        KitchenSpot spot = new GameObject().AddComponent<KitchenSpot>();
        spot.startFilled = startFilled;
        // Its Collider keeps the default radius 0.5, so the player triggers it within 0.5 of (x,
        // 1).
        spot.stove = new GameObject { tag = "Stove", position = new Vector3(x, 0, 1) };
        spot.stove.AddComponent<Animator>();
        spot.stove.AddComponent<Collider>();
        Stove stove = spot.stove.AddComponent<Stove>();
        stove.raw = Hidden();
        stove.perfect = Hidden();
        stove.overcooked = Hidden();
        stove.hint = Hidden();
        return stove;
    }

    /// <summary>
    /// Parts start inactive, so Show reports empty until a script activates one.
    /// </summary>
    private static GameObject Hidden() {
        GameObject part = new GameObject();
        part.SetActive(false);
        return part;
    }
}

using System;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;

/// <summary>
/// The host's part that a Unity scene and the engine would play: builds one level from the game's
/// classes and runs typed moves through the stand-in's frame loop.
/// </summary>
public class Level
{
    public const float Frame = 1 / 60f;

    /// <summary>
    /// Play looks up bulbA, bulbB, bulbC, transistor and finish by these names.
    /// </summary>
    public readonly Dictionary<string, Tetra> tiles = new Dictionary<string, Tetra>();
    public readonly Denki denki;
    public readonly Audio audio;

    public Level()
    {
        // Engine state is static, so without this a second Level would keep running the first
        // one's behaviours.
        Engine.Clear();
        audio = new GameObject("audio").AddComponent<Audio>();
        audio.music = audio.gameObject.AddComponent<AudioSource>();
        audio.sound = audio.gameObject.AddComponent<AudioSource>();
        audio.start = new AudioClip { length = 2 };
        audio.loop = new AudioClip();

        Battery battery1 = Add<Battery>("battery1", 0, 0, 10);
        Add<Wood>("wood", -1, 0, 0);
        Add<Wire>("wire1", 1, 0, -1);
        Add<Wire>("wire2", 2, 0, -1);
        Node node = Add<Node>("node", 3, 0, 0);
        Toggle toggle = Add<Toggle>("toggle", 3, 1, 0);
        Toggle reverse = Add<Toggle>("reverse", 3, -1, 0);
        Bulb bulbB = Add<Bulb>("bulbB", 3, 3, 0);
        Bulb bulbC = Add<Bulb>("bulbC", 3, -3, 0);
        Add<Wire>("wire3", 4, 0, -1);
        Transistor transistor = Add<Transistor>("transistor", 5, 0, 0);
        Battery battery2 = Add<Battery>("battery2", 6, 0, 10);
        Station drain = Add<Station>("drain", 6, -1, -20);
        Add<Wire>("wire4", 7, 0, -1);
        Bulb bulbA = Add<Bulb>("bulbA", 8, 0, 0);
        Finish finish = Add<Finish>("finish", 9, 0, 0);

        battery1.audio = battery2.audio = audio;
        reverse.reverse = true;
        toggle.bulb = bulbB;
        reverse.bulb = bulbC;
        bulbB.toggleCount = 1;
        transistor.coil = new GameObject("coil");
        finish.bulbA = bulbA;
        finish.bulbB = bulbB;
        finish.bulbC = bulbC;
        finish.heart = finish.gameObject.AddComponent<Animator>();

        // Neighbours come only from these links, not from positions: i = 1 sets wood.right to
        // battery1 and battery1.left to wood, and bulbB and bulbC get no links at all.
        string[] row = { "wood", "battery1", "wire1", "wire2", "node", "wire3", "transistor", "battery2",
            "wire4", "bulbA", "finish" };
        for (int i = 1; i < row.Length; i++) {
            tiles[row[i - 1]].right = tiles[row[i]];
            tiles[row[i]].left = tiles[row[i - 1]];
        }
        node.top = toggle;
        toggle.bottom = node;
        node.bottom = reverse;
        reverse.top = node;
        battery2.bottom = drain;
        drain.top = battery2;

        // The spark is created after every tile, so in each frame the engine reaches it after all
        // of them.
        denki = new GameObject("denki").AddComponent<Denki>();
        denki.energy = 10;
        denki.speed = 4;
        denki.energyBar = new GameObject("energyBar").AddComponent<RectTransform>();
        denki.currentPlace = denki.checkpoint = battery1;
        denki.transform.position = battery1.transform.position;
        denki.audio = audio;
    }

    private T Add<T>(string name, float x, float y, int energy) where T : Tetra, new()
    {
        GameObject o = new GameObject(name);
        o.transform.position = new Vector3(x, y, 0);
        T tile = o.AddComponent<T>();
        tile.energy = energy;
        tiles[name] = tile;
        // Play casts the transistor to Bulb, so the transistor takes this branch too.
        if (tile is Bulb bulb) {
            bulb.bright = o.AddComponent<Light>();
            bulb.renderizer = o.AddComponent<MeshRenderer>();
            bulb.onColor = new Material();
            bulb.offColor = new Material();
        } else if (tile is Toggle toggle) {
            toggle.lever = o.AddComponent<Animator>();
            toggle.renderizer = o.AddComponent<MeshRenderer>();
            toggle.onColor = new Material();
            toggle.offColor = new Material();
        }
        return tile;
    }

    /// <summary>
    /// Plays one line, `move [frames]`, and returns the line that tells the state after it.
    /// </summary>
    public string Play(string line)
    {
        string[] words = line.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries);
        int frames = 1;
        string[] moves = { "left", "right", "up", "down", "fire", "wait" };
        // Index 0 to 5 picks left, right, up, down, fire or wait; an unknown word or a blank line
        // gives -1.
        int move = words.Length > 0 ? Array.IndexOf(moves, words[0]) : -1;
        // A count below 1 or one that is not a whole number, as in "right 0", skips the line, as
        // do three or more words.
        bool badFrames = words.Length == 2 && (!int.TryParse(words[1], out frames) || frames < 1);
        if (move < 0 || words.Length > 2 || badFrames) {
            return "skipped, not a move: " + line;
        }
        // Left gives Horizontal -1 and right gives 1; up gives Vertical 1 and down gives -1; fire
        // and wait leave both at 0.
        Input.SetAxis("Horizontal", move == 0 ? -1 : move == 1 ? 1 : 0);
        Input.SetAxis("Vertical", move == 2 ? 1 : move == 3 ? -1 : 0);
        if (move == 4) {
            // RunFrame clears pressed buttons after each frame, so "fire 3" fires in the first
            // frame only.
            Input.PressButton("Fire1");
        }
        for (int i = 0; i < frames; i++) {
            Engine.RunFrame(Frame);
        }
        Input.SetAxis("Horizontal", 0);
        Input.SetAxis("Vertical", 0);

        List<string> lit = new List<string>();
        // This order is the order of the lit: list.
        foreach (string name in new[] { "bulbA", "bulbB", "bulbC", "transistor" }) {
            if (((Bulb)tiles[name]).GetState()) {
                lit.Add(name);
            }
        }
        Vector3 p = denki.transform.position;
        // Invariant culture keeps a dot for decimals, and 0.## drops trailing zeros, so a bar of
        // 0.40 prints as 0.4 and x = 3 prints as 3.
        return string.Format(CultureInfo.InvariantCulture,
            "{0} -> at {1} ({2:0.##}, {3:0.##}) energy {4} bar {5:0.##} | lit: {6} | heart {7} | music {8} | zaps {9}",
            line.Trim(), denki.currentPlace.gameObject.name, p.x, p.y, denki.energy, denki.energyBar.localScale.x,
            lit.Count > 0 ? string.Join(", ", lit) : "-",
            ((Finish)tiles["finish"]).heart.GetBool("beating") ? "beating" : "still",
            audio.music.clip == audio.start ? "intro" : "loop", audio.sound.playCount);
    }
}

public static class Program
{
    public static void Main()
    {
        Level level = new Level();
        string line;
        while ((line = Console.ReadLine()) != null) {
            Console.WriteLine(level.Play(line));
        }
    }
}

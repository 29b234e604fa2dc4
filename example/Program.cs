// The host's part (the engine's, in Unity): builds scene 0 (menu) and 1 (game) from the scripts with placeholder
// art, runs frames on the engine stand-in and, after each command read from standard input, prints the screen.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

// Scene 0 opens first. Engine.quit is tested before each ReadLine, so no further input is read
// once a quit happens, and end of input also ends the loop.
Host.Open(0);
for (string line; !Engine.quit && (line = Console.ReadLine()) != null;)
    Console.WriteLine(Host.Run(line));
// Runs only on a quit. Running out of input ends the program without this message.
if (Engine.quit) Console.WriteLine("Application.Quit was called: the game ends");

public static class Host
{
    public static void Open(int buildIndex)
    {
        // Both builders are registered before Begin, which gets the index of the scene to start
        // in.
        Engine.Register(0, Menu);
        Engine.Register(1, Game);
        Engine.Begin(buildIndex);
    }

    static void Menu()
    {
        var options = Panel("Options");
        // The second constructor argument is the flag that Place passes as prefab. The Options
        // panel is shared as bg by both menu scripts.
        var music = new GameObject("Music", true) { tag = "sound" }.With(new BGM());
        new GameObject("Menu").With(new scenes { bg = options, obje = music }, new option { poductor = Panel("Credits"), bg = options });
    }

    static void Game()
    {
        Slider bar = new() { value = 1 };
        Text score = new(), final = new();
        var body = Place("Player", 0, 0);
        var paused = Panel("PausePanel");
        // The kill zone sits 1.5 behind the player and starts inactive, so Screen leaves it out
        // until a script activates it.
        var killZone = Place("KillZone", 0, -1.5f).With(new Collider());
        killZone.SetActive(false);
        body.With(new Collider(), new Animator(),
            new heathe { healthslider = bar, text = score, text2 = final, gameover = Panel("GameOver").With(final),
                teach = Panel("Tutorial"), ui = new GameObject("UI").With(bar, score) },
            new player { Player = body, kill = killZone, teach = new GameObject("Hint"), teach2 = new GameObject("Hint2"), pause = paused });
        // Sheep, Blood and Mount carry the prefab flag and go to both their spawner scripts and
        // their own scripts.
        var sheep = Place("Sheep", 0, -10, true);
        var blood = new GameObject("Blood", true);
        sheep.With(new Collider(), new but { speed = 0.1f, blood = blood }, new kill { sheep = sheep, blood = blood });
        new GameObject("SheepSpawner").With(new build { sheep = sheep, s = body });
        var mount = new GameObject("Mount", true);
        mount.With(new Collider(), new move { mount = mount, speed = 0.1f });
        Place("MountSpawner", 10, 0).With(new mountbuild { mount = mount });
        var glass = Place("Glass", 10, -5);
        glass.With(new Collider(), new destroy { glass = glass });
        new GameObject("PauseMenu").With(new gamescence { pause = paused }, new pause());
    }

    /// <summary>
    /// Panels start inactive, so Click ignores their scripts and Screen omits them until shown.
    /// </summary>
    static GameObject Panel(string name) => new(name) { activeSelf = false };

    static GameObject Place(string name, float x, float z, bool prefab = false)
    {
        var o = new GameObject(name, prefab);
        o.transform.position = new Vector3(x, 0, z);
        return o;
    }

    /// <summary>
    /// Searches every object, active or not, in scene order and returns null when no component is a
    /// T.
    /// </summary>
    public static T Find<T>() => Engine.scene.SelectMany(o => o.components).OfType<T>().FirstOrDefault();

    public static string Run(string command)
    {
        var words = command.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        // Any accepted command other than wait runs exactly one frame.
        var frames = 1.0;
        switch (words)
        {
            case ["press" or "release", "space" or "return"]:
                Engine.Key(words[1] == "space" ? KeyCode.Space : KeyCode.Return, words[0] == "press");
                break;
            // The click happens inside the guard. An unmatched name fails the guard and falls to
            // default, so no frame runs.
            case ["click", var name] when Click(name):
                break;
            // Invariant parsing keeps "0.1" valid in any locale.
            case ["wait", var time] when double.TryParse(time, CultureInfo.InvariantCulture, out var seconds):
                // Math.Round rounds halves to even, so 2.5 steps becomes 2 frames. Zero or
                // negative waits run no frames.
                frames = Math.Round(seconds / Engine.Step);
                break;
            default:
                return "unknown command: " + command;
        }
        for (; frames > 0; frames--) Engine.Frame(Engine.Step);
        return Screen();
    }

    // As a button does: the public method of that name on the first active object whose script has one.
    static bool Click(string name)
    {
        // GetMethod with Type.EmptyTypes finds only a public parameterless method, and the name
        // match is case-sensitive.
        var button = Engine.scene.Where(o => o.activeSelf).SelectMany(o => o.components).OfType<MonoBehaviour>()
            .FirstOrDefault(c => c.GetType().GetMethod(name, Type.EmptyTypes) != null);
        if (button != null) Engine.Call(button, name);
        return button != null;
    }

    static string Screen()
    {
        // Active objects are grouped by name in order of first appearance, so two active sheep
        // show as "Sheep x2".
        var objects = Engine.scene.Where(o => o.activeSelf).GroupBy(o => o.name)
            .Select(g => g.Count() > 1 ? $"{g.Key} x{g.Count()}" : g.Key);
        var line = FormattableString.Invariant($"scene {Engine.loaded} | time {Time.time:0.00} | scale {Time.timeScale} | {string.Join(", ", objects)}");
        // The score, health and animator part appears only when a heathe exists, which among these
        // builders is only the game scene.
        var health = Find<heathe>();
        if (health == null) return line;
        var animator = health.GetComponent<Animator>().values.Select(v => $"{v.Key}={v.Value}");
        return line + FormattableString.Invariant(
            $" | score {health.text.text} | final {health.text2.text} | health {health.healthslider.value} | {string.Join(" ", animator)}");
    }
}

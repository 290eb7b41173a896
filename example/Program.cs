// The start: does the engine's part on the stand-in engine of stubs/UnityEngine. It builds the scene in code,
// delivers the UI clicks typed on standard input, one a line ("GameManager ButtonPress eng": object, public
// method of a component on it, its one string argument if it takes one), and after each runs the simulated
// clock until nothing is pending, when the game waits for the player.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;

public static class Program
{
    public static void Main()
    {
        PrisonScene.Load();
        string line;
        // ReadLine gives null at the end of input, which ends the run.
        while ((line = Console.ReadLine()) != null)
        {
            // Runs of spaces give no empty words; a blank line gives none and is reported unknown.
            var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
            var arguments = words.Skip(2).ToArray();
            // Find sees only active objects, so hidden ones cannot be pressed. The first component
            // whose public method of that name takes exactly as many parameters as there are
            // arguments wins; the arguments stay strings.
            var method = words.Length < 2 ? null : GameObject.Find(words[0])?.GetComponents<MonoBehaviour>()
                .Select(component => (component, info: component.GetType().GetMethod(words[1])))
                .FirstOrDefault(found => found.info?.GetParameters().Length == arguments.Length);
            // Null with fewer than two words, no active object of that name, or no matching
            // method.
            if (method?.info == null)
            {
                Console.WriteLine($"unknown: {line}");
                continue;
            }
            method.Value.info.Invoke(method.Value.component, arguments);
            // With no limit, the clock jumps to the last pending step.
            Time.Advance();
        }
    }
}

public static class PrisonScene
{
    // The game's scene as the start and the tests load it: the language panel shown, everything else hidden.
    public static void Load() => SceneManager.LoadScene(Build);

    static void Build()
    {
        // appKey is set before Awake initializes the ads with it.
        new GameObject("Admanager").AddComponent<Admanager>(ads => ads.appKey = "placeholder-app-key");
        var renderers = new List<SpriteRenderer>();
        var ruSprites = new List<Sprite>();
        GameObject Hidden(string name)
        {
            var go = new GameObject(name);
            go.SetActive(false);
            return go;
        }
        // renderers and ruSprites grow together, so index i of both belongs to the same scene
        // object; 64 in all.
        GameObject[] Scenes(string array, int count) => Enumerable.Range(0, count).Select(i =>
        {
            var go = Hidden($"{array}[{i}]");
            var renderer = go.AddComponent<SpriteRenderer>();
            renderer.sprite = new Sprite { name = $"{go.name}.en" };
            renderers.Add(renderer);
            ruSprites.Add(new Sprite { name = $"{go.name}.ru" });
            return go;
        }).ToArray();
        GameObject[] Buttons(params string[] words) => words.Select(Hidden).ToArray();
        var languages = new GameObject("languages");
        new GameObject("GameManager").AddComponent<GameManager>(game =>
        {
            game.languages = languages;
            game.mainPrisonScene = Scenes("mainPrisonScene", 10);
            game.starvation = Scenes("starvation", 6);
            game.guardScene = Scenes("guardScene", 11);
            game.gangScene = Scenes("gangScene", 14);
            game.turtleScene = Scenes("turtleScene", 2);
            game.powersSccene = Scenes("powersSccene", 7);
            game.frameScene = Scenes("frameScene", 9);
            game.moonScene = Scenes("moonScene", 5);
            game.selections = Buttons("frame", "gang", "guard", "moon", "power", "starve", "turtle", "games");
            game.frameSelect = Buttons("left", "right", "straight");
            game.gangscenebuttons = Buttons("bald", "mohawk");
            game.gangbaldbt = Buttons("punch", "spit");
            game.gangmohawkbt = Buttons("stab", "wrestle");
            game.guardSelect = Buttons("flowers", "grenade");
            game.moonSelect = Buttons("selguard", "ball");
            game.powerBtns = Buttons("brain", "muscles");
        });
        new GameObject("Translator").AddComponent<Translator>(translator =>
        {
            translator.ruSpriteRend = renderers.ToArray();
            translator.ruSprites = ruSprites.ToArray();
        });
        var sound = new GameObject("Sound");
        sound.AddComponent<AudioSource>();
        sound.AddComponent<Playsound>(play =>
        {
            play.sfx = new AudioClip { name = "sfx" };
            play.sfxnr2 = new AudioClip { name = "sfxnr2" };
            play.sfxnr3 = new AudioClip { name = "sfxnr3" };
        });
    }
}

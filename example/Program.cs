// The start: builds the build scenes (Scenes.cs) on the engine stand-in and plays them from typed
// commands, one a line: wait S, press KEY, click OBJECT METHOD, look.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

// Must run first, because Engine.Load looks up each scene's builder by its index in Engine.scenes.
Scenes.Register();
// ToList takes a snapshot so the loop can reassign entries of the dictionary it reads; each
// builder is wrapped so that every load prints its scene index first.
foreach (var (index, build) in Engine.scenes.ToList())
    Engine.scenes[index] = () =>
    {
        Console.WriteLine($"-- scene {index}");
        build();
    };
// An optional first argument picks the starting scene; with none, scene 0 (the splash) loads.
Engine.Load(args.Length > 0 ? int.Parse(args[0]) : 0);

// Stops at the end of input or once the game calls Application.Quit, which sets Engine.quit.
for (string line; !Engine.quit && (line = Console.ReadLine()) != null;)
{
    var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
    // "wait S" steps round(S / 0.02) frames, so "wait 1" runs 50. The invariant culture makes
    // "0.5" parse the same under any locale. A key name that KeyCode lacks falls through to the
    // help line.
    if (words.Length == 2 && words[0] == "wait")
        Engine.Wait(float.Parse(words[1], CultureInfo.InvariantCulture));
    else if (words.Length == 2 && words[0] == "press" && Enum.TryParse<KeyCode>(words[1], out var key))
        Engine.Press(key);
    else if (words.Length == 3 && words[0] == "click")
    {
        // Find matches only active objects, so an inactive prefab cannot be clicked.
        var target = GameObject.Find(words[1]);
        if (target == null)
            Console.WriteLine("no active object " + words[1]);
        // Calls the named method on every script of the object; if no script has it, nothing
        // happens.
        target?.SendMessage(words[2]);
    }
    else if (line.Trim() == "look")
        Look();
    else if (words.Length > 0)
        Console.WriteLine("commands: wait S, press KEY, click OBJECT METHOD, look");
}

static void Look()
{
    Console.WriteLine($"scene {SceneManager.GetActiveScene().buildIndex}, time {Time.time:0.00} s");
    foreach (var obj in Engine.objects.Where(o => o.activeInHierarchy))
    {
        // The angle is the world angle in degrees, summed up the parent chain.
        var shows = new List<string> { $"{obj.name} at {obj.transform.position} angle {obj.transform.angle:0}" };
        if (obj.GetComponent<Text>() is Text text)
            shows.Add($"text \"{text.text}\"");
        if (obj.GetComponent<Image>() is Image image)
            shows.Add($"fill {image.fillAmount:0.##} sprite {image.sprite?.name}");
        if (obj.GetComponent<SpriteRenderer>() is SpriteRenderer sprite)
            shows.Add("colour " + sprite.color);
        if (obj.GetComponent<Animator>() is Animator animator)
            shows.Add($"animator {animator}");
        if (obj.GetComponent<AudioSource>() is AudioSource audio)
            shows.Add($"audio enabled {audio.enabled} mute {audio.mute}");
        Console.WriteLine("  " + string.Join(", ", shows));
    }
}

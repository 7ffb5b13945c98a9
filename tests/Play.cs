/*
 * Base for the test classes: each instance registers the scenes and sends Console output into its
 * own buffer, and Dispose puts the earlier writer back, so each test reads only its own lines.
 * Static helpers load scenes, find objects by name and send them messages.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

// The stand-in is one engine for the whole process: tests play one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Loads the example's scenes and plays them, with the console's lines kept.</summary>
public abstract class Play : IDisposable
{
    readonly StringWriter log = new StringWriter();
    readonly TextWriter console = Console.Out;

    protected Play()
    {
        Scenes.Register();
        Console.SetOut(log);
    }

    public void Dispose() => Console.SetOut(console);

    protected static void Load(int index, float seconds)
    {
        Engine.Load(index);
        Engine.Wait(seconds);
    }

    protected static int Scene => SceneManager.GetActiveScene().buildIndex;
    protected static GameObject Find(string name) => GameObject.Find(name);
    protected static T Find<T>(string name) => GameObject.Find(name).GetComponent<T>();
    protected static void Click(string name, string method) => GameObject.Find(name).SendMessage(method);
    protected static List<GameObject> Clones(string name) => Engine.objects.Where(o => o.name == name + "(Clone)").ToList();
    /// <summary>
    /// Distance is taken on Vector2, so z is ignored and only x and y must agree within 0.01.
    /// </summary>
    protected static void Near(Vector3 expected, Vector3 actual) => Assert.True(Vector2.Distance(expected, actual) < 0.01f, $"{actual} is not {expected}");

    protected string Log => log.ToString();
    /// <summary>
    /// Regex.Escape makes the text match literally; non-overlapping occurrences in the log so far
    /// are counted.
    /// </summary>
    protected int Count(string text) => Regex.Matches(Log, Regex.Escape(text)).Count;
    protected void ClearLog() => log.GetStringBuilder().Clear();
}

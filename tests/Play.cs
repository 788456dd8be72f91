using System;
using System.IO;
using UnityEngine;
using Xunit;

// The engine stand-in's state is static: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts from fresh PlayerPrefs, after the last test's scene has left, with what the game prints captured.
/// </summary>
public abstract class Play
{
    protected readonly StringWriter output = new StringWriter();

    protected Play()
    {
        Scenes.Register();
        Engine.LoadScene("Splash");
        PlayerPrefs.DeleteAll();
        Engine.quitRequested = false;
        Console.SetOut(output);
    }

    /// <summary>
    /// Loads the host's scene and runs its first frame, as the host does at its start.
    /// </summary>
    protected static void Start(string scene)
    {
        Engine.LoadScene(scene);
        Engine.RunFrame();
    }

    protected static void Run(string command)
    {
        Program.Run(command);
    }

    protected static GameObject Find(string name)
    {
        return Engine.objects.Find(o => o.name == name);
    }

    /// <summary>
    /// Equal within a hundredth on each axis.
    /// </summary>
    protected static void Near(Vector3 expected, Vector3 actual)
    {
        Assert.True(Math.Abs(expected.x - actual.x) < 0.01f && Math.Abs(expected.y - actual.y) < 0.01f && Math.Abs(expected.z - actual.z) < 0.01f, expected + " != " + actual);
    }

    protected static Engine.Drawing Drawn(string style)
    {
        return Engine.drawn.Find(d => d.style == style);
    }

    protected static bool Shows(string text)
    {
        return Engine.drawn.Exists(d => d.text == text);
    }
}

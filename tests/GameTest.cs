using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Drives the example's scenes through its commands and keeps what they print.
/// </summary>
public abstract class GameTest : IDisposable
{
    readonly TextWriter console = Console.Out;
    readonly StringWriter output = new StringWriter();
    protected readonly Game game = new Game();

    protected GameTest()
    {
        Console.SetOut(output);
        ALevelScore.isScored = false;
        OneTwoThree.startGame = false;
        soundSettings.isMusicOn = false;
    }

    public void Dispose()
    {
        Console.SetOut(console);
    }

    protected string Output { get { return output.ToString(); } }

    protected static GameObject Find(string name)
    {
        return Host.FindAny(name);
    }

    protected static T Get<T>(string name) where T : Component
    {
        return Find(name).GetComponent<T>();
    }

    /// <summary>
    /// Loads the scene into an emptied world, after prepare has set what its Awake reads.
    /// </summary>
    protected static void Load(string scene, Action prepare)
    {
        Host.Reset();
        prepare();
        Host.LoadScene(scene);
    }

    protected bool Printed(string line)
    {
        return ("\n" + Output.Replace("\r", "")).Contains("\n" + line + "\n");
    }
}

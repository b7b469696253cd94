/*
 * Gives every test a fresh game run with its own temporary data folder, deleted when the test is
 * disposed. Tests run one at a time because Host, PlayerPrefs and Console.Out are shared statics.
 */
using System;
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test starts the example afresh, with its own data folder, and plays it by its commands.</summary>
public abstract class Play : IDisposable
{
    /// <summary>
    /// The N format gives a GUID with no dashes, so each test class instance gets its own folder
    /// name.
    /// </summary>
    private readonly string data = Path.Combine(Path.GetTempPath(), "game-tests-" + Guid.NewGuid().ToString("N"));

    protected Play() => Host.Start(data);

    /// <summary>
    /// Commands run in the order given, each one finishing before the next starts.
    /// </summary>
    protected static void Run(params string[] commands)
    {
        foreach (string command in commands)
            Host.Run(command);
    }

    protected static string Output(params string[] commands)
    {
        // Console.Out is restored in finally even if a command throws, so later tests do not write
        // into a stale writer.
        TextWriter console = Console.Out;
        StringWriter output = new StringWriter();
        Console.SetOut(output);
        try { Run(commands); }
        finally { Console.SetOut(console); }
        return output.ToString();
    }

    protected static T Find<T>() where T : UnityEngine.Object => UnityEngine.Object.FindObjectOfType<T>();

    protected static GameObject Obj(string name) => GameObject.Find(name);

    /// <summary>
    /// The named object must exist; the UI Text is used if present, and TextMesh is used otherwise.
    /// </summary>
    protected static string TextOf(string name) => Obj(name).GetComponent<Text>()?.text ?? Obj(name).GetComponent<TextMesh>().text;

    public void Dispose() => Directory.Delete(data, true);
}

using System;
using System.IO;
using BrireLio.GameDevKit;
using UnityEngine;
using Xunit;

// The engine stand-in is one static world: the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Starts the game once as the program does (the example's scenes, the splash screen), with its
/// save in a fresh folder, and opens screens for the tests.
/// </summary>
static class Play
{
    static bool started;

    public static void Start()
    {
        if (!started)
        {
            started = true;
            Host.PersistentDataPath = Path.Combine(Path.GetTempPath(), "game-tests-" + Guid.NewGuid());
            GameScenes.Register();
            Host.RegisterScene("Empty", () => { });
            Host.LoadScene(Scenes.SplashScreen.ToString());
            Host.Run(3);
        }
    }

    /// <summary>
    /// Lets what an earlier test left queued (fades, level ends) run out, then loads the scene and
    /// runs its first frame.
    /// </summary>
    public static void Open(Scenes scene, bool sandbox = false, int level = 1)
    {
        Start();
        Host.LoadScene("Empty");
        Host.Run(4);
        SaveData.Instance.Level = level;
        SaveData.Instance.RemoveAds = false;
        GameManager.Instance.SandboxMode = sandbox;
        GameManager.Instance.DefaultSession = false;
        GameManager.Instance.CurrentLevel = level;
        Host.LoadScene(scene.ToString());
        Host.Step();
    }

    /// <summary>
    /// In PlayerSelection: buys the character for each cell named.
    /// </summary>
    public static void Place(string character, params string[] cells)
    {
        Assert.True(Host.Click(character));
        foreach (string cell in cells)
        {
            Host.Hover(cell);
        }
    }

    /// <summary>
    /// Runs frames until the condition holds, for at most the given seconds.
    /// </summary>
    public static bool Until(Func<bool> condition, float seconds)
    {
        for (int frame = 0; frame < seconds * 60 && !condition(); frame++)
        {
            Host.Step();
        }
        return condition();
    }

    public static T One<T>()
    {
        return Host.FindActive<T>()[0];
    }

    public static string Output(Action action)
    {
        TextWriter console = Console.Out;
        var output = new StringWriter();
        Console.SetOut(output);
        try
        {
            action();
        }
        finally
        {
            Console.SetOut(console);
        }
        return output.ToString();
    }
}

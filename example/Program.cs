// The console host: registers the game's scenes, loads the splash screen and plays the commands
// read from standard input, one a line, until the input ends or the game quits.
using System;
using System.Globalization;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Drives the game from text commands. Each input line is split into words, and Run dispatches on
/// the first word.
/// </summary>
public static class Program
{
    /// <summary>
    /// Printed for any unknown command word.
    /// </summary>
    const string Usage = "commands: wait SECONDS | click NAME | hover NAME | key KEYCODE | axis NAME VALUE | show";

    public static void Main()
    {
        // The handler is subscribed before the first LoadScene, so the splash scene's load is
        // printed too.
        Host.SceneLoaded += name => Console.WriteLine("== scene " + name);
        GameScenes.Register();
        Host.LoadScene(Scenes.SplashScreen.ToString());
        string line;
        // QuitRequested is checked before each read, so a quit ends the loop without waiting for
        // another line.
        while (!Host.QuitRequested && (line = Console.ReadLine()) != null)
        {
            // A null separator splits on whitespace, and RemoveEmptyEntries drops blanks. A blank
            // line gives zero words and is skipped.
            string[] words = line.Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
            // A bad number or an unknown key code throws. The error is printed, and the loop goes
            // on reading.
            try
            {
                if (words.Length > 0)
                {
                    Run(words);
                }
            }
            catch (Exception e)
            {
                Console.WriteLine("Error: " + e);
            }
        }
    }

    static void Run(string[] words)
    {
        // Everything after the command word is joined back together, so "click Team B" gives the
        // name "Team B". A lone "wait" gives "", which float.Parse rejects.
        string name = string.Join(" ", words, 1, words.Length - 1);
        switch (words[0])
        {
            case "wait":
                // The invariant culture makes "0.5" parse with a dot in any locale.
                Host.Run(float.Parse(name, CultureInfo.InvariantCulture));
                break;
            case "click":
                if (!Host.Click(name))
                {
                    Console.WriteLine("no active, interactable button " + name);
                }
                break;
            case "hover":
                if (!Host.Hover(name))
                {
                    Console.WriteLine("no active event trigger " + name);
                }
                break;
            case "key":
                // The key is held for exactly one Host.Step.
                Host.HoldKey((KeyCode)Enum.Parse(typeof(KeyCode), name));
                Host.Step();
                break;
            case "axis":
                // The axis name may hold spaces ("Mouse X"): the value is the last word.
                Host.SetAxis(string.Join(" ", words, 1, words.Length - 2), float.Parse(words[words.Length - 1], CultureInfo.InvariantCulture));
                break;
            case "show":
                Show();
                break;
            default:
                Console.WriteLine(Usage);
                break;
        }
    }

    /// <summary>
    /// Lists the active Text labels, then the active buttons, and marks buttons that can't be
    /// clicked.
    /// </summary>
    static void Show()
    {
        Console.WriteLine("scene " + Host.CurrentScene);
        foreach (Text text in Host.FindActive<Text>())
        {
            Console.WriteLine("  " + text.name + ": " + text.text);
        }
        foreach (Button button in Host.FindActive<Button>())
        {
            Console.WriteLine("  [" + button.name + "]" + (button.interactable ? "" : " (not interactable)"));
        }
    }
}

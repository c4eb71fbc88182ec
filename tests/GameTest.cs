using System;
using System.IO;
using Jaldevo;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

// The engine stand-in is one static world, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts with no saved prefs, normal time and the game's build list; the test does the
// host's part: it loads scenes, adds objects, steps frames and raises events.
public abstract class GameTest
{
    protected GameTest()
    {
        PlayerPrefs.DeleteAll();
        Time.timeScale = 1;
        Scenes.Register();
    }

    // Loads the level's scene as the game does, and runs a frame so every script has started.
    protected static GameManager Level(int level)
    {
        SceneManager.LoadScene("Level" + level);
        Host.Frame(0.02f);
        return GameManager.instance;
    }

    protected static void Frames(float seconds)
    {
        for (int i = 0; i < Math.Round(seconds * 10); i++) Host.Frame(0.1f);
    }

    protected static GameObject Make(string name, GameObject parent = null, string tag = "Untagged")
    {
        GameObject obj = Scenes.Make(name, parent);
        obj.tag = tag;
        return obj;
    }

    protected static string Printed(Action action)
    {
        TextWriter console = Console.Out;
        StringWriter printed = new StringWriter();
        Console.SetOut(printed);
        try { action(); }
        finally { Console.SetOut(console); }
        return printed.ToString();
    }
}

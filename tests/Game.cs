// Runs the game as the start does: example/'s scenes under the player loop, one test at a time.
using System;
using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

static class Game
{
    // A first run: no saved settings, full speed, then one frame of the scene.
    public static void Load(int scene)
    {
        PlayerPrefs.DeleteAll();
        Time.timeScale = 1;
        GameManager.isNext = false;
        Scenes.Register();
        Open(scene);
    }

    // Loads the scene and runs its first frame, keeping what was saved.
    public static void Open(int scene)
    {
        SceneManager.LoadScene(scene);
        PlayerLoop.RunFrame(0.1f);
    }

    public static void Wait(double seconds)
    {
        for (int i = 0; i < Math.Round(seconds * 10); i++)
            PlayerLoop.RunFrame(0.1f);
    }

    // What the stand-ins logged while the action ran: the ads and the Android calls.
    public static string Log(Action action)
    {
        TextWriter console = Console.Out;
        StringWriter log = new StringWriter();
        Console.SetOut(log);
        try { action(); }
        finally { Console.SetOut(console); }
        return log.ToString();
    }
}

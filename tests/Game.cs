using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// The engine's scene is one for the whole process.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Plays the game through the example host, as a player would, with progress kept apart in a file of its own.
static class Game
{
    public static void Launch(int progress = 0)
    {
        // A new temporary file per launch, so no test sees progress saved by another.
        PlayerPrefs.FilePath = Path.GetTempFileName();
        if (progress > 0)
        {
            // Marks first-launch setup as done, so the given progress is kept instead of being
            // reset to 1.
            PlayerPrefs.SetInt("isSeted", 1);
            PlayerPrefs.SetInt("Customs", progress);
        }
        // Cleared so a quit from an earlier test does not carry over.
        Application.quitRequested = false;
        Program.Start();
    }

    public static void Play(params string[] commands)
    {
        foreach (string command in commands)
        {
            Program.Run(command);
        }
    }

    /// <summary>
    /// Throws when no object has that name.
    /// </summary>
    public static GameObject Find(string name) => Engine.Objects.First(g => g.name == name);

    public static List<T> All<T>() where T : Component =>
        Engine.Objects.Select(g => g.GetComponent<T>()).Where(c => c != null).ToList();

    public static int Scene => UnityEngine.SceneManagement.SceneManager.GetActiveScene().buildIndex;
}

static class Shots
{
    // Presses the ball where it waits, drags the pointer to X Y (screen pixels) and lets go.
    public static void Shoot(int x, int y) => Game.Play("press 540 288", $"drag {x} {y}", "wait 1", "release");

    public static Vector2 Velocity => Game.Find("Ball").GetComponent<Rigidbody2D>().velocity;
}

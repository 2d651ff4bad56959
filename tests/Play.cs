using System;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test launches the game for the first time, with its own PlayerPrefs file,
// and plays it through the start's typed commands, reading what the screen shows.
public abstract class Play
{
    /// <summary>
    /// One file shared by every test, which is why tests run one at a time.
    /// </summary>
    static readonly string prefsFile = Path.Combine(Path.GetTempPath(), "stickman-tests-playerprefs.txt");

    protected Play()
    {
        // Deleting the file first makes every test a first launch, so the defaults are written
        // again.
        File.Delete(prefsFile);
        Launch();
    }

    // A new run of the program: the game's statics start as in a new process.
    protected static void Launch()
    {
        Environment.SetEnvironmentVariable("PLAYERPREFS", prefsFile);
        Engine.Reset();
        StaticValuesOfGame.ResetValues();
        StaticValuesOfGame.hasAdShown = false;
        StickManController.isShooting = false;
        Program.Boot();
    }

    protected static string Run(params string[] commands)
    {
        TextWriter console = Console.Out;
        StringWriter screen = new StringWriter();
        Console.SetOut(screen);
        try
        {
            foreach (string command in commands) Program.Run(command);
        }
        finally
        {
            // Restored in finally so that a failing command does not leave later output captured.
            Console.SetOut(console);
        }
        return screen.ToString();
    }

    // The number that a shown line NAME "N" or NAME N/MAX holds.
    protected static float Shown(string screen, string name) =>
        float.Parse(Regex.Matches(screen, name + " \"?(-?[\\d.]+)").Last().Groups[1].Value);

    /// <summary>
    /// Level N opens through the pref of N - 1, so Unlock(4) sets levelunlock3.
    /// </summary>
    protected static void Unlock(int level) => PlayerPrefs.SetInt("levelunlock" + (level - 1), 1);
}

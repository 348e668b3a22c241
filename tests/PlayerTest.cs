using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Drives the game through the stand-in player as a user does, from a fresh launch with no saved
/// progress.
/// </summary>
public abstract class PlayerTest : IDisposable
{
    readonly TextWriter console = Console.Out;
    readonly StringWriter output = new StringWriter();

    protected PlayerTest()
    {
        Console.SetOut(output);
        PlayerPrefs.DeleteAll();
    }

    public void Dispose()
    {
        Console.SetOut(console);
    }

    protected void Do(params string[] commands)
    {
        foreach (string command in commands)
        {
            Player.Command(command);
        }
    }

    /// <summary>
    /// Launches the game and waits out the splash.
    /// </summary>
    protected void Launch()
    {
        Player.Begin();
        Do("wait 5");
    }

    /// <summary>
    /// From the main menu through the environment and level pickers into the level, 0.4 s after
    /// the level has started.
    /// </summary>
    protected void ToLevel(string map, int level)
    {
        Launch();
        Do("click Play", "click " + map + "Mode", "click Level" + level, "wait 1.5");
    }

    protected static string Scene { get { return SceneManager.GetActiveScene().name; } }

    protected static bool Snow { get { return Player.Script is GamePlaySnow; } }

    protected static string Complete { get { return Snow ? "cleared" : "completePanel"; } }

    protected static string Fail { get { return Snow ? "failed" : "failPanel"; } }

    protected static object Field(string name)
    {
        return Player.Script.GetType().GetField(name).GetValue(Player.Script);
    }

    protected static bool Shown(string name)
    {
        return ((GameObject)Field(name)).activeSelf;
    }

    protected static string Text(string name)
    {
        return ((Text)Field(name)).text;
    }

    protected static bool Usable(string weapon)
    {
        return ((GameObject)Field(weapon)).GetComponent<WeaponBehavior>().haveWeapon;
    }

    protected string[] Lines
    {
        get { return output.ToString().Split(Environment.NewLine, StringSplitOptions.RemoveEmptyEntries); }
    }

    protected int Count(string line)
    {
        return Lines.Count(l => l == line);
    }

    protected void ClearOutput()
    {
        output.GetStringBuilder().Clear();
    }
}

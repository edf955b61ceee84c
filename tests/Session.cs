using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>A scripted play of the host, on a PlayerPrefs file of its own.</summary>
public class Session : IDisposable
{
    readonly string prefs = Path.Combine(Path.GetTempPath(), "prefs-" + Guid.NewGuid() + ".txt");
    public readonly StringWriter Log = new StringWriter();
    public Host Host;

    /// <summary>Starts the program with these saved prefs, each "key=value".</summary>
    public Session(params string[] saved)
    {
        File.WriteAllLines(prefs, saved.Select(p => p.Split('=')).Select(p => p[0] + (int.TryParse(p[1], out _) ? "\tint\t" : "\tstring\t") + p[1]));
        Engine.Log = Log;
        Host = new Host(TextWriter.Null, prefs);
    }

    /// <summary>Plays from the main menu into the mission scene at that level.</summary>
    public static Session Mission(int level, params string[] saved)
    {
        var s = new Session(saved);
        s.Run("call MainMenuUIManager MainMenuUIController SMode", "wait 0.1", "call LevelManager SelectLevel " + level);
        s.WaitFor("scene LightMappedScene");
        return s;
    }

    /// <summary>Waits for the objective to be typed, presses Start, then holds breath to steady the aim.</summary>
    public string Begin() => Run("wait 6", "call GameManager ObjectiveBtnController Start", "wait 0.1", "call Player OnPointerDown breath", "wait 0.1");

    /// <summary>Runs the commands and returns what the last one printed.</summary>
    public string Run(params string[] commands)
    {
        string said = null;
        foreach (var c in commands) said = Host.Run(c);
        return said;
    }

    public void WaitFor(string text, int seconds = 30)
    {
        for (int i = 0; i < seconds * 2; i++)
            if (Run("wait 0.5").Contains(text)) return;
        Assert.Fail("never saw " + text);
    }

    /// <summary>Shoots, then lets the gun become ready again.</summary>
    public string Shoot(int times = 1)
    {
        for (int i = 0; i < times; i++) Run("call Player OnPointerDown shoot", "wait 0.5");
        return Run("show");
    }

    public void Restart() => Host = new Host(TextWriter.Null, prefs);

    public int Pref(string key) => PlayerPrefs.GetInt(key);

    public void Dispose() => File.Delete(prefs);
}

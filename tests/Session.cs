using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>A scripted play of the host, on a PlayerPrefs file of its own.</summary>
public class Session : IDisposable
{
    readonly string prefs = Path.Combine(Path.GetTempPath(), "prefs-" + Guid.NewGuid() + ".txt");
    public readonly StringWriter Log = new StringWriter();
    public Host Host;

    public Session(params string[] savedPrefs)
    {
        File.WriteAllLines(prefs, savedPrefs);
        Engine.Log = Log;
        Host = new Host(TextWriter.Null, prefs);
    }

    /// <summary>Runs the commands and returns what the last one printed.</summary>
    public string Run(params string[] commands)
    {
        string said = null;
        foreach (var c in commands) said = Host.Run(c);
        return said;
    }

    /// <summary>Starts the program again on the same saved prefs.</summary>
    public void Restart() => Host = new Host(TextWriter.Null, prefs);

    public int Pref(string key) => PlayerPrefs.GetInt(key);

    public void Dispose() => File.Delete(prefs);
}

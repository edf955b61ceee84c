/*
 * Drives the game from text commands: the constructor boots Engine with the prefs file and
 * Scenes.BuildList, routes every scene load to a "scene <name>" line, loads build index 0 and
 * steps once. Run gives each command a fresh buffer, splits the line on whitespace and dispatches
 * it through Command. Command parses the arguments, feeds input to Engine, advances frames with
 * Engine.Step and reports through Say. A HostError from any helper becomes one "error:" line, and
 * the buffer is both written to output and returned.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Plays the Unity player's part: registers the build list, loads the main menu, and turns each
/// command (call, set, key, drag, wait, show, prefs, quit) into the calls, input and frames that
/// the scenes' scripts receive, printing what comes of it.
/// </summary>
public class Host
{
    readonly TextWriter output;
    /// <summary>
    /// Replaced at the start of every Run; the SceneLoaded callback writes to whichever buffer is
    /// current, so a scene change caused by a command appears in that command's output.
    /// </summary>
    StringWriter said;

    public Host(TextWriter output, string prefsFile)
    {
        this.output = output;
        Engine.Boot(prefsFile, Scenes.BuildList);
        Engine.SceneLoaded = name => Say("scene " + name);
        // Must exist before Load(0), because the SceneLoaded callback set just above writes into
        // it when the first scene loads.
        said = new StringWriter();
        Engine.Load(0);
        Engine.Step();
        output.Write(said);
    }

    public bool Ended => Engine.Quitting;

    /// <summary>Runs one command and returns what it printed.</summary>
    public string Run(string line)
    {
        said = new StringWriter();
        // A null separator splits on any whitespace and empty entries are dropped, so "  wait   2
        // " gives two words and a blank line gives an empty array, which is skipped below.
        var w = line.Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
        try
        {
            if (w.Length > 0) Command(w);
        }
        catch (HostError e) { Say("error: " + e.Message); }
        // Checked after every command, including one that failed, so whatever set Engine.Quitting
        // is reported.
        if (Engine.Quitting) Say("quit");
        output.Write(said);
        return said.ToString();
    }

    void Command(string[] w)
    {
        switch (w[0])
        {
            // Words after the method are joined with single spaces into one argument: "call Menu
            // SetName big boss" passes "big boss".
            case "call": Need(w, 3, "call <object> <method> [arg]"); Call(w[1], w[2], w.Length > 3 ? string.Join(" ", w.Skip(3)) : null); break;
            case "set": Need(w, 3, "set <object> <value>"); Set(w[1], w[2]); break;
            case "key":
                Need(w, 2, "key <KeyCode>");
                if (!Enum.TryParse(w[1], out KeyCode key)) throw new HostError("no key " + w[1]);
                Engine.Keys.Add(key);
                Frames(1);
                // The key is down for exactly one Step and released before the next command.
                Engine.Keys.Clear();
                Say("held " + key + " for a frame");
                break;
            case "drag":
                Need(w, 3, "drag <dx> <dy>");
                Drag(Number(w[1]), Number(w[2]));
                break;
            case "wait":
                Need(w, 2, "wait <seconds>");
                // Sixty steps count as a second: "wait 1.5" runs Math.Round(90) = 90 steps, or
                // fewer if the game quits.
                Frames((int)Math.Round(Number(w[1]) * 60));
                Say("waited " + w[1] + " s");
                break;
            case "show": Show(w.Length > 1 ? w[1] : null); break;
            case "prefs": foreach (var kv in PlayerPrefs.All) Say(kv.Key + " = " + kv.Value); break;
            case "quit": Application.Quit(); break;
            default: throw new HostError("unknown command " + w[0] + " (call, set, key, drag, wait, show, prefs, quit)");
        }
    }

    /// <summary>What a button, toggle, slider or pointer event does: a public method of a component.</summary>
    void Call(string objectName, string method, string arg)
    {
        var target = Find(objectName);
        // An argument that parses as an int is passed as a boxed int, and anything else as the
        // string: "3" becomes 3, while "3.5" stays "3.5".
        object value = arg == null ? null : int.TryParse(arg, out var n) ? n : (object)arg;
        var calls = target.GetComponents<Component>()
            .SelectMany(c => c.GetType().GetMethods(BindingFlags.Public | BindingFlags.Instance).Select(m => (c, m)))
            .Where(x => x.m.Name == method && x.m.GetParameters().Length == (arg == null ? 0 : 1))
            .ToList();
        if (calls.Count == 0) throw new HostError("no public method " + method + " with " + (arg == null ? "no" : "one") + " argument on " + objectName);
        // Without an argument the first zero-parameter match wins; with one, it is the first whose
        // parameter type accepts the boxed value. An int never fits a float or string parameter,
        // so "call X SetName 5" fails with "does not take 5". When nothing fits, FirstOrDefault
        // leaves the default tuple with a null method.
        var (component, call) = calls.FirstOrDefault(x => arg == null || x.m.GetParameters()[0].ParameterType.IsInstanceOfType(value));
        if (call == null) throw new HostError(method + " on " + objectName + " does not take " + arg);
        try { call.Invoke(component, arg == null ? null : new[] { value }); }
        catch (TargetInvocationException e)
        {
            // The method's own exception is unwrapped: the full exception goes to Engine.Log, and
            // its type and message go to the output.
            Engine.Log.WriteLine(e.InnerException);
            throw new HostError(e.InnerException.GetType().Name + " in " + method + ": " + e.InnerException.Message);
        }
        Say("called " + objectName + "." + method + "(" + arg + ")");
    }

    /// <summary>The player's change of a toggle or a slider.</summary>
    void Set(string objectName, string text)
    {
        var target = Find(objectName);
        var toggle = target.GetComponent<Toggle>();
        var slider = target.GetComponent<Slider>();
        // A toggle is checked first, so an object carrying both a toggle and a slider takes true
        // or false.
        if (toggle)
        {
            if (!bool.TryParse(text, out var on)) throw new HostError("a toggle takes true or false");
            toggle.isOn = on;
        }
        else if (slider) slider.value = Number(text);
        else throw new HostError(objectName + " has no toggle or slider");
        Say(objectName + " set to " + text);
    }

    /// <summary>A finger drag that starts in the middle of the aim area, spread over ten frames.</summary>
    void Drag(float dx, float dy)
    {
        const int steps = 10;
        var start = new Vector3(Screen.width * 0.52f, Screen.height * 0.575f, 0);
        Engine.MouseDown = true;
        // Eleven steps make ten intervals: step 0 presses at the start point with no offset, then
        // each step moves a tenth of the drag, so dx = 100 gives positions 0, 10, …, 100 along x.
        for (int i = 0; i <= steps && !Engine.Quitting; i++)
        {
            Engine.MousePosition = start + new Vector3(dx, dy, 0) * ((float)i / steps);
            Engine.Step();
        }
        Engine.MouseDown = false;
        // One frame after the release lets the scripts see the button up.
        Frames(1);
        Say("dragged " + F(dx) + ", " + F(dy));
    }

    void Frames(int count)
    {
        for (int i = 0; i < count && !Engine.Quitting; i++) Engine.Step();
    }

    void Show(string filter)
    {
        Say("scene " + Engine.SceneNames[Application.loadedLevel] + ", time scale " + F(Time.timeScale));
        foreach (var g in Engine.Objects)
            if (g.activeInHierarchy && (filter == null || g.name.Contains(filter, StringComparison.OrdinalIgnoreCase)))
                Say(g.name + Describe(g));
    }

    /// <summary>What a player would see of an object.</summary>
    static string Describe(GameObject g)
    {
        var parts = new List<string>();
        bool moves = false;
        foreach (var c in g.GetComponents<Component>())
            switch (c)
            {
                case Text t when t.enabled: parts.Add("\"" + t.text.Replace("\n", "\\n") + "\""); break;
                case Button b: parts.Add(b.interactable ? "button" : "button (not interactable)"); break;
                case Slider s: parts.Add("slider " + F(s.value) + " of " + F(s.minValue) + ".." + F(s.maxValue)); break;
                case Toggle t: parts.Add("toggle " + (t.isOn ? "on" : "off")); break;
                case Image i: parts.Add("fill " + F(i.fillAmount) + " " + i.color); break;
                case Animation a when a.playing != null: parts.Add("plays " + a.playing); break;
                case AudioSource a: parts.Add(Audio(a)); break;
                // Signed maps a pitch of 350 degrees to -10.
                case Camera cam: parts.Add("fov " + F(cam.fieldOfView) + " pitch " + F(Signed(cam.transform.localRotation.eulerAngles.x))); break;
                case FPSController f: parts.Add("sway " + F(f.Sway)); moves = true; break;
                case Gun gun: parts.Add("rounds " + gun.Clip + " loaded, " + gun.ClipSize + " in reserve"); break;
                case NavMeshAgent _: case ZombieAI _: case EnemyAI _: case MovetoWayPoint _: case MovingHurdleScript _: case CarMoveScript _: moves = true; break;
            }
        // Position and yaw are added once, even when several moving components are present.
        if (moves) parts.Add("at " + g.transform.position + " facing " + F(g.transform.eulerAngles.y));
        return parts.Count == 0 ? "" : ": " + string.Join(", ", parts);
    }

    static string Audio(AudioSource a)
    {
        var text = "audio " + (a.clip ? a.clip.name : "-") + (a.isPlaying ? " playing" : a.isPaused ? " paused" : " stopped");
        if (!a.enabled) text += " (disabled)";
        if (a.oneShots.Count > 0) text += ", " + a.oneShots.Count + " one-shots, last " + a.oneShots.Last().name;
        return text;
    }

    static GameObject Find(string name) => GameObject.Find(name) ?? throw new HostError("no active object named " + name);

    static void Need(string[] w, int count, string usage)
    {
        if (w.Length < count) throw new HostError("usage: " + usage);
    }

    static float Number(string text) =>
        float.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out var f) ? f : throw new HostError("not a number: " + text);

    static float Signed(float angle) => angle > 180 ? angle - 360 : angle;
    /// <summary>
    /// Rounds to three places and turns a rounded -0 into 0, so -0.0004 prints "0" and 2.5 prints
    /// "2.5".
    /// </summary>
    static string F(float f) => (Math.Round(f, 3) is var r && r == 0 ? 0 : r).ToString("0.###", CultureInfo.InvariantCulture);
    void Say(string text) => said.WriteLine(text);

    class HostError : Exception
    {
        public HostError(string message) : base(message) { }
    }
}

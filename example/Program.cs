// The start: loads level 0 of the cinema and runs the commands read from standard input, one a line.
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine;

public static class Program
{
    public static void Main()
    {
        // Register starts from a fresh engine; the host object it returns is not needed here.
        Levels.Register();
        Engine.LoadLevel(0);
        Engine.Step(); // level 0 routes at once: the first command meets the level it routed to
        string line;
        // The loop stops at end of input or once QuitRequested is set; blank lines are skipped and
        // each command is trimmed first.
        while (!Engine.QuitRequested && (line = Console.ReadLine()) != null)
        {
            if (line.Trim().Length > 0) Execute(line.Trim());
        }
    }

    /// <summary>
    /// Invariant culture makes 0.5 parse the same whatever the machine's locale; text that is not a
    /// number throws, and nothing in Execute or Main catches it.
    /// </summary>
    static float Number(string text) { return float.Parse(text, CultureInfo.InvariantCulture); }
    /// <summary>
    /// Key names match case-insensitively, so "key escape" gives KeyCode.Escape; an unknown name
    /// throws.
    /// </summary>
    static KeyCode Key(string text) { return (KeyCode)Enum.Parse(typeof(KeyCode), text, true); }

    /// <summary>Runs one command: wait, key, hold, release, axis, pad, look, touch, click, say, show.</summary>
    public static void Execute(string command)
    {
        // Only the first space splits, so in "axis Horizontal 0.5" the word is axis and rest keeps
        // "Horizontal 0.5" whole.
        string[] words = command.Split(' ', 2);
        string rest = words.Length > 1 ? words[1] : string.Empty;
        switch (words[0])
        {
            case "wait": Engine.Run(Number(rest)); break;
            // The step after the press lets scripts see GetKeyDown, and the step after the release
            // lets them see GetKeyUp, because the engine clears both sets at the end of every
            // step; hold and release step nothing and take effect at the next step another command
            // runs.
            case "key": Input.PressKey(Key(rest)); Engine.Step(); Input.ReleaseKey(Key(rest)); Engine.Step(); break;
            case "hold": Input.PressKey(Key(rest)); break;
            case "release": Input.ReleaseKey(Key(rest)); break;
            case "axis": Input.SetAxis(rest.Split(' ')[0], Number(rest.Split(' ')[1])); break;
            // "pad none" clears the joystick list; any other text becomes the single pad name.
            case "pad": Input.SetJoystickNames(rest == "none" ? new string[0] : new[] { rest }); break;
            case "look": Look(rest); break;
            case "touch": Input.Touch(); Engine.Step(); break;
            case "click": GUI.Click(rest); Engine.Step(); break;
            case "say": Say(rest); break;
            case "show": Console.Write(Show()); break;
            default: Console.Error.WriteLine("unknown command: " + command); break;
        }
    }

    /// <summary>Turns the head (the object that casts the gaze) to the centre of the named object.</summary>
    public static void Look(string name)
    {
        // An active object with the name wins over an inactive one, so a hidden target can still
        // be looked at; the head must be active, since GameObject.Find skips inactive objects.
        GameObject target = Engine.Objects.Where(o => o.name == name).OrderBy(o => o.activeInHierarchy ? 0 : 1).FirstOrDefault();
        GameObject head = GameObject.Find("Head");
        if (target == null || head == null) { Console.Error.WriteLine("nothing to look at: " + name); return; }
        // The head faces the target's world position, so its forward ray passes through the
        // target's centre.
        head.transform.rotation = Quaternion.LookRotation(target.transform.position - head.transform.position);
    }

    /// <summary>What the speech recogniser heard: the voice file's first line.</summary>
    public static void Say(string text)
    {
        Directory.CreateDirectory(HostActivity.VoiceFolder);
        // Each call overwrites the file with the text and a newline.
        File.WriteAllText(Path.Combine(HostActivity.VoiceFolder, HostActivity.VoiceFile), text + "\n");
    }

    public static string Show()
    {
        StringWriter w = new StringWriter();
        w.WriteLine("level: " + Application.loadedLevelName);
        w.WriteLine("active: " + string.Join(" ", Engine.Objects.Where(o => o.activeInHierarchy).Select(o => o.name)));
        foreach (TextMesh t in Engine.Objects.Where(o => o.activeInHierarchy).Select(o => o.GetComponent<TextMesh>()).Where(t => t != null && t.text != string.Empty))
            w.WriteLine("text " + t.name + ": " + t.text.Replace("\n", " / "));
        // Every MediaPlayerCtrl is listed, inactive ones included, and AdvertisingPlayCtrl too
        // since it derives from that class; a null path prints as -.
        foreach (MediaPlayerCtrl p in Engine.Objects.Select(o => o.GetComponent<MediaPlayerCtrl>()).Where(p => p != null))
            w.WriteLine(string.Format(CultureInfo.InvariantCulture, "player {0}: {1} {2} position {3} of {4} ms, volume {5:0.##}, speed {6}",
                p.name, p.State, p.Path ?? "-", p.GetSeekPosition(), p.GetDuration(), p.Volume, p.Speed));
        foreach (GameObject o in Engine.Objects.Where(o => o.GetComponent<Camera>() != null))
        {
            CameraSeeControlLeft l = o.GetComponent<CameraSeeControlLeft>();
            CameraSeeControlRight r = o.GetComponent<CameraSeeControlRight>();
            w.WriteLine("camera " + o.name + ": mode " + (l != null ? l.sPlayMode : r != null ? r.sPlayMode : "-") + ", mask " + o.GetComponent<Camera>().cullingMask);
        }
        if (GUI.Drawn.Count > 0) w.WriteLine("gui: " + string.Join(", ", GUI.Drawn));
        UISlider slider = Engine.Objects.Select(o => o.GetComponent<UISlider>()).FirstOrDefault(s => s != null);
        if (slider != null) w.WriteLine("slider: " + slider.value.ToString("0.###", CultureInfo.InvariantCulture));
        GameObject head = GameObject.Find("Head");
        if (head != null) w.WriteLine("head: rotation " + head.transform.rotation);
        return w.ToString();
    }
}

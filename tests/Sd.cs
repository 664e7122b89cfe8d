// Test helpers: the SD card's fixed files, small MP4 files, and the example's levels started afresh.
using System.IO;
using System.Text;
using UnityEngine;

public static class Sd
{
    public const string Root = "/mnt/sdcard";
    public const string Movies = Root + "/movies";

    /// <summary>Empties the SD card and writes the named movies (60 s each); returns their paths.</summary>
    public static string[] Card(params string[] movies)
    {
        if (Directory.Exists(Root)) Directory.Delete(Root, true);
        return System.Array.ConvertAll(movies, m => Movie(m));
    }

    /// <summary>Writes the mode file's lines (null: no file) and starts the example, past level 0's first step.</summary>
    public static HostActivity Start(params string[] modeLines)
    {
        string modeFile = Path.Combine(Levels.ModeFolder, Levels.ModeFile);
        Directory.CreateDirectory(Levels.ModeFolder);
        File.Delete(modeFile);
        if (modeLines != null) File.WriteAllLines(modeFile, modeLines);
        Program.Say("empty");
        OpenDiveSensor.StartPerspectiveReduction = false;
        HostActivity host = Levels.Register();
        Engine.LoadLevel(0);
        Engine.Step();
        return host;
    }

    /// <summary>Starts the cinema with the movie and runs until it plays; returns the PT player.</summary>
    public static MediaPlayerCtrl Playing(string movie)
    {
        Start("0", "0", movie);
        Engine.Run(13f);
        return Movie();
    }

    /// <summary>Writes a minimal MP4 (ftyp, moov/mvhd) whose duration is the given milliseconds.</summary>
    public static string Movie(string name, int durationMs = 60000)
    {
        Directory.CreateDirectory(Movies);
        string path = Path.Combine(Movies, name);
        byte[] mvhd = new byte[100];
        Put(mvhd, 12, 1000);
        Put(mvhd, 16, (uint)durationMs);
        File.WriteAllBytes(path, Concat(Box("ftyp", Encoding.ASCII.GetBytes("isom\0\0\0\0isom")), Box("moov", Box("mvhd", mvhd))));
        return path;
    }

    static void Put(byte[] b, int at, uint v) { b[at] = (byte)(v >> 24); b[at + 1] = (byte)(v >> 16); b[at + 2] = (byte)(v >> 8); b[at + 3] = (byte)v; }
    static byte[] Box(string type, byte[] body)
    {
        byte[] b = new byte[8 + body.Length];
        Put(b, 0, (uint)b.Length);
        Encoding.ASCII.GetBytes(type).CopyTo(b, 4);
        body.CopyTo(b, 8);
        return b;
    }
    static byte[] Concat(byte[] a, byte[] b) { byte[] r = new byte[a.Length + b.Length]; a.CopyTo(r, 0); b.CopyTo(r, a.Length); return r; }

    public static GameObject Find(string name) { foreach (GameObject go in Engine.Objects) if (go.name == name) return go; return null; }
    public static T Get<T>(string name) where T : Component { return Find(name).GetComponent<T>(); }
    public static MediaPlayerCtrl Movie() { return Get<MediaPlayerCtrl>("ScrMediaPT"); }
}

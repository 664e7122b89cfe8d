// Stand-in for the phone app that embeds the engine (its Android activity), written for this project from
// what src/ asks of it. Its answers reach the scripts as UnitySendMessage does: queued, and delivered at
// the start of the next step to every active object that has a method of that name.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;

public class HostActivity : AndroidJavaObject
{
    public const string VoiceFolder = "/mnt/sdcard/welreno/VOC";
    public const string VoiceFile = "WelrenoVoiceText.txt";
    static readonly string[] VideoExtensions = { ".mp4", ".mkv", ".avi", ".3gp", ".mov" };

    /// <summary>The SD card's root, scanned for videos.</summary>
    public string SdCardRoot = "/mnt/sdcard";
    /// <summary>The phone model code answered to funMobileModel.</summary>
    public string MobileModel = "0";
    /// <summary>Every call the scripts made, as "Method" or "Method(arg)".</summary>
    public readonly List<string> Calls = new List<string>();

    public static HostActivity Install()
    {
        HostActivity host = new HostActivity();
        AndroidJavaObject.CurrentActivity = host;
        return host;
    }

    public override void Call(string methodName, params object[] args)
    {
        string arg = args.Length > 0 ? Convert.ToString(args[0]) : null;
        Calls.Add(arg == null ? methodName : methodName + "(" + arg + ")");
        switch (methodName)
        {
            case "funMobileModel":
                Engine.SendMessageToAll("MobileModel", MobileModel);
                break;
            case "geiSystemGo":
                Engine.SendMessageToAll("isSystemGoFun", "1");
                break;
            case "funRefreshLocalResourcePath":
                List<string> videos = Directory.Exists(SdCardRoot)
                    ? Directory.EnumerateFiles(SdCardRoot, "*", SearchOption.AllDirectories)
                        .Where(f => VideoExtensions.Contains(Path.GetExtension(f).ToLowerInvariant()))
                        .OrderBy(f => f, StringComparer.Ordinal).ToList()
                    : new List<string>();
                Engine.SendMessageToAll("LocalResourcePath", string.Join("|", videos));
                Engine.SendMessageToAll("LocalResourceThumbnailPath",
                    string.Join("|", videos.Select(v => Path.ChangeExtension(v, ".jpg")).Select(jpg => File.Exists(jpg) ? jpg : string.Empty)));
                Engine.SendMessageToAll("isResourceLocalPath", "2", 1f);
                break;
            case "SpeechRecognitionAlready":
                Directory.CreateDirectory(VoiceFolder);
                File.WriteAllText(Path.Combine(VoiceFolder, VoiceFile), arg);
                break;
            case "QuitApp":
                Engine.QuitRequested = true;
                break;
            default:
                Console.WriteLine("host: " + Calls[Calls.Count - 1]);
                break;
        }
    }
}

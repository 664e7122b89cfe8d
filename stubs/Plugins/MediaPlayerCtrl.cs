// Stand-in for the video-texture plug-in's MediaPlayerCtrl: a clock-driven player with no picture (written for this project from what src/ calls).
using System;
using System.IO;
using UnityEngine;

public enum MEDIAPLAYER_STATE { NOT_READY, READY, END, PLAYING, PAUSED, STOPPED, ERROR }

public class MediaPlayerCtrl : MonoBehaviour
{
    public string Path;
    public MEDIAPLAYER_STATE State = MEDIAPLAYER_STATE.NOT_READY;
    public float Volume = 1f;
    public float Speed = 1f;

    private double positionMs;
    private int durationMs;

    public void Load(string path)
    {
        if (path != null && path.StartsWith("file://", StringComparison.Ordinal)) path = path.Substring("file://".Length);
        Path = path;
        positionMs = 0;
        durationMs = ReadMp4DurationMs(path);
        // Here READY is set at once, for any path, even a missing or unreadable file (whose
        // duration stays 0); the plug-in reaches READY only after its native player has prepared
        // the video.
        State = MEDIAPLAYER_STATE.READY;
    }

    public void UnLoad()
    {
        Path = null;
        positionMs = 0;
        durationMs = 0;
        State = MEDIAPLAYER_STATE.NOT_READY;
    }

    public void Play() { State = MEDIAPLAYER_STATE.PLAYING; }

    public void Pause() { State = MEDIAPLAYER_STATE.PAUSED; }

    public void Stop()
    {
        positionMs = 0;
        State = MEDIAPLAYER_STATE.STOPPED;
    }

    public void SeekTo(int ms) { positionMs = Math.Max(0, Math.Min(ms, durationMs)); }

    public int GetSeekPosition() { return (int)positionMs; }

    public int GetDuration() { return durationMs; }

    public void SetVolume(float volume) { Volume = volume; }

    public void SetSpeed(float speed) { Speed = speed; }

    private void Update()
    {
        if (State != MEDIAPLAYER_STATE.PLAYING) return;
        positionMs += Time.deltaTime * 1000.0 * Speed;
        if (positionMs < 0) positionMs = 0;
        if (positionMs >= durationMs)
        {
            // A stream or a file with no readable duration stays at 0 and keeps playing.
            positionMs = durationMs;
            if (durationMs == 0) return;
            State = MEDIAPLAYER_STATE.END;
        }
    }

    /// <summary>Duration in ms from the MP4 moov/mvhd box; 0 when the file is absent or unreadable.</summary>
    public static int ReadMp4DurationMs(string path)
    {
        try
        {
            if (string.IsNullOrEmpty(path) || !File.Exists(path)) return 0;
            using (FileStream fs = File.OpenRead(path))
            {
                long moovStart, moovEnd;
                if (!FindBox(fs, 0, fs.Length, "moov", out moovStart, out moovEnd)) return 0;
                long mvhdStart, mvhdEnd;
                if (!FindBox(fs, moovStart, moovEnd, "mvhd", out mvhdStart, out mvhdEnd)) return 0;
                fs.Position = mvhdStart;
                int version = fs.ReadByte();
                if (version < 0) return 0;
                fs.Position = mvhdStart + 4; // version + flags
                ulong timescale, duration;
                if (version == 1)
                {
                    fs.Position += 16; // creation + modification, 8 bytes each
                    timescale = ReadUInt(fs, 4);
                    duration = ReadUInt(fs, 8);
                }
                else
                {
                    fs.Position += 8; // creation + modification, 4 bytes each
                    timescale = ReadUInt(fs, 4);
                    duration = ReadUInt(fs, 4);
                }
                if (fs.Position > mvhdEnd || timescale == 0) return 0;
                ulong ms = duration / timescale * 1000 + duration % timescale * 1000 / timescale;
                return ms > int.MaxValue ? int.MaxValue : (int)ms;
            }
        }
        catch (Exception)
        {
            return 0;
        }
    }

    // Walks sibling boxes in [start, end) for the given type; returns the payload range (after the header).
    private static bool FindBox(FileStream fs, long start, long end, string type, out long payloadStart, out long boxEnd)
    {
        payloadStart = boxEnd = 0;
        long pos = start;
        while (pos + 8 <= end)
        {
            fs.Position = pos;
            ulong size = ReadUInt(fs, 4);
            byte[] t = new byte[4];
            if (fs.Read(t, 0, 4) != 4) return false;
            long header = 8;
            if (size == 1)
            {
                size = ReadUInt(fs, 8);
                header = 16;
            }
            else if (size == 0)
            {
                size = (ulong)(end - pos); // box runs to the end of its parent
            }
            if (size < (ulong)header || size > (ulong)(end - pos)) return false;
            if (t[0] == type[0] && t[1] == type[1] && t[2] == type[2] && t[3] == type[3])
            {
                payloadStart = pos + header;
                boxEnd = pos + (long)size;
                return true;
            }
            pos += (long)size;
        }
        return false;
    }

    private static ulong ReadUInt(FileStream fs, int bytes)
    {
        ulong v = 0;
        for (int i = 0; i < bytes; i++)
        {
            int b = fs.ReadByte();
            if (b < 0) throw new EndOfStreamException();
            v = (v << 8) | (uint)b;
        }
        return v;
    }
}

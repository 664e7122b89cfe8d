// Jobs 1, 2, 5 and 21: the route at start, cinema playback by mode, the panorama, and the subtitles.
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// All tests share the static Engine, the screen state and the SD card folders, so the assembly
/// attribute above turns off parallel runs.
/// </summary>
public class StartAndPlaybackTests
{
    [Theory]
    [InlineData("20", "panorama")]
    [InlineData("1", "cinema2")]
    [InlineData(null, "cinema2")]
    public void TheStartRoutesByTheModeFilesFirstLine(string mode, string level)
    {
        // A null mode list writes no mode file at all, and start still routes to cinema2.
        if (mode == null) Sd.Start(null); else Sd.Start(mode, "0", "x.mp4");
        Engine.Run(0.1f);
        Assert.Equal(level, Application.loadedLevelName);
    }

    [Fact]
    public void AnEmptyModeFileStartsTheCinemaInModeZero()
    {
        Sd.Start(new string[0]);
        Engine.Run(1.6f);
        Assert.Equal("cinema2", Application.loadedLevelName);
        // Until the advert ends, the left camera's mode reads "100".
        Assert.Equal("100", Sd.Get<CameraSeeControlLeft>("CameraLeft").sPlayMode);
        Assert.NotNull(Sd.Get<TXTFileComFun>("OVRCameraController").globalTimer);
    }

    [Theory]
    [InlineData("0", true, false, false, 513, 513)]
    [InlineData("1", false, true, false, 257, 513)]
    [InlineData("3", false, false, true, 257, 513)]
    [InlineData("7", true, false, false, 513, 513)]
    public void TheMoviePlaysAfterTheAdvertOnTheModesSurfaces(string mode, bool pt, bool leftRight, bool upDown, int leftMask, int rightMask)
    {
        string movie = Sd.Card("a.mp4")[0];
        Sd.Start(mode, "0", movie);
        Engine.Run(1.6f);
        Assert.Equal("100", Sd.Get<CameraSeeControlLeft>("CameraLeft").sPlayMode);
        // By 13 s the movie plays from near its start, at volume 0.5, with the 60000 ms duration
        // written into the card file's mvhd box. The advert is stopped, and mode "7" behaves like
        // "0".
        Engine.Run(11.4f);
        MediaPlayerCtrl player = Sd.Movie();
        Assert.Equal(MEDIAPLAYER_STATE.PLAYING, player.State);
        Assert.Equal(movie, player.Path);
        Assert.InRange(player.GetSeekPosition(), 1, 999);
        Assert.Equal(0.5f, player.Volume);
        Assert.Equal(60000, player.GetDuration());
        Assert.Equal(MEDIAPLAYER_STATE.STOPPED, Sd.Get<AdvertisingPlayCtrl>("AdvMedia").State);
        Assert.Equal(pt, Sd.Find("ScrMediaPT").renderer.enabled);
        Assert.Equal(leftRight, Sd.Find("ScrMedia_left").activeSelf && Sd.Find("ScrMedia_right").activeSelf);
        Assert.Equal(upDown, Sd.Find("ScrMedia_up").activeSelf && Sd.Find("ScrMedia_down").activeSelf);
        // In modes 1 and 3 the left camera's culling mask changes to 257, while the right camera
        // keeps 513.
        Assert.Equal(leftMask, Sd.Find("CameraLeft").GetComponent<Camera>().cullingMask);
        Assert.Equal(rightMask, Sd.Find("CameraRight").GetComponent<Camera>().cullingMask);
    }

    [Theory]
    [InlineData("10", true)]
    [InlineData("11", false)]
    public void StreamModesLoadThePathAsItIs(string mode, bool pt)
    {
        Sd.Start(mode, "0", "rtsp://example/live");
        Engine.Run(13f);
        // Stream modes pass the path unchanged and still play.
        Assert.Equal("rtsp://example/live", Sd.Movie().Path);
        Assert.Equal(MEDIAPLAYER_STATE.PLAYING, Sd.Movie().State);
        Assert.Equal(pt, Sd.Find("ScrMediaPT").renderer.enabled);
    }

    [Theory]
    [InlineData("2", "x.mp4")]
    [InlineData("12", "x.mp4")]
    [InlineData("0", " ")]
    public void NoMovieModesAndAMissingPathLeaveTheAdvertAlone(string mode, string path)
    {
        Sd.Start(mode, "0", path);
        Engine.Run(13f);
        // Modes "2" and "12", or a blank path line, load no movie and leave the advert playing.
        Assert.Null(Sd.Movie().Path);
        Assert.Equal(MEDIAPLAYER_STATE.PLAYING, Sd.Get<AdvertisingPlayCtrl>("AdvMedia").State);
        Assert.True(Sd.Find("AdvMedia").activeSelf);
    }

    [Fact]
    public void ThePanoramaPlaysOnTheRightSurfaceAndItsBackButtonReturnsToTheStart()
    {
        string movie = Sd.Card("p.mp4")[0];
        HostActivity host = Sd.Start("20", "1", movie);
        Engine.Run(1.7f);
        MediaPlayerCtrl player = Sd.Get<MediaPlayerCtrl>("ScrMedia_right");
        Assert.Equal(movie, player.Path);
        Assert.Equal(MEDIAPLAYER_STATE.PLAYING, player.State);
        Assert.Equal(0.5f, player.Volume);
        // In the panorama the movie plays on the right surface at volume 0.5, and the right
        // camera's mode is "20".
        Assert.Equal("20", Sd.Get<CameraSeeControlRight>("CameraRight").sPlayMode);

        Input.Touch();
        Engine.Step();
        Assert.Contains("Button: 返回", GUI.Drawn);
        GUI.Click("返回");
        Engine.Step();
        // Clicking back calls the host. At 0.86 s the level is still panorama, and start loads
        // within the next 0.1 s.
        Assert.Contains("StartActivity1(showBack)", host.Calls);
        Engine.Run(0.86f);
        Assert.Equal("panorama", Application.loadedLevelName);
        Assert.Contains("start", Levels(0.1f));
    }

    /// <summary>The level after each step of the given time.</summary>
    static System.Collections.Generic.List<string> Levels(float seconds)
    {
        System.Collections.Generic.List<string> seen = new System.Collections.Generic.List<string>();
        // One level name is recorded per step of Engine.StepSeconds until the given time is
        // covered.
        for (float t = 0; t < seconds; t += Engine.StepSeconds) { Engine.Step(); seen.Add(Application.loadedLevelName); }
        return seen;
    }

    [Fact]
    public void ThePanoramasBackButtonHidesFiveSecondsAfterTheLastTouch()
    {
        Sd.Start("20", "0", Sd.Card("p.mp4")[0]);
        Input.Touch();
        Engine.Run(4.9f);
        Assert.Contains("Button: 返回", GUI.Drawn);
        Engine.Run(0.2f);
        // The back button is drawn at 4.9 s after the touch and gone by 5.1 s.
        Assert.Empty(GUI.Drawn);
    }

    [Fact]
    public void SubtitlesShowTheCueForThePlayersPosition()
    {
        string movie = Sd.Card("s.mp4")[0];
        // The file has two cues, 0.5–1.5 s and 2.0–3.0 s, and the first cue spans two lines.
        File.WriteAllText(Path.ChangeExtension(movie, ".srt"), "1\n00:00:00,500 --> 00:00:01,500\n你好\nworld\n\n2\n00:00:02,000 --> 00:00:03,000\nbye\n");
        Sd.Start("0", "0", movie);
        TextMesh text = Sd.Get<TextMesh>("ZiMu");
        Engine.Run(12.8f);
        // The movie starts at about 12.5 s. At 12.8 s no cue is due. At 13.3 s the position is
        // about 0.8 s, inside the first cue. At 14.3 s it is about 1.8 s, between the cues. At
        // 14.8 s it is about 2.3 s, inside "bye".
        Assert.Equal(string.Empty, text.text);
        Engine.Run(0.5f);
        Assert.Equal("你好\nworld", text.text);
        Engine.Run(1f);
        Assert.Equal(string.Empty, text.text);
        Engine.Run(0.5f);
        Assert.Equal("bye", text.text);
    }

    [Fact]
    public void NoSubtitleFileShowsNoText()
    {
        Sd.Start("0", "0", Sd.Card("s.mp4")[0]);
        Engine.Run(14f);
        // Without a .srt file next to the movie, the text stays empty.
        Assert.Equal(string.Empty, Sd.Get<TextMesh>("ZiMu").text);
    }
}

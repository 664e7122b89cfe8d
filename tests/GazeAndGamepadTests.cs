// Jobs 4, 7, 8, 9, 14, 15 and 16: gaze and gamepad control of the cinema, and the recentring.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// These tests drive the simulated gaze with Program.Look and engine steps. A dwell of about two
/// seconds on an object triggers it.
/// </summary>
public class GazeAndGamepadTests
{
    /// <summary>The cinema with a.mp4 playing on the PT player and a, b, c, d in the library.</summary>
    static MediaPlayerCtrl Playing() { return Sd.Playing(Sd.Card("a.mp4", "b.mp4", "c.mp4", "d.mp4")[0]); }

    /// <summary>Crosses the backdrop for a step, then dwells on the named object.</summary>
    static void Gaze(string name, float seconds = 2.2f)
    {
        // One step on UIRemote ends the previous dwell, so the next look counts as a fresh gaze.
        // Without it, buttons that act once per gaze would not fire again.
        Program.Look("UIRemote");
        Engine.Step();
        Program.Look(name);
        Engine.Run(seconds);
    }

    static bool Active(string name) { return Sd.Find(name).activeInHierarchy; }
    /// <summary>
    /// The 0.4 s pause after each key lets every press register as a separate move before the next
    /// key arrives.
    /// </summary>
    static void Keys(string keys) { foreach (char k in keys) { Program.Execute("key " + k); Engine.Run(0.4f); } }

    [Fact]
    public void GazingTwoSecondsAtCtrlOpensTheControlsWithTheSelectionIconMeanwhile()
    {
        Playing();
        Assert.True(Active("selectVideoUI"));
        Program.Look("Ctrl");
        Engine.Run(1f);
        // At 1 s into the dwell, only the XZ selection icon is showing; the controls and MR are
        // not yet active.
        Assert.True(Active("XZ") && !Active("MR") && !Active("CtrlsBtn"));
        Engine.Run(1.1f);
        // By 2.1 s the controls and MR are open, XZ is gone and the picker opened at start is
        // closed.
        Assert.True(Active("CtrlsBtn") && Active("MR") && !Active("XZ") && !Active("selectVideoUI"));
        Assert.NotNull(Sd.Find("LZ(Clone)"));
    }

    [Theory]
    [InlineData("UIRemote")]
    [InlineData("yuyin")]
    public void LookingAwayStartsTheDwellOver(string away)
    {
        Playing();
        Program.Look("Ctrl");
        Engine.Run(1.3f);
        Program.Look(away);
        Engine.Step();
        Program.Look("Ctrl");
        Engine.Run(1.3f);
        // After looking away for one step, 1.3 s more is not enough, although 2.6 s would have
        // passed if the two dwells were added together. Only 2.2 s of unbroken gaze opens the
        // controls.
        Assert.False(Active("CtrlsBtn"));
        Engine.Run(0.9f);
        Assert.True(Active("CtrlsBtn"));
    }

    [Fact]
    public void PlaybackButtonsActOnceAGazeAndTheGazeMustCrossTheBackdropBetween()
    {
        MediaPlayerCtrl movie = Playing();
        Gaze("Ctrl");
        Gaze("Pause");
        Assert.Equal(MEDIAPLAYER_STATE.PAUSED, movie.State);
        Assert.True(Active("Start") && !Active("Pause"));
        // Looking at yuyin instead of the backdrop does not count as crossing it, so the dwell on
        // Start that follows leaves the movie paused.
        Program.Look("yuyin");
        Engine.Step();
        Program.Look("Start");
        Engine.Run(2.2f);
        Assert.Equal(MEDIAPLAYER_STATE.PAUSED, movie.State);
        Gaze("Start");
        Assert.Equal(MEDIAPLAYER_STATE.PLAYING, movie.State);
        Gaze("mute");
        Assert.Equal(0f, movie.Volume);
        // Muting sets the volume to 0 and swaps the mute icon for shengyin. Gazing at shengyin
        // then brings back the earlier 0.5.
        Assert.True(Active("shengyin") && !Active("mute"));
        Gaze("shengyin");
        Assert.Equal(0.5f, movie.Volume, 3);
        Gaze("Rebroadcast");
        // Rebroadcast seeks back to near the start, under 800 ms of the 60 s movie.
        Assert.InRange(movie.GetSeekPosition(), 0, 800);
        Gaze("Close");
        Assert.False(Active("CtrlsBtn") || Active("selectVideoUI"));
    }

    [Theory]
    [InlineData("Volume+", 0.99f, 1.01f)]
    [InlineData("Volume-", 0f, 0f)]
    public void VolumeButtonsRepeatWhileGazedUpToTheirLimitThenShowThePlainIcon(string button, float low, float high)
    {
        MediaPlayerCtrl movie = Playing();
        Gaze("Ctrl");
        Gaze(button, 2.2f);
        // After 2.2 s the volume has already moved away from 0.5. Another 12 s of repeats reaches
        // the limit (1 for Volume+, 0 for Volume-). A further 3 s must leave it unchanged, with
        // the plain MR icon shown and no XZ.
        Assert.NotEqual(0.5f, movie.Volume, 3);
        Engine.Run(12f);
        float limit = movie.Volume;
        Assert.InRange(limit, low, high);
        Engine.Run(3f);
        Assert.Equal(limit, movie.Volume);
        Assert.True(Active("MR") && !Active("XZ"));
    }

    [Theory]
    [InlineData("moshiZuoYou3D", "1", "ScrMedia_left")]
    [InlineData("moshiShangXia3D", "3", "ScrMedia_up")]
    public void ModeButtonsSwitchSurfacesAndCameras(string button, string mode, string surface)
    {
        Playing();
        Gaze("Ctrl");
        Gaze(button);
        // Both cameras take the mode string: "1" for the left-right button and "3" for the up-down
        // button. Their surfaces turn on and the PT surface's renderer is switched off.
        Assert.Equal(mode, Sd.Get<CameraSeeControlLeft>("CameraLeft").sPlayMode);
        Assert.Equal(mode, Sd.Get<CameraSeeControlRight>("CameraRight").sPlayMode);
        Assert.True(Active(surface));
        Assert.False(Sd.Find("ScrMediaPT").renderer.enabled);
        // moshiPT switches back: mode "0", the PT renderer is enabled again and the 3D surface is
        // inactive.
        Gaze("moshiPT");
        Assert.Equal("0", Sd.Get<CameraSeeControlLeft>("CameraLeft").sPlayMode);
        Assert.True(Sd.Find("ScrMediaPT").renderer.enabled && !Active(surface));
    }

    [Fact]
    public void HoldingTheGazeOnTheBarsMiddleSeeksToHalfTheMovie()
    {
        MediaPlayerCtrl movie = Playing();
        Gaze("Ctrl");
        // A 4 s gaze at the bar's middle sets the slider to 0.5. On the 60 s card movie that is 30
        // s, so TING reads "00:30" and the player seeks to 30000–31500 ms.
        Gaze("UIBar", 4f);
        Assert.Equal(0.5f, Sd.Get<UISlider>("Slider").value, 2);
        Assert.Equal("00:30", Sd.Get<TextMesh>("TING").text);
        Assert.InRange(movie.GetSeekPosition(), 30000, 31500);
    }

    [Fact]
    public void GazeCenterCountsDownAndRecentresTheHead()
    {
        Playing();
        Gaze("Ctrl");
        Gaze("center", 0f);
        List<string> shown = new List<string>();
        // Collects each step's countdown text plus whether tishi1 is active. It stops once tishi2
        // has appeared and then gone, capped at 400 steps.
        for (int i = 0; i < 400 && (shown.Count == 0 || Active("tishi2")); i++)
        {
            if (Active("tishi2")) shown.Add(Sd.Get<TextMesh>("tishi2").text + Active("tishi1"));
            Engine.Step();
        }
        Assert.Equal(new[] { "3True", "2True", "1True" }, shown.Distinct());
        // Between 49 and 51 steps showing "2" pins how long each count of the countdown lasts.
        // Afterwards tishi1 must be hidden and the head rotation reset to identity.
        Assert.InRange(shown.Count(t => t == "2True"), 49, 51);
        Assert.False(Active("tishi1"));
        Assert.Equal(Quaternion.identity, Sd.Find("Head").transform.rotation);
    }

    [Fact]
    public void TheGamepadTakesOverFromTheGazeAndPicksTheThirdVideo()
    {
        // After 13 s the movie from the card is playing and the picker from the start is still
        // open.
        HostActivity host = Sd.Start("0", "0", Sd.Card("a.mp4", "b.mp4", "c.mp4", "d.mp4")[0]);
        Engine.Run(13f);
        Program.Execute("pad Gamepad");
        Program.Look("Ctrl");
        Engine.Run(2.5f);
        // With the gamepad selected, a 2.5 s gaze at Ctrl no longer opens the controls.
        Assert.False(Active("CtrlsBtn"));
        // The scan count is taken before the keys. Across J, DDI and UJ exactly one more refresh
        // call reaches the host.
        int scans = host.Calls.Count(c => c == "funRefreshLocalResourcePath");
        Keys("J");
        Engine.Run(3f);
        // Two moves right from the first slot and a pick land on the third file, c.mp4, which then
        // plays with the picker closed.
        Keys("DDI");
        Engine.Run(1.5f);
        Assert.Equal(Sd.Movies + "/c.mp4", Sd.Movie().Path);
        Assert.Equal(MEDIAPLAYER_STATE.PLAYING, Sd.Movie().State);
        Assert.False(Active("selectVideoUI"));
        Keys("UJ");
        Assert.Equal(scans + 1, host.Calls.Count(c => c == "funRefreshLocalResourcePath"));
        // U opens the controls with the border on Rebroadcast, and O closes them.
        Keys("U");
        Assert.True(Active("CtrlsBtn") && Active("RebroadcastBorder"));
        Keys("O");
        Assert.False(Active("CtrlsBtn") || Active("selectVideoUI"));
        Program.Execute("pad none");
        // Switching the pad off hides the border on the next step, and gazing at Ctrl works again.
        Engine.Step();
        Assert.False(Sd.Find("RebroadcastBorder").activeSelf);
        Gaze("Ctrl");
        Assert.True(Active("CtrlsBtn"));
    }

    [Theory]
    [InlineData("J", "A", "RefreshBorder")]
    [InlineData("J", "AD", "selectVideo1Border")]
    [InlineData("J", "WAD", "CloseBorder")]
    [InlineData("J", "DW", "moshiShangXia3DBorder")]
    [InlineData("J", "WS", "selectVideo1Border")]
    [InlineData("U", "A", "Volume+Border")]
    [InlineData("U", "AD", "RebroadcastBorder")]
    [InlineData("U", "WDD", "MenuBorder")]
    public void TheBorderWrapsAtTheRowEnds(string open, string keys, string border)
    {
        Playing();
        Program.Execute("pad Gamepad");
        // J opens the picker and U opens the controls, and each border row wraps at its ends. For
        // example, after J, A moves onto RefreshBorder and D moves back to selectVideo1Border,
        // while W then S returns to the same slot.
        Keys(open + keys);
        HandShankControl pad = Sd.Get<HandShankControl>("OVRCameraController");
        GameObject[] borders = open == "J" ? pad.wish_PickMovieBorderUI : pad.wish_ControlPaneBorderlUI;
        // Exactly one border in the row may be active, and it must be the expected one.
        Assert.Equal(new[] { border }, borders.Where(b => b.activeSelf).Select(b => b.name));
    }

    [Fact]
    public void AHeldStickMovesTheBorderOnlyOnceADelay()
    {
        Playing();
        Program.Execute("pad Gamepad");
        Keys("J");
        Input.SetAxis("Left And Right", 1f);
        Engine.Run(0.5f);
        // Holding the stick for 0.5 s ends on selectVideo3Border rather than further along,
        // because repeats are spaced by a delay instead of moving every step.
        Assert.True(Sd.Find("selectVideo3Border").activeSelf);
    }

    [Theory]
    [InlineData("JoystickButton1", "按住按钮,即将开始快进", 500)]
    [InlineData("JoystickButton0", "按住按钮,即将开始快退", -500)]
    public void HoldingAShoulderButtonShowsAHintThenStepsMutedAndReleaseRestoresSound(string button, string hint, int step)
    {
        MediaPlayerCtrl movie = Playing();
        // Seeking to 30 s first leaves room for rewind steps without hitting the start.
        movie.SeekTo(30000);
        Program.Execute("hold " + button);
        Engine.Run(0.9f);
        // At 0.9 s of holding, the hint text is shown and the volume is still 0.5. By 1.1 s the
        // hint is gone and stepping has begun.
        Assert.Equal(hint, Sd.Get<TextMesh>("KJtishi").text);
        Assert.True(Active("KJtishi"));
        Assert.Equal(0.5f, movie.Volume);
        Engine.Run(0.2f);
        Assert.False(Active("KJtishi"));
        int before = movie.GetSeekPosition();
        Engine.Step();
        // Each step then moves the position by 500–520 ms, negative for button 0, with the sound
        // muted.
        Assert.InRange(movie.GetSeekPosition() - before, step, step + 20);
        Assert.Equal(0f, movie.Volume);
        Program.Execute("release " + button);
        Engine.Step();
        // On release, speed returns to 1 and the volume to 0.5 within a step.
        Assert.Equal(1f, movie.Speed);
        Assert.Equal(0.5f, movie.Volume, 3);
    }

    [Fact]
    public void HoldingButtonTwoShowsTheHintThenRecentres()
    {
        Playing();
        Program.Look("Ctrl");
        Program.Execute("hold JoystickButton2");
        Engine.Run(0.5f);
        // Holding button 2 shows tishi1 at 0.5 s. By 1.1 s the hint is gone and the head has been
        // recentred, even while Ctrl is being gazed at.
        Assert.True(Active("tishi1"));
        Engine.Run(0.6f);
        Assert.False(Active("tishi1"));
        Assert.Equal(Quaternion.identity, Sd.Find("Head").transform.rotation);
    }
}

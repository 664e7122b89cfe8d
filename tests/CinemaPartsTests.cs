// Jobs 17 to 20 and 22: the VR start, the switched-off tutorial, the fade mask, the selection icon, the messenger cleanup.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class CinemaPartsTests
{
    /// <summary>
    /// Each row sets the host's model string before level 1 loads. The screen starts at 800x480, so
    /// the "0" row expects the resolution to stay as it is, and the other rows expect the
    /// resolution that belongs to their model.
    /// </summary>
    [Theory]
    [InlineData("1", 1920, 1080)]
    [InlineData("3", 1280, 720)]
    [InlineData("0", 800, 480)]
    public void TheVrStartNeverSleepsRuns60FpsWithWideCamerasAtTheModelsResolution(string model, int width, int height)
    {
        HostActivity host = Levels.Register();
        host.MobileModel = model;
        Screen.SetResolution(800, 480, true);
        Engine.LoadLevel(1);
        // 0.3 s of steps gives level 1's start-up code time to set the sleep timeout, frame rate,
        // camera fields of view and resolution before they are checked.
        Engine.Run(0.3f);
        Assert.Equal(SleepTimeout.NeverSleep, Screen.sleepTimeout);
        Assert.Equal(60, Application.targetFrameRate);
        Assert.Equal(90f, Sd.Get<Camera>("CameraLeft").fieldOfView);
        Assert.Equal(90f, Sd.Get<Camera>("CameraRight").fieldOfView);
        Assert.Equal((width, height), (Screen.width, Screen.height));
    }

    [Fact]
    public void TheTutorialNeverShows()
    {
        Sd.Start("0", "0", Sd.Card("a.mp4")[0]);
        Engine.Run(5f);
        string[] parts = { "One", "Two", "jiantouBOX", "Three", "jiantouRen", "Four", "CtrlCourse" };
        // None of the seven tutorial objects may be active after 5 s, even though a movie path is
        // given in the mode file.
        Assert.DoesNotContain(parts, p => Sd.Find(p).activeSelf);
    }

    [Fact]
    public void TheMaskTakesTheStartAlphaAtOnceThenFadesBySpeedEachFixedStepAfterTheDelay()
    {
        Sd.Start("0", "0", " ");
        Material mask = Sd.Get<ChangeSceneOrFunction>("zhezhaowu").wish_Material;
        // After a single step the mask is already opaque black, so the start alpha is applied at
        // once rather than faded in.
        Engine.Step();
        Assert.Equal(new Color(0, 0, 0, 1), mask.color);
        // Alpha still reads 1 at 0.44 s, which shows the fade has not started within the delay.
        Engine.Run(0.44f);
        Assert.Equal(1f, mask.color.a);
        Engine.Run(0.2f);
        float alpha = mask.color.a;
        // One more fixed step must scale alpha by exactly 0.925; for example, 0.8 becomes 0.74.
        // The range check first makes sure the fade is mid-way, so the ratio can actually be
        // measured.
        Engine.Step();
        Assert.InRange(alpha, 0.1f, 0.99f);
        Assert.Equal(alpha * 0.925f, mask.color.a, 4);
    }

    /// <summary>The selection icon's frame after each step it shows, over the given steps.</summary>
    static List<string> Frames(int steps)
    {
        GameObject icon = Sd.Find("XZ");
        List<string> seen = new List<string>();
        for (int i = 0; i < steps; i++)
        {
            Engine.Step();
            // Frames are recorded only while the icon is active, so steps where it is hidden add
            // nothing.
            if (icon.activeSelf) seen.Add(icon.renderer.material.mainTexture.name);
        }
        return seen;
    }

    [Fact]
    public void TheSelectionIconTurnsAFrameEvery011SecondsWrapsAndStartsOverOnInit()
    {
        Sd.Start("0", "0", " ");
        Icons icons = Sd.Get<Icons>("XZ");
        // Cutting the icon to four frames makes the wrap back to XZ0 appear within the 30 recorded
        // frames.
        icons.frames = icons.frames.Take(4).ToArray();
        Engine.Run(1f);
        Program.Look("Ctrl");
        List<string> frames = Frames(60);
        // Each frame is held for six steps, giving XZ0, XZ1, XZ2, XZ3 and then XZ0 again: 5 × 6 =
        // 30 entries.
        string[] expected = Enumerable.Range(0, 5).SelectMany(i => Enumerable.Repeat("XZ" + i % 4, 6)).ToArray();
        // The first record is skipped, so the comparison starts from a full six-step run.
        Assert.Equal(expected, frames.Skip(1).Take(30));
        // Looking at the backdrop and then checking after one step shows the icon restarting from
        // XZ0 instead of carrying on from where it stopped.
        Program.Look("UIRemote");
        Engine.Step();
        Assert.Equal("XZ0", Sd.Find("XZ").renderer.material.mainTexture.name);
    }

    [Fact]
    public void TheMessengerHelperOutlivesLevelLoadsAndCleansUpWhenDisabled()
    {
        Sd.Start("0", "1", " ");
        GameObject helper = Sd.Find("MessengerHelper");
        // A null-valued entry is added so the test can see whether the table survives the level
        // load and whether disabling the helper clears it.
        OVRMessenger.eventTable["listener"] = null;
        Program.Execute("key Escape");
        Engine.Run(1f);
        // After Escape and a second of steps, two helpers exist: the new level's helper and the
        // original one, which is still in the scene.
        Assert.Equal(2, Engine.Objects.Count(o => o.name == "MessengerHelper"));
        Assert.Contains(helper, Engine.Objects);
        Assert.True(OVRMessenger.eventTable.ContainsKey("listener"));
        // Disabling the original helper must empty the whole table, including the entry added
        // above.
        helper.GetComponent<MessengerHelper>().enabled = false;
        Assert.Empty(OVRMessenger.eventTable);
    }
}

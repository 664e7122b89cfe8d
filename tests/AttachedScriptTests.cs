// Jobs 23-36: the scripts that other scenes attach, each attached to the few objects it uses and run by the
// engine stand-in's loop.
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public class AttachedScriptTests
{
    /// <summary>A fresh engine with the objects built as a scene file would, after one step (the Starts).</summary>
    static void Scene(Action build) { Engine.Reset(); Engine.Build(build); Engine.Step(); }

    /// <summary>
    /// Each call makes its own GameObject, so two Adds never share one.
    /// </summary>
    static T Add<T>(string name) where T : Component { return new GameObject(name).AddComponent<T>(); }

    /// <summary>The lines Debug.Log wrote while the action ran.</summary>
    static string[] Log(Action run)
    {
        // Debug.Log reaches Console here, so swapping Console.Out captures it; finally restores
        // the old writer even if the action throws, so later output is not lost.
        TextWriter was = Console.Out;
        StringWriter log = new StringWriter();
        Console.SetOut(log);
        try { run(); } finally { Console.SetOut(was); }
        // Empty entries are dropped, so an action that logs nothing gives an empty array rather
        // than one blank line.
        return log.ToString().Split(Environment.NewLine, StringSplitOptions.RemoveEmptyEntries);
    }

    [Fact]
    public void FpsGuiShowsTheFrameRateOverItsInterval()
    {
        Scene(() => Add<FPSGui>("fps"));
        // This label is drawn right after the Start step, before any interval has been measured.
        Assert.Equal(new[] { "Label: FPS:0.00" }, GUI.Drawn);
        // Runs long enough for the label to be refreshed from frames counted by the loop.
        Engine.Run(1.1f);
        Assert.Equal(new[] { "Label: FPS:50.00" }, GUI.Drawn);
    }

    /// <summary>Two loaded 60 s players, paused gapMs apart, and a FrameSync checking them every second.</summary>
    static MediaPlayerCtrl[] Synced(int gapMs)
    {
        string movie = Sd.Movie("sync.mp4");
        MediaPlayerCtrl[] p = new MediaPlayerCtrl[2];
        Scene(() =>
        {
            FrameSync sync = Add<FrameSync>("sync");
            sync.huaMian1 = p[0] = Add<MediaPlayerCtrl>("p1");
            sync.huaMian2 = p[1] = Add<MediaPlayerCtrl>("p2");
            // One check a second, so Engine.Run(n) below gives n checks.
            sync.XunHuanTime = 1f;
        });
        // Loading after Scene leaves both players READY; player one sits at 10000 ms and player
        // two gapMs later. They are never played, so a position changes only when FrameSync seeks
        // it.
        for (int i = 0; i < 2; i++) { p[i].Load(movie); p[i].SeekTo(10000 + i * gapMs); }
        return p;
    }

    [Fact]
    public void FrameSyncsButtonShowsTheGapAndItsClickSkipsPlayerOneFiveSeconds()
    {
        MediaPlayerCtrl[] p = Synced(60);
        Engine.Step();
        // The button shows both positions, their difference and a trailing 0; GUI.Click finds a
        // button by this exact text.
        Assert.Equal(new[] { "Button: 10000 - 10060 = -60 0" }, GUI.Drawn);
        GUI.Click("10000 - 10060 = -60 0");
        Engine.Step();
        // The click moved player one from 10000 to 15000, five seconds on.
        Assert.Equal(15000, p[0].GetSeekPosition());
    }

    /// <summary>
    /// The cases trace both thresholds: a 60 ms gap after three checks brings player two back to
    /// 10000; a 50 ms gap is never corrected; two checks are not yet enough even at 60 ms.
    /// </summary>
    [Theory]
    [InlineData(60, 3, 10000)]
    [InlineData(50, 3, 10050)]
    [InlineData(60, 2, 10060)]
    public void FrameSyncSeeksBothToPlayerOneOnlyPastBothThresholds(int gapMs, int checks, int p2After)
    {
        MediaPlayerCtrl[] p = Synced(gapMs);
        Engine.Run(checks);
        Assert.Equal(10000, p[0].GetSeekPosition());
        Assert.Equal(p2After, p[1].GetSeekPosition());
    }

    [Fact]
    public void StarLoadsTheLogoOnBothPlayersAtThreeSecondsAndPlaysThemAtSix()
    {
        MediaPlayerCtrl left = null, right = null;
        Scene(() =>
        {
            Star star = Add<Star>("star");
            star.scrMedia_left = left = Add<MediaPlayerCtrl>("left");
            star.scrMedia_right = right = Add<MediaPlayerCtrl>("right");
        });
        Engine.Run(2.9f);
        // At 2.9 s nothing has been loaded; the next 0.2 s crosses the three-second mark.
        Assert.Null(right.Path);
        Engine.Run(0.2f);
        Assert.Equal("Welreno_logo_video.mp4", left.Path);
        Assert.Equal("Welreno_logo_video.mp4", right.Path);
        // Only the right player is audible.
        Assert.Equal((0f, 1f), (left.Volume, right.Volume));
        // Loaded but not yet playing; that waits for the six-second mark.
        Assert.Equal(MEDIAPLAYER_STATE.READY, left.State);
        Engine.Run(3f);
        Assert.Equal((MEDIAPLAYER_STATE.PLAYING, MEDIAPLAYER_STATE.PLAYING), (left.State, right.State));
    }

    [Fact]
    public void CopyScreenTextureTakesTheSourcesTextureEachFrame()
    {
        Renderer video = null, screen = null;
        Scene(() =>
        {
            video = Add<Renderer>("video");
            screen = Add<Renderer>("screen");
            screen.gameObject.AddComponent<CopyScreenTexture>().textureVideo = video.gameObject;
        });
        // A texture set on the source after Start still reaches the screen on the next step, so
        // the copy repeats every frame rather than once.
        Texture frame = new Texture2D(2, 2);
        video.material.mainTexture = frame;
        Engine.Step();
        Assert.Same(frame, screen.material.mainTexture);
    }

    [Fact]
    public void OvrUtilsSetsTheLocalTransform()
    {
        Engine.Reset();
        GameObject go = new GameObject("go");
        Transform from = new GameObject("from").transform;
        from.position = new Vector3(4, 5, 6);
        from.rotation = Quaternion.AngleAxis(30, Vector3.up);
        from.localScale = new Vector3(3, 3, 3);
        Transform to = go.transform;
        // Position and rotation come from from's world values and scale from its localScale; all
        // three land on go's local transform.
        OVRUtils.SetLocalTransform(ref go, ref from);
        Assert.Equal((from.position, from.rotation, from.localScale), (to.localPosition, to.localRotation, to.localScale));
        OVRUtils.SetLocalTransformIdentity(ref go);
        Assert.Equal((Vector3.zero, Quaternion.identity, Vector3.one), (to.localPosition, to.localRotation, to.localScale));
    }

    [Theory]
    [InlineData(true, "0 1", "1 1", "1 0", "0 0")]
    [InlineData(false, "0 0", "1 0", "1 1", "0 1")]
    public void OvrUtilsBlitDrawsTheUnitQuadIntoDestOnceAPass(bool flip, string uv1, string uv2, string uv3, string uv4)
    {
        Engine.Reset();
        // The name lets the global texture call be read as "src" in GL.Calls.
        RenderTexture source = new RenderTexture(4, 4, 0) { name = "src" }, dest = new RenderTexture(4, 4, 0);
        // A two-pass material makes the quad drawn twice, each time after its own SetPass.
        new OVRUtils().Blit(source, dest, new Material { passCount = 2 }, flip);
        Assert.Same(dest, RenderTexture.active);
        // Begin 7 is GL.QUADS. The corners go from the origin round the unit square at depth 0.1,
        // and flip changes only each corner's v coordinate: true gives 1, 1, 0, 0 where false
        // gives 0, 0, 1, 1.
        string[] quad = { "Begin 7", "TexCoord2 " + uv1, "Vertex3 0 0 0.1", "TexCoord2 " + uv2, "Vertex3 1 0 0.1",
            "TexCoord2 " + uv3, "Vertex3 1 1 0.1", "TexCoord2 " + uv4, "Vertex3 0 1 0.1", "End" };
        Assert.Equal(new[] { "Global _MainTex src", "PushMatrix", "LoadOrtho", "SetPass 0" }.Concat(quad)
            .Append("SetPass 1").Concat(quad).Append("PopMatrix"), GL.Calls);
    }

    /// <summary>A main camera 10 units behind the origin and the bar with its collider; returns the bar.</summary>
    static Transform Bar()
    {
        Transform bar = null;
        Scene(() =>
        {
            // The tag is what lets Camera.main find this camera.
            GameObject cam = new GameObject("cam") { tag = "MainCamera" };
            cam.AddComponent<Camera>();
            cam.transform.position = new Vector3(0, 0, -10);
            bar = Add<BoxCollider>("bar").transform;
            bar.gameObject.AddComponent<jindutiao>();
        });
        // Pressing over the bar and stepping once starts the drag; after this only the mouse
        // position changes.
        Input.mousePosition = Camera.main.WorldToScreenPoint(bar.position);
        Input.SetMouseButton(true);
        Engine.Step();
        return bar;
    }

    static void MouseAt(float x)
    {
        // Turns a world x on the axis into a screen point, so the assertions stay in world units.
        Input.mousePosition = Camera.main.WorldToScreenPoint(new Vector3(x, 0, 0));
        Engine.Step();
    }

    [Fact]
    public void JindutiaoStartsAtTheLeftEndAndFollowsAMouseDragAlongX()
    {
        Transform bar = Bar();
        // The press alone puts the bar at its left end, -0.5.
        Assert.Equal(new Vector3(-0.5f, 0, 0), bar.position);
        MouseAt(0.2f);
        Assert.Equal(0.2f, bar.position.x, 4);
        // With the button up, moving the mouse no longer moves the bar.
        Input.SetMouseButton(false);
        MouseAt(0.3f);
        Assert.Equal(0.2f, bar.position.x, 4);
    }

    [Theory]
    [InlineData(1, 0.48f, 0.5f)]
    [InlineData(-1, -0.5f, -0.5f)]
    public void JindutiaoStopsAtTheEndsOfItsRange(int pixelsAStep, float low, float high)
    {
        Transform bar = Bar();
        // A hundred one-pixel steps go well past either end. The right end is allowed to stop
        // slightly short, anywhere from 0.48 to 0.5, while the left must be exactly -0.5.
        for (int i = 0; i < 100; i++) { Input.mousePosition += new Vector3(pixelsAStep, 0, 0); Engine.Step(); }
        Assert.InRange(bar.position.x, low, high);
    }

    [Theory]
    [InlineData("jindukuai", 0.3f)]
    [InlineData("Untagged", 0f)]
    public void ShexianMovesUikuaiToTheRaysHitOnTheBarsBlock(string tag, float x)
    {
        Transform uikuai = null;
        // Log only keeps the script's console output out of the test run.
        Log(() => Scene(() =>
        {
            GameObject start = new GameObject("start");
            start.transform.position = new Vector3(0.3f, 0, 0);
            BoxCollider block = Add<BoxCollider>("block");
            block.tag = tag;
            block.transform.position = new Vector3(0, 0, 5);
            // The block is 2 wide at z = 5, so x 0.3 lies on it; only the jindukuai tag yields
            // that hit, and any other tag leaves uikuai at x 0.
            block.transform.localScale = new Vector3(2, 1, 0.1f);
            shexian ray = Add<shexian>("ray");
            ray.RemoteStartPoint = start;
            ray.uikuai = uikuai = new GameObject("uikuai").transform;
        }));
        Assert.Equal(x, uikuai.position.x, 4);
    }

    [Fact]
    public void ShuxueLogsItsAnglesAndItsButtonTurnsFuwuti()
    {
        GameObject fuwuti = null;
        string[] log = Log(() => Scene(() =>
        {
            shuxue s = Add<shuxue>("s");
            s.transform.localEulerAngles = new Vector3(0, 90, 0);
            s.fuwuti = fuwuti = new GameObject("fuwuti");
        }));
        // The angles are logged as whole numbers, labelled x:, Y: and Z:.
        Assert.Equal(new[] { "x:0", "Y:90", "Z:0" }, log);
        GUI.Click("SHENQIDESHI");
        Engine.Step();
        // The turns are compared by angle within 0.01 degrees, since float products of quaternions
        // rarely match exactly.
        Quaternion turns = Quaternion.AngleAxis(-45, Vector3.forward) * Quaternion.AngleAxis(-15, Vector3.right)
            * Quaternion.AngleAxis(-30, Vector3.up);
        Assert.True(Quaternion.Angle(turns, fuwuti.transform.rotation) < 0.01f);
    }

    [Fact]
    public void TexttesButtonAsksTheHostForTheModelAndThenShowsIt()
    {
        // Installing before Scene makes this host the current activity, which the script reaches
        // when it calls out.
        HostActivity host = HostActivity.Install();
        host.MobileModel = "3";
        Scene(() => Add<textttes>("t"));
        GUI.Click("A:mayemeiyou");
        // The host's answer is queued, so a short run lets it reach the script and the button
        // redraw with it.
        Engine.Run(0.04f);
        Assert.Equal(new[] { "funMobileModel" }, host.Calls);
        Assert.Equal(new[] { "Button: A:3" }, GUI.Drawn);
    }

    [Fact]
    public void Tt2LogsItsQuotedWord()
    {
        // The expected line includes the quote characters.
        Assert.Equal(new[] { "\"dsfefesra\"" }, Log(() => Scene(() => Add<tt2>("t"))));
    }

    [Fact]
    public void QuitScriptsEscapeHandsBackToTheHost()
    {
        HostActivity host = HostActivity.Install();
        Scene(() => Add<quitScript>("q"));
        Input.PressKey(KeyCode.Escape);
        // The host prints calls it does not handle, and Log keeps that print out of the test
        // output; only the recorded call is checked.
        Log(Engine.Step);
        Assert.Equal(new[] { "StartActivity1(showBack)" }, host.Calls);
    }

    [Fact]
    public void UVmuTestsButtonsRestartTheAdvertAndSwapTheSurfaces()
    {
        GameObject left = null, right = null, ping = null;
        Scene(() =>
        {
            left = new GameObject("zuo");
            right = new GameObject("you");
            ping = new GameObject("ping");
            ping.AddComponent<Renderer>();
            ping.AddComponent<AdvertisingPlayCtrl>();
            UVmuTest uv = Add<UVmuTest>("uv");
            uv.goZuoping = left;
            uv.goYouping = right;
            uv.goPing = ping;
        });
        AdvertisingPlayCtrl advert = ping.GetComponent<AdvertisingPlayCtrl>();
        advert.Load(Sd.Movie("advert.mp4"));
        foreach (string button in new[] { "1", "2" })
        {
            // Each round plays the advert for a second first, so a position of 0 afterwards proves
            // the button rewound it and left it playing.
            advert.Play();
            Engine.Run(1f);
            GUI.Click(button);
            Engine.Step();
            Assert.Equal((0, MEDIAPLAYER_STATE.PLAYING), (advert.GetSeekPosition(), advert.State));
            // Button 1 shows both side surfaces; button 2 enables ping's renderer instead; ping
            // stays active either way.
            Assert.Equal(button == "1", left.activeSelf && right.activeSelf);
            Assert.Equal(button == "2", ping.renderer.enabled);
            Assert.True(ping.activeSelf);
        }
    }

    [Fact]
    public void UIButtonTestHoversAtOnceAndLogsTheDurationOnAClick()
    {
        UIButton button = null;
        Scene(() =>
        {
            button = Add<UIButton>("button");
            // 0.5 differs from the default 0.2, so the logged value shows the button's own
            // duration is read.
            button.duration = 0.5f;
            Add<UIButton_test>("t").UB = button;
        });
        Assert.Equal(UIButtonColor.State.Hover, button.state);
        // OnClick is sent by hand because the stub widgets take no input.
        Assert.Equal(new[] { "0.5" }, Log(() => button.gameObject.SendMessage("OnClick")));
    }

    [Fact]
    public void UIInputTestsLeftShiftWritesTheValueToTheLabel()
    {
        UILabel label = null;
        Scene(() =>
        {
            UIInput input = Add<UIInput>("input");
            input.label = label = Add<UILabel>("label");
            input.value = "hello";
            Add<UIInput_test>("t").UI = input;
        });
        // The label stays empty until the key is pressed; Start alone does not write it.
        Assert.Equal("", label.text);
        Input.PressKey(KeyCode.LeftShift);
        Engine.Step();
        Assert.Equal("hello", label.text);
    }

    [Fact]
    public void UIPopupListTestsOnChangeRemovesTheChosenItem()
    {
        UIPopupList pop = null;
        UIPopupList_test test = null;
        Scene(() =>
        {
            test = Add<UIPopupList_test>("t");
            test.pop = pop = Add<UIPopupList>("pop");
            pop.items.AddRange(new[] { "a", "b", "c" });
        });
        pop.value = "b";
        // onChange is called directly, since the stub popup raises no change events.
        test.onChange();
        Assert.Equal(new[] { "a", "c" }, pop.items);
    }

    /// <summary>A 200 wide bar filled to 0.5 (max 100), handles at x1 and x2, and the test script with min.</summary>
    static (Transform, Transform, UILabel, UILabel) ProgressBar(float min, float x1, float x2)
    {
        Transform p1 = null, p2 = null;
        UILabel l1 = null, l2 = null;
        Scene(() =>
        {
            UIProgressBar bar = Add<UIProgressBar>("bar");
            bar.backgroundWidget = Add<UIWidget>("background");
            bar.backgroundWidget.width = 200;
            // Half of width 200 puts the filled end at local x 100.
            bar.value = 0.5f;
            UIProcessBar_test test = Add<UIProcessBar_test>("t");
            test.upb = bar;
            test.p1 = p1 = new GameObject("p1").transform;
            test.p2 = p2 = new GameObject("p2").transform;
            p1.localPosition = new Vector3(x1, 0, 0);
            p2.localPosition = new Vector3(x2, 0, 0);
            test.l1 = l1 = Add<UILabel>("l1");
            test.l2 = l2 = Add<UILabel>("l2");
            test.min = min;
        });
        return (p1, p2, l1, l2);
    }

    [Fact]
    public void UIProcessBarTestLabelsTheHandlesValuesAndKeepsThemOnTheFilledPart()
    {
        // The handle at 150 is pulled back to the filled end, 100, and the one at -20 up to min,
        // 10. The labels first show the starting positions (150/200 = 0.75; -20 clamps to 0), then
        // after a step the new ones (100/200 = 0.5, 10/200 = 0.05).
        var (p1, p2, l1, l2) = ProgressBar(10, 150, -20);
        Assert.Equal(("0.75", "0"), (l1.text, l2.text));
        Assert.Equal((100f, 10f), (p1.localPosition.x, p2.localPosition.x));
        Engine.Step();
        Assert.Equal(("0.5", "0.05"), (l1.text, l2.text));
    }

    /// <summary>
    /// When min, 120, lies past the filled end, 100, the handle stops at 100; a handle at 50,
    /// inside 10 to 100, stays where it is.
    /// </summary>
    [Theory]
    [InlineData(10, 50, 50)]
    [InlineData(120, 50, 100)]
    public void UIProcessBarTestsMaxWinsOverMin(float min, float x, float kept)
    {
        var (p1, _, _, _) = ProgressBar(min, x, 0);
        Assert.Equal(kept, p1.localPosition.x);
    }

    [Fact]
    public void UISpriteTestLogsTheAtlasSpriteCount()
    {
        string[] log = Log(() => Scene(() =>
        {
            UIAtlas atlas = Add<UIAtlas>("atlas");
            // Two entries, so 2 is logged.
            atlas.spriteList.Add(new UISpriteData());
            atlas.spriteList.Add(new UISpriteData());
            UISprite sprite = Add<UISprite>("sprite");
            sprite.atlas = atlas;
            Add<UISprite_test>("t").us = sprite;
        }));
        Assert.Equal(new[] { "2" }, log);
    }

    [Fact]
    public void UIToggleTestLogsBothValuesAndAFlipsTheFirst()
    {
        UIToggle first = null;
        string[] log = Log(() => Scene(() =>
        {
            UIToggle_test test = Add<UIToggle_test>("t");
            test.Ut_G1_0 = first = Add<UIToggle>("first");
            test.Ut_G1_1 = Add<UIToggle>("second");
            // Only the second toggle is on, so the log reads False then True.
            test.Ut_G1_1.value = true;
        }));
        Assert.Equal(new[] { "False", "True" }, log);
        // Start turns on the first toggle's instantTween.
        Assert.True(first.instantTween);
        Input.PressKey(KeyCode.A);
        Engine.Step();
        Assert.True(first.value);
    }

    [Fact]
    public void ScrollViewTestsKeysAndButtonsMoveTheViewAndAttachItsCallbacks()
    {
        UIScrollView view = null;
        Scene(() =>
        {
            Scroll_View_test test = Add<Scroll_View_test>("t");
            test.Usv = view = Add<UIScrollView>("view");
            test.Btns = new[] { "B1", "B2", "B3", "B4", "B5", "B6" }.Select(n => new GameObject(n)).ToArray();
        });
        Input.PressKey(KeyCode.A);
        Engine.Step();
        // A moves the view 10 along x.
        Assert.Equal(10f, view.transform.localPosition.x);
        // The clicks go in this order from x 10: B2 adds 10, B3 takes 10 away, B1 resets to 0, and
        // B4 to B6 leave it there.
        var clicks = new[] { ("B2", 20f), ("B3", 10f), ("B1", 0f), ("B4", 0f), ("B5", 0f), ("B6", 0f) };
        foreach ((string button, float x) in clicks)
        {
            GameObject.Find(button).SendMessage("OnClick");
            Assert.Equal(x, view.transform.localPosition.x);
        }
        // Calling the three callbacks would throw if Start had left any of them unset; each logs
        // its own word.
        Assert.Equal(new[] { "DragFinished", "StoppedMoving", "Moving" },
            Log(() => { view.onDragFinished(); view.onStoppedMoving(); view.onMomentumMove(); }));
    }

    [Fact]
    public void ImageToByteArrayWritesTheImageAsJpeg()
    {
        byte[] jpeg = new OpenAndroidActive().imageToByteArray(new System.Drawing.Bitmap(4, 4));
        // 0xFF 0xD8 is the JPEG start-of-image marker.
        Assert.Equal(new byte[] { 0xFF, 0xD8 }, jpeg.Take(2));
    }
}

// Jobs 3, 6, 10-13: replay, back to the host menu, the video library, the launcher start, voice commands and the
// voice assistant, with the rules they rest on (keywords, volume bounds, name cutting, pages, mm:ss).
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using UnityEngine;
using Xunit;

public class LibraryAndVoiceTests
{
    /// <summary>
    /// Commands go to Program.Execute in order. A "wait" command advances the engine by its
    /// seconds.
    /// </summary>
    static void Do(params string[] commands) { foreach (string c in commands) Program.Execute(c); }
    /// <summary>
    /// The three visible name slots are yingpianName1 to yingpianName3. An empty slot reads "".
    /// </summary>
    static string[] Names() { return new[] { 1, 2, 3 }.Select(i => Sd.Get<TextMesh>("yingpianName" + i).text).ToArray(); }
    static string Thumb(int i) { return Sd.Find("selectVideo" + i).renderer.material.mainTexture.name; }
    /// <summary>
    /// Reads the host's voice file, trimmed. Commands that have been handled leave "empty" in it.
    /// </summary>
    static string VoiceFile() { return File.ReadAllText(Path.Combine(HostActivity.VoiceFolder, HostActivity.VoiceFile)).Trim(); }

    [Fact]
    public void TheMovieStopsAtItsEndAndPlaysAgainThreeSecondsLater()
    {
        Sd.Card();
        // A 300 ms movie makes the end arrive quickly after playback starts.
        Sd.Start("0", "0", Sd.Movie("r.mp4", 300));
        Engine.Run(12.5f); // the movie and its wall-clock timer start in the last step
        MediaPlayerCtrl movie = Sd.Movie();
        Assert.Equal(MEDIAPLAYER_STATE.PLAYING, movie.State);
        TXTFileComFun player = Sd.Get<TXTFileComFun>("OVRCameraController");
        // Polls with real 20 ms sleeps, up to about 3 s of wall time, until the player reports
        // STOPPED.
        for (int i = 0; i < 150 && movie.State != MEDIAPLAYER_STATE.STOPPED; i++) { Thread.Sleep(20); Engine.Step(); }
        player.globalTimer.Stop(); // the wall-clock timer has fired; the restart runs in simulated time
        Assert.Equal(MEDIAPLAYER_STATE.STOPPED, movie.State);
        // Still stopped at 2.9 s but playing by 3.1 s, so the restart comes three seconds after
        // the stop.
        Engine.Run(2.9f);
        Assert.Equal(MEDIAPLAYER_STATE.STOPPED, movie.State);
        Engine.Run(0.2f);
        Assert.Equal(MEDIAPLAYER_STATE.PLAYING, movie.State);
        player.globalTimer.Stop();
    }

    [Theory]
    [InlineData("1", false, true)]
    [InlineData("0", false, false)]
    [InlineData("1", true, true)]
    public void BackTellsTheHostAndLeavesWhenTheFileSaysAMovieWasSelected(string flag, bool touch, bool leaves)
    {
        // The second mode line is the flag. Touch followed by a click on the back button, or
        // Escape, must both call StartActivity1(showBack).
        HostActivity host = Sd.Start("0", flag, " ");
        Engine.Run(0.1f);
        if (touch) Do("touch", "click 返回"); else Do("key Escape");
        Assert.Contains("StartActivity1(showBack)", host.Calls);
        List<string> seen = new List<string>();
        // The start level appears within the next 50 steps only when the flag is "1". In every
        // case cinema2 is loaded again by the end, because mode "0" routes start back to it.
        for (int i = 0; i < 50; i++) { Engine.Step(); seen.Add(Application.loadedLevelName); }
        Assert.Equal(leaves, seen.Contains("start"));
        Assert.Equal("cinema2", Application.loadedLevelName);
    }

    [Fact]
    public void TheLibraryPagesThreeNamesAndPlaysTheChosenFile()
    {
        string[] movies = Sd.Card("a.mp4", "averyveryverylongname.mp4", "b.mp4", "c.mp4");
        // Thumbnails exist only for a.mp4 and c.mp4. The others show the texture named "000".
        foreach (int i in new[] { 0, 3 }) File.WriteAllBytes(Path.ChangeExtension(movies[i], ".jpg"), new byte[] { 1 });
        Sd.Start("0", "0", " ");
        // Opens the controls, crosses the backdrop, then opens the picker from Menu and waits 4 s
        // for the scan.
        Do("look Ctrl", "wait 2.5", "look UIRemote", "wait 0.1", "look Menu", "wait 4");
        // "averyveryverylongname" is cut to "averyver", then "...", then its last two characters
        // "me", then ".mp4".
        Assert.Equal(new[] { "a.mp4", "averyver...me.mp4", "b.mp4" }, Names());
        Assert.Equal(new[] { "a.jpg", "000" }, new[] { Thumb(1), Thumb(2) });
        Assert.False(Sd.Find("CtrlsBtn").activeSelf);
        Do("look UIRemote", "wait 0.1", "look selectVideoHouFan", "wait 2.5");
        // The second page holds only c.mp4; the other two slots are blank.
        Assert.Equal(new[] { "c.mp4", "", "" }, Names());
        Assert.Equal(new[] { "c.jpg", "000" }, new[] { Thumb(1), Thumb(2) });
        Do("look UIRemote", "wait 0.1", "look selectVideoQianFan", "wait 2.5");
        Assert.Equal("a.mp4", Names()[0]);
        Assert.Equal("a.jpg", Thumb(1));
        // Picking the first slot closes the picker, and a second later a.mp4 plays on the PT
        // player.
        Do("look UIRemote", "wait 0.1", "look selectVideo1", "wait 2.1");
        Assert.False(Sd.Find("selectVideoUI").activeSelf);
        Engine.Run(1f);
        Assert.Equal(movies[0], Sd.Movie().Path);
        Assert.Equal(MEDIAPLAYER_STATE.PLAYING, Sd.Movie().State);
    }

    [Fact]
    public void BackInThePickerReturnsToTheControls()
    {
        Sd.Start("0", "0", " ");
        Do("wait 2.1", "look Back", "wait 2.1");
        Assert.False(Sd.Find("selectVideoUI").activeSelf);
        // Back in the picker leaves the controls open instead.
        Assert.True(Sd.Find("CtrlsBtn").activeSelf);
    }

    [Fact]
    public void AnEmptyLibraryShowsTheNoMovieNoticeAfterRefreshing()
    {
        Sd.Card();
        Sd.Start("0", "0", " ");
        Engine.Run(2.1f);
        // At 2.1 s the refreshing marker is present and the no-movie notice is still hidden. After
        // the scan finds nothing, the notice shows.
        Assert.NotNull(Sd.Find("Refreshing"));
        Assert.False(Sd.Find("NullMovie").activeSelf);
        Engine.Run(2.1f);
        Assert.NotNull(Sd.Find("Refresh"));
        Assert.True(Sd.Find("NullMovie").activeSelf);
    }

    [Theory]
    [InlineData(3, 1)]
    [InlineData(4, 2)]
    [InlineData(6, 2)]
    [InlineData(7, 3)]
    public void PagesHoldThreeNamesAndStopAtBothEnds(int count, int pages)
    {
        Sd.Card(Enumerable.Range(0, count).Select(i => i + ".mp4").ToArray());
        Sd.Start("0", "0", " ");
        Engine.Run(4.2f);
        OpenAndroidActive remote = Sd.Get<OpenAndroidActive>("Head");
        // Paging forward one more time than there are pages checks that paging stops at the last
        // page.
        for (int i = 0; i <= pages; i++) remote.selectVideoHouFan();
        Engine.Step();
        // The last page starts at 3 × (pages - 1). For example, 7 files make 3 pages, so the last
        // page starts at index 6 and shows "6.mp4", "", "".
        int first = 3 * (pages - 1);
        Assert.Equal(Enumerable.Range(first, 3).Select(i => i < count ? i + ".mp4" : "").ToArray(), Names());
        Assert.NotNull(Sd.Find("selectVideoHouFanBuLiao"));
        // The back button exists only when there is more than one page. The cannot-page markers
        // exist at each end.
        Assert.Equal(pages > 1, Sd.Find("selectVideoQianFan") != null);
        for (int i = 0; i <= pages; i++) remote.selectVideoQianFan();
        Engine.Step();
        Assert.Equal("0.mp4", Names()[0]);
        Assert.NotNull(Sd.Find("selectVideoQianFanBuLiao"));
        Assert.Equal(pages > 1, Sd.Find("selectVideoHouFan") != null);
    }

    /// <summary>
    /// Base names of up to 10 characters are kept whole. Longer ones keep the first eight
    /// characters, "..." and the last two. Only the final extension counts, so "a.b.cdefghijk"
    /// becomes "a.b.cdef...jk.mkv".
    /// </summary>
    [Theory]
    [InlineData("abcdefghij.mp4", "abcdefghij.mp4")]
    [InlineData("abcdefghijk.mp4", "abcdefgh...jk.mp4")]
    [InlineData("a.b.cdefghijk.mkv", "a.b.cdef...jk.mkv")]
    public void LongNamesAreCutToEightCharactersDotsTheLastTwoAndTheExtension(string file, string shown)
    {
        Sd.Card(file);
        Sd.Start("0", "0", " ");
        Engine.Run(4f);
        Assert.Equal(shown, Names()[0]);
    }

    [Fact]
    public void AStartFromTheLauncherOpensAndRefreshesThePickerAtTheSecondVoiceTick()
    {
        HostActivity host = Sd.Start("0", "0", " ");
        // At 1.9 s the picker is still hidden and no scan has been asked for. By 2.1 s both have
        // happened.
        Engine.Run(1.9f);
        Assert.False(Sd.Find("selectVideoUI").activeSelf);
        Assert.DoesNotContain("funRefreshLocalResourcePath", host.Calls);
        Engine.Run(0.2f);
        Assert.True(Sd.Find("selectVideoUI").activeSelf);
        Assert.Contains("funRefreshLocalResourcePath", host.Calls);
    }

    [Fact]
    public void SpokenCommandsDriveThePlayerAndAreConsumed()
    {
        MediaPlayerCtrl movie = Sd.Playing(Sd.Card("a.mp4")[0]);
        Do("say 我要快进", "wait 1");
        // The first spoken command sets speed 2 and mutes the sound, and the file is reset to
        // "empty".
        Assert.Equal(2f, movie.Speed);
        Assert.Equal(0f, movie.Volume);
        Assert.Equal("empty", VoiceFile());
        Do("say 暂停", "wait 2");
        Assert.Equal(MEDIAPLAYER_STATE.PAUSED, movie.State);
        Assert.Equal("01:00", Sd.Get<TextMesh>("TEnd").text);
        // The position is under 10 s here, so TING is "00:0" followed by the whole seconds.
        Assert.Equal("00:0" + movie.GetSeekPosition() / 1000, Sd.Get<TextMesh>("TING").text);
        // The slider shows position / 60000, the 60 s length of the card movie.
        Assert.Equal(movie.GetSeekPosition() / 60000f, Sd.Get<UISlider>("Slider").value, 3);
        Do("say ", "wait 1");
        // An empty utterance plays one of voice7 to voice9.
        Assert.Matches("voice[789]", Sd.Get<AudioSource>("MM").lastPlayed.name);
    }

    [Theory]
    [InlineData("先暂停再开始", MEDIAPLAYER_STATE.PLAYING, 1, 0.5)]
    [InlineData("播放然后暂停", MEDIAPLAYER_STATE.PAUSED, 1, 0.5)]
    [InlineData("请停止", MEDIAPLAYER_STATE.STOPPED, 1, 0.5)]
    [InlineData("我要快进快进", MEDIAPLAYER_STATE.PLAYING, 3, 0)]
    [InlineData("快进快进快进快进", MEDIAPLAYER_STATE.PLAYING, 4, 0)]
    [InlineData("我要快退", MEDIAPLAYER_STATE.PLAYING, -2, 0)]
    [InlineData("快退快退快退快退", MEDIAPLAYER_STATE.PLAYING, -4, 0)]
    [InlineData("快进|开始", MEDIAPLAYER_STATE.PLAYING, 1, 0.5)]
    [InlineData("音量增加", MEDIAPLAYER_STATE.PLAYING, 1, 0.6)]
    [InlineData("音量降低", MEDIAPLAYER_STATE.PLAYING, 1, 0.4)]
    [InlineData("降低音量", MEDIAPLAYER_STATE.PLAYING, 1, 0.4)]
    [InlineData("音量减少", MEDIAPLAYER_STATE.PLAYING, 1, 0.4)]
    [InlineData("静音", MEDIAPLAYER_STATE.PLAYING, 1, 0)]
    public void TheLastKeywordSpokenWinsAndSynonymsCount(string said, MEDIAPLAYER_STATE state, float speed, double volume)
    {
        MediaPlayerCtrl movie = Sd.Playing(Sd.Card("a.mp4")[0]);
        // Parts split on '|' are said one second apart, so a later utterance overrides an earlier
        // one.
        foreach (string part in said.Split('|')) Do("say " + part, "wait 1");
        Assert.Equal(state, movie.State);
        // Repeating the speed keyword raises the speed: once gives 2, twice 3, four times 4, and
        // four rewinds give -4. The volume keywords move 0.5 by a tenth, and mute gives 0.
        Assert.Equal(speed, movie.Speed);
        Assert.Equal(volume, movie.Volume, 3);
        Assert.Equal("empty", VoiceFile());
    }

    [Theory]
    [InlineData("增加音量", 1)]
    [InlineData("减少音量", 0.0)]
    public void SpokenVolumeStepsATenthAndStopsAtItsBound(string said, double bound)
    {
        MediaPlayerCtrl movie = Sd.Playing(Sd.Card("a.mp4")[0]);
        // Seven tenths from 0.5 would pass the bound, so the volume clamps at 1 or 0. Afterwards
        // the file still holds the phrase instead of "empty".
        for (int i = 0; i < 7; i++) Do("say " + said, "wait 1");
        Assert.Equal(bound, movie.Volume, 3);
        Assert.Equal(said, VoiceFile());
    }

    [Theory]
    [InlineData(0, "00:00")]
    [InlineData(5000, "00:05")]
    [InlineData(59999, "00:59")]
    [InlineData(65000, "01:05")]
    [InlineData(600000, "10:00")]
    public void TheDurationShowsAsMinutesAndSeconds(int ms, string shown)
    {
        Sd.Card();
        Sd.Start("0", "0", Sd.Movie("m.mp4", ms));
        Engine.Run(2.5f);
        // Minutes and seconds are truncated: 59999 ms shows "00:59" and 600000 ms shows "10:00".
        Assert.Equal(shown, Sd.Get<TextMesh>("TEnd").text);
    }

    [Theory]
    [InlineData(null, "voice[789]", false)]
    [InlineData("暂停", "voice[2-5]", true)]
    public void TheVoiceAssistantPromptsListensAndIsReadyAgain(string said, string lastClip, bool readyAtOnce)
    {
        HostActivity host = Sd.Start("0", "0", " ");
        OpenAndroidActive remote = Sd.Get<OpenAndroidActive>("Head");
        AudioSource audio = Sd.Get<AudioSource>("MM");
        // Gazing at yuyin cross-fades the "shuohua" animation and plays a voice2–voice5 prompt.
        // Gazing at the backdrop then calls StartActivity3.
        Do("look yuyin", "wait 2.1");
        Assert.Equal("shuohua", Sd.Get<Animation>("MM").lastCrossFaded);
        Assert.Matches("voice[2-5]", audio.lastPlayed.name);
        Do("look UIRemote", "wait 2.1");
        Assert.Contains("StartActivity3", host.Calls);
        if (said != null) Program.Say(said);
        Engine.Run(7f);
        Assert.Matches(lastClip, audio.lastPlayed.name);
        // With no speech, a voice7–voice9 clip plays and the assistant is not ready yet. A spoken
        // command leaves it ready at once. Either way it is ready 2 s later.
        Assert.Equal(readyAtOnce, remote.wish_shuohuaOK);
        Engine.Run(2f);
        Assert.True(remote.wish_shuohuaOK);
    }
}

// The GalsaRio and RainDrop video picture books: each book is downloaded by the app's ResUpdate from the
// server's book folder, its scene loaded through the hook, and its pages shown through the EasyAR stand-in.
// Both books' first page ("3A1_sea", "p1_rain") plays its clip from 3000 to 9000 ms.
using System;
using System.IO;
using EasyAR;
using UnityEngine;
using Xunit;

/// <summary>
/// Each test opens one book scene through Open, drives frames with Host.Step or TestHost.RunUntil,
/// and checks the player, the HUD and the background. The constructor clears static state shared
/// between tests, and Dispose puts back the asset type and the player duration that the tests
/// change.
/// </summary>
public class VideoBookTests : IDisposable
{
    /// <summary>
    /// xUnit builds a new instance for each test, so these resets run before every test; without
    /// them a page tracked or a time list loaded in one test would carry into the next.
    /// </summary>
    public VideoBookTests()
    {
        // As in a fresh process: the books' shared state and the messenger's listeners start empty.
        Messenger.Cleanup();
        RainyDropGameManager.Inst.Destory();
        // GalsaRio keeps its time list, last target and counter in static fields, so they are
        // cleared here directly; Times() reads this same dictionary when the GalsaRio scene is
        // loaded.
        GalsaRioGameManager.VideoTimeDictionary.Clear();
        GalsaRioGameManager.lastTarget = string.Empty;
        GalsaRioGameManager.CurrNum = 0;
        // The book's one video holds all its pages' clips.
        VideoPlayerBaseBehaviour.StandInDuration = 300;
    }

    /// <summary>
    /// Puts back the asset type set by Open and the duration set by the constructor, so these
    /// static values do not carry past this class's tests.
    /// </summary>
    public void Dispose()
    {
        GameManager.assetType = AssetType.NONE;
        VideoPlayerBaseBehaviour.StandInDuration = 60;
    }

    /// <summary>
    /// Any scene name other than "GalsaRio" selects the RainDrop asset type. The asset type and
    /// server URL are set before the download scene loads, so they are in place when that scene
    /// starts.
    /// </summary>
    static void Open(string scene)
    {
        TestHost.Reset();
        GameManager.assetType = scene == "GalsaRio" ? AssetType.GALSARIO : AssetType.RAINDROP;
        Constance.ServerURl = "http://127.0.0.1:8085"; // as the splash sets it, pointed at this machine
        Host.LoadFirstScene("download");
        TestHost.RunUntil(() => Application.loadedLevelName != "download");
        // If the download flow moves to a scene other than this book, the book is loaded
        // explicitly; the wait that follows covers both paths.
        if (Application.loadedLevelName != scene) Application.LoadLevel(scene);
        TestHost.RunUntil(() => Application.loadedLevelName == scene);
        // The loading panel's percent label: a reference its prefab (art, a placeholder here) would hold.
        UILoadingPanel.OnInstance().TextPer = new GameObject("TextPer").AddComponent<UILabel>();
        // Requiring both a hidden panel and a non-empty time list means no test starts before the
        // page times have been read.
        TestHost.RunUntil(() => !UILoadingPanel.OnInstance().gameObject.activeSelf && Times().Count > 0);
    }

    /// <summary>
    /// Maps a page name to its time entry, such as "HL_3000_9000". GalsaRio's list is static, while
    /// RainDrop's belongs to the manager instance.
    /// </summary>
    static System.Collections.Generic.Dictionary<string, string> Times()
    {
        return Application.loadedLevelName == "GalsaRio" ? GalsaRioGameManager.VideoTimeDictionary : RainyDropGameManager.Inst.VideoTimeDictionary;
    }

    /// <summary>
    /// The test fails unless ReportFound returns 1 for the given page name.
    /// </summary>
    static void Show(string page) { Assert.Equal(1, ImageTrackerBaseBehaviour.ReportFound(page)); }

    /// <summary>
    /// Returns null when no player exists, so the waits check Player() != null before calling
    /// Position().
    /// </summary>
    static VideoPlayerBaseBehaviour Player() { return UnityEngine.Object.FindObjectOfType<VideoPlayerBaseBehaviour>(); }

    static int Position() { return Player().CurPosition(); }

    /// <summary>
    /// RainDrop's controls sit under a "watch" child, so "pauseBtn" becomes "watch/pauseBtn", while
    /// GalsaRio's are direct children. The GalsaRio UI is searched first; if neither UI exists, ui
    /// is null and the next line throws.
    /// </summary>
    static GameObject Hud(string child)
    {
        Component ui = (Component)UnityEngine.Object.FindObjectOfType<GalsaRioGameMainUI>() ?? UnityEngine.Object.FindObjectOfType<RainDropGameMainUI>();
        return ui.transform.Find(ui is RainDropGameMainUI ? "watch/" + child : child).gameObject;
    }

    /// <summary>
    /// Sends OnClick straight to the object, with no raycast or collider involved.
    /// </summary>
    static void Click(GameObject go) { UICamera.Notify(go, "OnClick", null); }

    /// <summary>
    /// Gives the name of the "bj" texture, or null when no texture is set.
    /// </summary>
    static string Background() { Texture t = GameObject.Find("bj").GetComponent<UITexture>().mainTexture; return t == null ? null : t.name; }

    /// <summary>
    /// One touch is created per point, with finger ids 0, 1 and so on, all in the same phase; the
    /// single Step lets the gesture code see that phase for exactly one frame.
    /// </summary>
    static void Touch(TouchPhase phase, params Vector2[] at)
    {
        var touches = new Touch[at.Length];
        for (int i = 0; i < at.Length; i++) touches[i] = new Touch { fingerId = i, position = at[i], phase = phase };
        Input.SetTouches(touches);
        Host.Step();
    }

    /// <summary>
    /// Projects the world point through the main camera, then sends Began and Ended on two
    /// consecutive frames at that pixel.
    /// </summary>
    static void Tap(Vector3 world)
    {
        Vector2 at = Camera.main.WorldToScreenPoint(world);
        Touch(TouchPhase.Began, at);
        Touch(TouchPhase.Ended, at);
    }

    [Theory]
    [InlineData("GalsaRio", "75%", "3A1_sea", "HL_3000_9000")]
    [InlineData("RainDrop", "80%", "p1_rain", "KY_3000_9000")]
    public void TheTargetsAndTheTimeListLoadThenTrackingStarts(string scene, string percent, string page, string times)
    {
        Open(scene);
        Assert.Equal(percent, UILoadingPanel.OnInstance().TextPer.text);
        Assert.Equal(times, Times()[page]);
        Assert.Equal(2, Times().Count);
        Show(page);
    }

    [Theory]
    [InlineData("GalsaRio", "3A1_sea", "3A1_bgpic", "/HiCC/Res/GalsaRio/HL.mp4", "4B2_sky")]
    [InlineData("RainDrop", "p1_rain", "p1_bg", "/HiCC/Res/RainDrop/KY.mp4", "p2_cloud")]
    public void APageInViewShowsItsBackgroundAndPlaysItsClipFromItsStartToItsEnd(string scene, string page, string picture, string video, string next)
    {
        Open(scene);
        Show(page);
        TestHost.RunUntil(() => Background() == picture && Player() != null && Position() > 0);
        Assert.EndsWith(video, Player().Path);
        // The start of 3000 comes from the "_3000_9000" time entry; the 100 ms margin allows for
        // the frames that ran during the wait.
        Assert.InRange(Position(), 3000, 3100);
        Assert.True(Hud("broder").activeSelf);
        // The pause button appears once the clip reaches its end. Ten more steps still leave the
        // position within 9000 to 9040, showing the clip holds at its end rather than running on
        // into the next page.
        TestHost.RunUntil(() => Hud("pauseBtn").activeSelf, 400);
        for (int i = 0; i < 10; i++) Host.Step();
        Assert.InRange(Position(), 9000, 9040);
        if (scene == "GalsaRio")
            Assert.Equal("3Akuang", Hud("broder").GetComponent<UITexture>().mainTexture.name);
        // The duration of 300 set in the constructor appears as 300000, so the label reads, for
        // example, "9000/300000".
        Assert.Equal(Position() + "/300000", Hud(scene == "GalsaRio" ? "broder/Label" : "broder/VideoSlider").GetComponent<UILabel>().text);
        Show(next);
        // The next page plays later in the same video, from 12000.
        TestHost.RunUntil(() => Player() != null && Position() >= 12000);
        Assert.InRange(Position(), 12000, 12040);
    }

    [Theory]
    [InlineData("GalsaRio", "HL_fengmian", "HL_fengmianpic")]
    [InlineData("GalsaRio", "HL_feiye", "HL_bgpic")]
    [InlineData("RainDrop", "KY_fengmian", "KY_fengmian")]
    [InlineData("RainDrop", "KY_feiye", "KY_bg")]
    public void TheCoverAndEndpapersShowTheirPictureAndNoClip(string scene, string page, string picture)
    {
        Open(scene);
        Show(scene == "GalsaRio" ? "3A1_sea" : "p1_rain");
        TestHost.RunUntil(() => Player() != null && Position() > 0);
        Show(page);
        // The cover and endpapers swap the background and remove the player, and the frame is
        // hidden.
        TestHost.RunUntil(() => Background() == picture && Player() == null);
        Assert.False(Hud("broder").activeSelf);
    }

    [Theory]
    [InlineData("GalsaRio", "3A1_sea", "3A1_sea")]
    [InlineData("RainDrop", "p1_rain", "p1_rain")]
    [InlineData("RainDrop", "p1_rain", "p1_rain_b")]
    public void TheSamePageAgainKeepsItsClipPlaying(string scene, string page, string again)
    {
        Open(scene);
        Show(page);
        TestHost.RunUntil(() => Player() != null && Position() > 4000);
        ImageTrackerBaseBehaviour.ReportLost(page);
        // "p1_rain_b" counts as the same page. The position staying within 4000 to 4100 after one
        // step shows the clip was not restarted from 3000.
        Show(again);
        Host.Step();
        Assert.InRange(Position(), 4000, 4100);
    }

    [Theory]
    [InlineData("GalsaRio")]
    [InlineData("RainDrop")]
    public void TheFramePausesAndThePauseButtonResumesOrAfterTheEndReplaysFromTheStart(string scene)
    {
        Open(scene);
        Show(scene == "GalsaRio" ? "3A1_sea" : "p1_rain");
        TestHost.RunUntil(() => Player() != null && Position() > 4000);
        // A click on the frame pauses the clip, and an unchanged position after a step confirms
        // it. The pause button then resumes the clip; once the end is reached, the same button
        // replays it from 3000.
        Click(Hud("broder"));
        int paused = Position();
        Host.Step();
        Assert.Equal(paused, Position());
        Assert.True(Hud("pauseBtn").activeSelf);
        Click(Hud("pauseBtn"));
        Host.Step();
        Assert.True(Position() > paused);
        TestHost.RunUntil(() => Hud("pauseBtn").activeSelf, 400);
        Click(Hud("pauseBtn"));
        Host.Step();
        Assert.InRange(Position(), 3000, 3040);
    }

    [Theory]
    [InlineData("GalsaRio", "closeBtn")]
    [InlineData("RainDrop", "backBtn")]
    public void TheHudsCloseOrBackButtonGoesToTheBookshelf(string scene, string button)
    {
        Open(scene);
        Click(Hud(button));
        Host.Step();
        Assert.Equal("bookShelf", Application.loadedLevelName);
    }

    [Fact]
    public void GalsaRioSaveKeepsTheClipsPoseInTheXmlFile()
    {
        Open("GalsaRio");
        Show("3A1_sea");
        Host.Step();
        // The file is deleted first so the check reads only what this save wrote.
        string file = FenlelixGameManager.transformSavePath + my_xml.BookName + "my.xml";
        File.Delete(file);
        Click(Hud("saveBtn"));
        Assert.Contains("HaiLunvideo(Clone)", File.ReadAllText(file));
    }

    [Fact]
    public void RainDropCloseEndsTheClipAndTheSamePagePlaysItAgainThenWithNoClipQuits()
    {
        Open("RainDrop");
        Show("p1_rain");
        TestHost.RunUntil(() => Player() != null && Position() > 0);
        Click(Hud("closeBtn"));
        Assert.Null(Player());
        Show("p1_rain");
        TestHost.RunUntil(() => Player() != null && Position() > 0);
        Assert.InRange(Position(), 3000, 3100);
        // The first click ends the playing clip; the second, with no clip left, requests quit.
        Click(Hud("closeBtn"));
        Click(Hud("closeBtn"));
        Assert.True(Host.QuitRequested);
    }

    [Fact]
    public void RainDropListenAndWatchSwapPanelsAndParkTheVideo()
    {
        Open("RainDrop");
        RainDropGameMainUI ui = UnityEngine.Object.FindObjectOfType<RainDropGameMainUI>();
        Click(ui.Watch.transform.Find("listen").gameObject);
        Assert.True(ui.Listen.activeSelf && !ui.Watch.activeSelf && !ui.RealityPanel.activeSelf);
        // Listen moves the video to y 1000, and returning to watch puts it back at 139.
        Assert.Equal(1000f, ui.VideoGo.localPosition.y);
        Click(ui.Listen.transform.Find("listen").gameObject);
        Assert.True(!ui.Listen.activeSelf && ui.Watch.activeSelf && ui.RealityPanel.activeSelf);
        Assert.Equal(139f, ui.VideoGo.localPosition.y);
    }

    [Fact]
    public void RainDropPinchScalesTheVideoOnlyWhileNoPageIsShown()
    {
        Open("RainDrop");
        Transform video = UnityEngine.Object.FindObjectOfType<RainDropGestureOperation>().transform;
        Touch(TouchPhase.Began, new Vector2(300, 600), new Vector2(400, 600));
        Touch(TouchPhase.Moved, new Vector2(250, 600), new Vector2(450, 600));
        Touch(TouchPhase.Ended, new Vector2(250, 600), new Vector2(450, 600));
        // Spreading the fingers from 100 px to 200 px apart gives a scale of 1.5. After a page is
        // shown, the same pinch leaves the scale at 1.5, so it had no effect.
        Assert.Equal(1.5f, video.localScale.x, 3);
        Show("p1_rain");
        Touch(TouchPhase.Began, new Vector2(300, 600), new Vector2(400, 600));
        Touch(TouchPhase.Moved, new Vector2(250, 600), new Vector2(450, 600));
        Touch(TouchPhase.Ended, new Vector2(250, 600), new Vector2(450, 600));
        Assert.Equal(1.5f, video.localScale.x, 3);
    }

    [Fact]
    public void RainDropATapOnThePauseButtonPausesAndOnTheFrameResumes()
    {
        Open("RainDrop");
        Show("p1_rain");
        TestHost.RunUntil(() => Player() != null && Position() > 0);
        // Tagged colliders are placed at x = -1 for the pause button and x = 1 for the frame, so
        // that Tap's touch at each point reaches them.
        foreach (string tag in new[] { "pauseBtn", "frame" })
        {
            GameObject part = new GameObject(tag) { tag = tag };
            part.AddComponent<BoxCollider>();
            part.transform.position = new Vector3(tag == "frame" ? 1 : -1, 0, 5);
        }
        Tap(new Vector3(-1, 0, 5));
        int paused = Position();
        Host.Step();
        Assert.Equal(paused, Position());
        Tap(new Vector3(1, 0, 5));
        Assert.True(Position() > paused);
    }
}

// The ThreeCountry AR book: its start-up, AR pages, models, gestures, card fight, video and page games.
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using EasyAR;
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;

public class ThreeCountryTests
{
    /// <summary>
    /// Paths into the folder the server serves from, joined from the given parts; Book points at
    /// the ThreeCountry files of the Android resource tree.
    /// </summary>
    static string Served(params string[] path) { return Path.Combine(AppContext.BaseDirectory, "files", Path.Combine(path)); }
    static string Book(string file) { return Served("HiCC", "Android", "ThreeCountry", file); }
    /// <summary>
    /// The three panel bundles the start-up must have on disk before its test passes.
    /// </summary>
    static readonly string[] Panels = { "GuoBaoARGameMainPanel", "GuoBaoARsharePanel", "GuoBaoARVideo" };

    // The book as the bookshelf leaves it (downloaded into HiCC/Res/ThreeCountry), then its scene.
    static void OpenBook(Action before = null)
    {
        // Each open starts from a new data folder; Download leaves the base resources and the
        // book's files there and restarts on that folder.
        TestHost.Reset();
        TestHost.Download(AssetType.THREECOUNTRY, SceneName.ThreeCountry);
        // A fresh process: no listeners left from an earlier run of the book.
        typeof(GuoBaoARconfigFileManager).GetField("getResult", BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, null);
        typeof(GuoBaoARABManager).GetField("baseLoad4assets", BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, null);
        Messenger.Cleanup();
        // Set before the level load below, so Wire is in place for the book's scene.
        Host.Growing = Wire;
        // The callback runs after the download and before the book's scene loads, so it can seed
        // files or network state that the start-up then reads.
        if (before != null) before();
        Application.LoadLevel(SceneName.ThreeCountry);
        // Opening is done once the main script exists and the bookOne_Map target is loaded; the
        // quiz test later reports that target again.
        TestHost.RunUntil(() => Object.FindObjectOfType<GuoBaoARGameMain>() != null && ImageTrackerBaseBehaviour.IsLoaded("bookOne_Map"));
    }

    // The book's prefab scripts hold references to their own parts (a button template, a label, the
    // drag items, animators): with the art missing, those parts are blank children named after the field.
    static void Wire(Component c)
    {
        if (c is Animator animator) animator.Play("idle"); // the controller at rest
        // Layout values the grid needs to place its cells: three columns of 200 by 200.
        if (c is GuoBaoMyGrid grid) { grid.ColumnLimit = 3; grid.CellWidth = 200; grid.CellHeight = 200; }
        // Only these game scripts get their empty reference fields filled; every other component
        // stops here.
        if (!(c is WhichOne || c is ChooseOne || c is DragDrop || c is DragDropItem || c is DragDropAnimals || c is BookOne_P26)) return;
        // Public fields of a UnityEngine.Object type that are still null.
        foreach (FieldInfo f in c.GetType().GetFields().Where(f => typeof(Object).IsAssignableFrom(f.FieldType) && f.GetValue(c) == null))
        {
            Transform part = c.transform.Find(f.Name);
            // A GameObject field takes the child itself, a Transform field its transform, and any
            // other field the child's component of the field's type.
            f.SetValue(c, f.FieldType == typeof(GameObject) ? part.gameObject : f.FieldType == typeof(Transform) ? part : (object)part.GetComponent(f.FieldType));
        }
    }

    /// <summary>
    /// Reports the page's target as found and expects exactly one target to answer.
    /// </summary>
    static void Found(string page) { Assert.Equal(1, ImageTrackerBaseBehaviour.ReportFound(page)); }
    /// <summary>
    /// Runs a fixed number of frames at 30 per second and ignores the false result: 2.5 seconds is
    /// 75 frames, 0.1 seconds is 3.
    /// </summary>
    static void Wait(float seconds) { Host.RunUntil(() => false, (int)(seconds * 30)); }
    /// <summary>
    /// Compares by distance with a 0.01 tolerance, since positions and scales come out of float
    /// math.
    /// </summary>
    static void Near(Vector3 expected, Vector3 actual) { Assert.True((expected - actual).magnitude < 0.01f, expected + " != " + actual); }
    static GameObject Hud(string path) { return Object.FindObjectOfType<GuoBaoARGameMain>().transform.Find(path).gameObject; }
    static AudioSource Narration() { return GameObject.Find("GuoBaoARGameManager").GetComponent<AudioSource>(); }

    static GameObject ShowModel(string page)
    {
        Found(page);
        // Waits until the manager's current model exists and is active, then returns that model.
        TestHost.RunUntil(() => GuoBaoGameManager._currShowModel != null && GuoBaoGameManager._currShowModel.activeSelf);
        return GuoBaoGameManager._currShowModel;
    }

    // Each finger's x, moving from the first x to the second: down, moved, up.
    static void Gesture(params (float, float)[] fingers)
    {
        // Began puts each finger at its first x, Moved and Ended at its second, with one engine
        // step per phase; y stays at 100. Gesture((100, 0), (200, 300)) thus spreads two fingers
        // from 100 apart to 300 apart, and a tuple like (400, 400) is a tap that does not move.
        foreach (var (phase, i) in new[] { (TouchPhase.Began, 0), (TouchPhase.Moved, 1), (TouchPhase.Ended, 1) })
        {
            // Finger ids follow the tuple order, so the same finger keeps its id through the three
            // phases.
            Input.SetTouches(fingers.Select((f, n) => new Touch { fingerId = n, position = new Vector2(i == 0 ? f.Item1 : f.Item2, 100), phase = phase }).ToArray());
            Host.Step();
        }
    }

    static string Config() { return Path.Combine(Application.persistentDataPath, "GuoBaoARconfig.txt"); }
    static string Bundle(string name) { return Path.Combine(Application.persistentDataPath, name + ".assetbundle"); }
    /// <summary>
    /// Null until the UI manager exists, so the waits below can poll it from the first frame.
    /// </summary>
    static GameObject MainPanel() { GuoBaoARGameUIManager ui = Object.FindObjectOfType<GuoBaoARGameUIManager>(); return ui == null ? null : ui._gameMainPanel; }

    [Fact]
    public void StartUpFetchesTheServersBundlesRewritesTheConfigAndShowsTheMainPanel()
    {
        OpenBook();
        // Start-up counts as done once the main panel exists and all three panel bundles are on
        // disk.
        TestHost.RunUntil(() => MainPanel() != null && Panels.All(name => File.Exists(Bundle(name))));
        // The local config ends up equal to the served test config.
        Assert.Equal(File.ReadAllText(Served("test", "Android", "GuoBaoARconfig.txt")), File.ReadAllText(Config()));
        Assert.True(MainPanel().activeSelf);
        Assert.Equal("UI Root", MainPanel().transform.parent.name);
    }

    [Theory]
    [InlineData(true)]
    [InlineData(false)]
    public void OnlyChangedBundlesAreFetchedAndOfflineTheLocalOnesLoad(bool online)
    {
        OpenBook(() =>
        {
            // Seeds a local config that lists MainPanel at version 0 instead of the served 1, and
            // old text in all three bundles.
            File.WriteAllText(Config(), File.ReadAllText(Served("test", "Android", "GuoBaoARconfig.txt")).Replace("MainPanel.assetbundle,1", "MainPanel.assetbundle,0"));
            foreach (string name in Panels)
                File.WriteAllText(Bundle(name), "old");
            // Offline is set before the scene loads, so the start-up never sees the network.
            if (!online) Application.internetReachability = NetworkReachability.NotReachable;
        });
        TestHost.RunUntil(() => MainPanel() != null);
        // Online, only the main panel bundle is replaced by the served copy, whose text the test
        // expects to be empty; offline, the old local file stays.
        Assert.Equal(online ? "" : "old", File.ReadAllText(Bundle("GuoBaoARGameMainPanel")));
        Assert.Equal("old", File.ReadAllText(Bundle("GuoBaoARsharePanel")));
        // The config takes the served version only when the fetch could run.
        Assert.Equal(online, File.ReadAllText(Config()).Contains("MainPanel.assetbundle,1"));
    }

    [Fact]
    public void TheSessionMakesAGameForEachGamePageAndAModelTargetForEveryOther()
    {
        OpenBook();
        // Reads the target names from targets.json line by line, taking the text between "name":"
        // and the next quote; this expects at most one name per line.
        string[] pages = File.ReadAllLines(Book("targets.json")).Where(l => l.Contains("\"name\""))
            .Select(l => l.Split("\"name\":\"")[1].Split('"')[0]).ToArray();
        foreach (string page in pages)
        {
            ImageTargetBehaviour target = GameObject.Find(page).GetComponent<ImageTargetBehaviour>();
            // Game pages hang under SanGuoUI with a plain image target; every other page hangs
            // under _targetParent with the book's own target type.
            Assert.Equal(page.Contains("Game_") ? "SanGuoUI" : "_targetParent", target.transform.parent.name);
            Assert.Equal(page.Contains("Game_"), !(target is GuoBaoARImageTargetBehavior));
            Assert.True(ImageTrackerBaseBehaviour.IsLoaded(page), page);
        }
        // The UI parent ends with exactly 16 children.
        Assert.Equal(16, GameObject.Find("SanGuoUI").transform.childCount);
    }

    [Fact]
    public void AModelPageLoadsItsModelAndSceneNarratesAndIsParkedWhenLost()
    {
        OpenBook();
        GameObject model = ShowModel("bookOne_TYJY_One");
        // Waits 2.5 seconds (75 frames) so the background scene and the narration have started.
        Wait(2.5f);
        Assert.Equal("_targetParent/bookOne_TYJY_One", model.transform.parent.parent.name + "/" + model.transform.parent.name);
        Assert.Contains("BgScenes_bookOne_TYJY_One(Clone)", model.transform.Cast<Transform>().Select(t => t.name));
        // The page's target is scaled to 0.65 on each axis and the model sits at its origin.
        Near(Vector3.one * 0.65f, model.transform.parent.localScale);
        Near(Vector3.zero, model.transform.localPosition);
        Assert.Equal("bookOne_TYJY_One", Narration().Played.Last().name);

        // When the target is lost the model moves under Model at (0, -2.15, -0.04), turned 60
        // degrees about x, and the static-animal flag is set.
        Assert.Equal(1, ImageTrackerBaseBehaviour.ReportLost("bookOne_TYJY_One"));
        Assert.Equal("Model", model.transform.parent.name);
        Near(new Vector3(0, -2.15f, -0.04f), model.transform.localPosition);
        Near(new Vector3(60, 0, 0), model.transform.localEulerAngles);
        Assert.True(GuoBaoARGameResourcesManager.isStaticAnimal);
    }

    [Theory]
    [InlineData("bookOne_Game_A", PageType.Game)]
    [InlineData("Card_HaiShaWang", PageType.Card)]
    [InlineData("bookOne_Video", PageType.Video)]
    [InlineData("bookOne_feiye", PageType.Audio)]
    [InlineData("bookOne_About", PageType.About)]
    [InlineData("bookOne_Map_one", PageType.Map)]
    [InlineData("bookOne_TYJY_One", PageType.Normal)]
    public void ThePageTypeComesFromTheName(string page, PageType type)
    {
        // The type is read from the page name alone, without opening the book.
        Assert.Equal(type, GuoBaoGameManager.getPageType(page));
    }

    [Theory]
    [InlineData("bookOne_feiye", false)]
    [InlineData("bookOne_About", true)]
    [InlineData("bookOne_Map", true)]
    public void AnAudioPageOnlyNarratesWhileAboutAndMapPagesShowTheirModelAtOnce(string page, bool model)
    {
        OpenBook();
        Found(page);
        // After 3.5 seconds an audio page has narrated its own clip and shows no model, while the
        // about and map pages show a model and play no clip of their name.
        Wait(3.5f);
        Assert.Equal(model, GuoBaoGameManager._currShowModel != null && GuoBaoGameManager._currShowModel.activeInHierarchy);
        Assert.Equal(!model, Narration().Played.Any(c => c.name == page));
    }

    [Fact]
    public void AfterTheHubPinchScalesWithinItsLimitsDragTurnsAndATapPlaysByTag()
    {
        // Entered as a user does, through the hub ("main"), whose gesture filter must not stay behind.
        OpenBook(() => TestHost.StartUntil(() => UIGuidePanel.Instance != null));
        GameObject model = ShowModel("bookOne_TYJY_One");
        // Spreading two fingers from 100 to 300 apart raises the scale from 0.65 to 0.85.
        Gesture((100, 0), (200, 300));
        Assert.Equal(0.65f + 0.2f, model.transform.localScale.x, 3);
        // A spread to 18000 apart stops at the upper limit, 4.8.
        Gesture((100, -9000), (200, 9000));
        Assert.Equal(4.8f, model.transform.localScale.x, 3);
        // One finger moving 100 to the right turns the model to 170 degrees about y.
        Gesture((100, 200));
        Assert.Equal(170f, model.transform.localEulerAngles.y, 1);

        // Each tag the tapped model carries sets its own animator bool: foot sets anim, head Wu_A,
        // return Shu_A and body Wei_A.
        foreach (var tag in new[] { ("foot", "anim"), ("head", "Wu_A"), ("return", "Shu_A"), ("body", "Wei_A") })
        {
            model.tag = tag.Item1;
            Gesture((400, 400));
            Assert.True(model.GetComponentInChildren<Animator>().GetBool(tag.Item2), tag.Item1);
        }
    }

    [Theory]
    [InlineData("Card_ChengLiuXiang", "Card_HaiShaWang", 0.2f, 0f)]
    [InlineData("Card_HaiShaWang", "Card_ChengLiuXiang", 0f, 0.2f)]
    [InlineData("Card_HaiShaWang", "Card_BaoLieWang", 0f, 0f)]
    public void TwoCardsFightAndTheLowerCombatValueDies(string left, string right, float leftBar, float rightBar)
    {
        OpenBook();
        Found(left);
        // The second card is found 1.5 seconds after the first.
        Wait(1.5f);
        Found(right);
        TestHost.RunUntil(() => Hud("Fight").activeSelf);
        Assert.True(GameObject.Find("CardPlane").activeSelf);
        // The fight starts with the left bar full and the left head sprite named after the card's
        // config id with -f.
        Assert.Equal(1f, Hud("Fight/LeftProgress").GetComponent<UISlider>().value);
        Assert.Equal(GuoBaoLoadConfig.getFightCardItemByName(left)._id + "-f", Hud("Fight/LeftProgress/LHeadportrait").GetComponent<UISprite>().spriteName);
        // After 9 seconds a losing bar is at 0 and a winning one keeps 0.2; in the last case both
        // bars end at 0.
        Wait(9f);
        Assert.Equal(leftBar, Hud("Fight/LeftProgress").GetComponent<UISlider>().value, 1);
        Assert.Equal(rightBar, Hud("Fight/RightProgress").GetComponent<UISlider>().value, 1);
        Assert.Equal("KO", Hud("Fight/vsPic").GetComponent<UISprite>().spriteName);
        // After another 50 seconds each card model whose bar reached 0 has its dead bool set.
        Wait(50f);
        Assert.Equal(leftBar == 0, GameObject.Find("Lpos").transform.GetChild(0).GetComponentInChildren<Animator>().GetBool("dead"));
        Assert.Equal(rightBar == 0, GameObject.Find("Rpos").transform.GetChild(0).GetComponentInChildren<Animator>().GetBool("dead"));
    }

    [Fact]
    public void TheVideoPageOpensItsVideoAndTheBarPausesResumesAndCloses()
    {
        OpenBook();
        GameObject model = ShowModel("bookOne_Video");
        GuoBaoVideoController player = Object.FindObjectOfType<GuoBaoVideoController>();
        VideoPlayerBaseBehaviour video = Object.FindObjectOfType<VideoPlayerBaseBehaviour>();
        // The video is ready once it reports a positive duration; its file comes from the book's
        // folder in the resource tree.
        TestHost.RunUntil(() => video.Duration() > 0);
        Assert.Equal(Path.Combine(TestHost.ResFolder, "ThreeCountry", "bookOne_Video.mp4"), video.Path);
        Assert.Equal("videoGo", model.transform.parent.name);
        Assert.True(Hud("video").activeSelf);
        Assert.Equal("Tv_title1", Hud("video/videoBg/titlevideo").GetComponent<UISprite>().spriteName);

        Wait(1);
        // A tap on the video pauses it: the position read after a second of play stays the same
        // one more second on.
        UICamera.Notify(Hud("video"), "OnClick", null);
        float at = video.CurPosition();
        Wait(1);
        Assert.True(at > 0.5f);
        Assert.Equal(at, video.CurPosition());
        // The pause button resumes, so the position moves on by more than half a second.
        UICamera.Notify(Hud("video/videoBg/pausevideo"), "OnClick", null);
        Wait(1);
        Assert.True(video.CurPosition() > at + 0.5f);
        UICamera.Notify(Hud("video/videoBg/closevideo"), "OnClick", null);
        Wait(0.1f);
        // Closing destroys the controller, which Unity's null check then reports, and hides the
        // video HUD.
        Assert.True(player == null);
        Assert.False(Hud("video").activeSelf);
    }

    static Transform[] Buttons(Component quiz) { return quiz.transform.Find("ButtonGrid").Cast<Transform>().ToArray(); }
    /// <summary>
    /// Finds a choice by the sprite name of its Background child, which does not depend on the
    /// button order the shuffle changes.
    /// </summary>
    static GameObject Button(Component quiz, string sprite) { return Buttons(quiz).First(b => b.Find("Background").GetComponent<UISprite>().spriteName == sprite).gameObject; }
    /// <summary>
    /// Names of the clips played by the main camera's audio source, in order.
    /// </summary>
    static string[] Music() { return Camera.main.GetComponent<AudioSource>().Played.Select(c => c.name).ToArray(); }
    /// <summary>
    /// Searches the current game UI including inactive children and returns null when no part has
    /// that name.
    /// </summary>
    static Transform Part(string name) { return GuoBaoGameManager._currentUIPrefab.GetComponentsInChildren<Transform>(true).FirstOrDefault(t => t.name == name); }
    /// <summary>
    /// A page's model is the child of Model named after the page with (Clone).
    /// </summary>
    static GameObject PageModel(string page) { return GameObject.Find("Model").transform.Cast<Transform>().Select(t => t.gameObject).FirstOrDefault(g => g.name == page + "(Clone)"); }

    static T OpenGame<T>(string page, int parts) where T : Component
    {
        OpenBook();
        Found(page);
        T game = null;
        // A game counts as open only when its button grid holds all its choices; 0.2 seconds more
        // are waited before use.
        TestHost.RunUntil(() => (game = Object.FindObjectOfType<T>()) != null && game.transform.Find("ButtonGrid").childCount == parts);
        Wait(0.2f);
        return game;
    }

    static void Drop(Transform item, Transform onto)
    {
        // Sends the drag sequence by hand: press, start, a 40-pixel move to the right, then the
        // drop target set as hovered object before the drag ends.
        UICamera.Notify(item.gameObject, "OnPress", true);
        UICamera.Notify(item.gameObject, "OnDragStart", null);
        UICamera.Notify(item.gameObject, "OnDrag", new Vector2(40, 0));
        UICamera.hoveredObject = onto.gameObject;
        UICamera.Notify(item.gameObject, "OnDragEnd", null);
        Host.Step();
    }

    [Fact]
    public void AWrongAnswerShakesAndReshufflesTheRightOnePlaysTheWinThenThePagesModel()
    {
        WhichOne quiz = OpenGame<WhichOne>("bookTwo_Game_D", 3);
        Vector3[] before = Buttons(quiz).Select(b => b.localPosition).ToArray();
        UICamera.Notify(Button(quiz, "book2_jimu1"), "OnClick", null);
        Wait(1.5f);
        // A wrong choice plays lose and moves every button.
        Assert.Equal("lose", Music().Last());
        Vector3[] after = Buttons(quiz).Select(b => b.localPosition).ToArray();
        Assert.All(before.Zip(after), p => Assert.NotEqual(p.First, p.Second));
        // The positions after are those before in another order, so the buttons were reshuffled
        // among the same slots.
        Assert.Equal(before.OrderBy(v => v.x), after.OrderBy(v => v.x));

        UICamera.Notify(Button(quiz, "book2_jimu2"), "OnClick", null);
        GameObject bingo = null;
        TestHost.RunUntil(() => (bingo = GameObject.Find("Bingo(Clone)")) != null);
        // While the win shows, reporting bookOne_Map finds no target.
        Assert.Equal(0, ImageTrackerBaseBehaviour.ReportFound("bookOne_Map"));
        TestHost.RunUntil(() => PageModel("bookTwo_Game_D") != null);
        Assert.False(bingo.activeSelf);
        Assert.Contains("vectory", Music());
        // The quiz is destroyed and the page's model has its anim bool set.
        Assert.True(quiz == null);
        Assert.True(PageModel("bookTwo_Game_D").GetComponentInChildren<Animator>().GetBool("anim"));
    }

    [Theory]
    [InlineData("bookOne_Game_A", "book1_bingjia3", 3)]
    [InlineData("bookOne_Game_B", "book1_xigua", 3)]
    [InlineData("bookTwo_Game_B", "book2_pintu2", 4)]
    [InlineData("bookThree_Game_B", "book3_shuitong", 3)]
    [InlineData("bookThree_Game_C", "book3_jianying3", 3)]
    [InlineData("bookThree_Game_D", "book3_hequ1", 3)]
    [InlineData("bookFour_Game_A", "book4__huoba", 2)]
    [InlineData("bookFour_Game_B", "book4_9", 4)]
    public void EachQuizPageTakesItsRightAnswer(string page, string right, int choices)
    {
        WhichOne quiz = OpenGame<WhichOne>(page, choices);
        UICamera.Notify(Button(quiz, right), "OnClick", null);
        // Each page only has to show its model within 300 frames after the right choice.
        TestHost.RunUntil(() => PageModel(page) != null, 300);
    }

    [Fact]
    public void TheSoldierPagePlaysTheChosenFightersAnimation()
    {
        ChooseOne quiz = OpenGame<ChooseOne>("bookOne_Game_D", 4);
        UICamera.Notify(Button(quiz, "book1_jijia2"), "OnClick", null);
        TestHost.RunUntil(() => PageModel("bookOne_Game_D") != null);
        Animator animator = PageModel("bookOne_Game_D").GetComponentInChildren<Animator>();
        // The chosen fighter sets bool C and leaves A unset, and the quiz object is hidden.
        Assert.True(animator.GetBool("C") && !animator.GetBool("A"));
        Assert.False(quiz.gameObject.activeSelf);
    }

    [Theory]
    [InlineData("bookOne_Game_C", "book1_jianba>book1_gong book1_chahu>book1_jiubei book1_caochuan>book1_jiang")]
    [InlineData("bookTwo_Game_A", "book2_liubei>book2_zhugeliang book2_guanyu>book2_baoxiang book2_zhangfei>book2_ma")]
    [InlineData("bookTwo_Game_C", "book2_gaoai>book2_gaoai1 book2_pangshou>book2_pangshou1 book2_zhengfan>book2_zhengfan1")]
    [InlineData("bookThree_Game_A", "book3_2_1>book3_1 book3_2_2>book3_2 book3_2_3>book3_3 book3_2_4>book3_4 book3_2_5>book3_5")]
    [InlineData("bookFour_Game_D", "book4_gu>book4_lvbu")]
    [InlineData("bookFour_Game_C", "Bird>sky_bg Rabbit>floor_bg Fish>sea_bg")]
    public void EachDragPageTakesItsPairsAndAWrongDropGoesBack(string page, string pairs)
    {
        OpenBook();
        Found(page);
        // Each pair is written item>target and pairs are space-separated; a target not found as a
        // part is looked up under Background.
        string[][] drops = pairs.Split(' ').Select(p => p.Split('>')).ToArray();
        TestHost.RunUntil(() => GuoBaoGameManager._currentUIPrefab != null && Part(drops[0][0]) != null);
        Wait(0.2f);
        Transform first = Part(drops[0][0]);
        Vector3 at = first.localPosition;
        // A drop on the Tip part is wrong, so the item returns to where it was.
        Drop(first, Part("Tip"));
        Assert.Equal(at, first.localPosition);
        foreach (string[] drop in drops)
            Drop(Part(drop[0]), Part(drop[1]) ?? GuoBaoGameManager._currentUIPrefab.transform.Find("Background/" + drop[1]));
        TestHost.RunUntil(() => PageModel(page) != null, 300);
        // Once all pairs are placed, succeed plays and the page's model appears within 300 frames.
        Assert.Contains("succeed", Music());
    }

    [Fact]
    public void TheAboutPageShowsTheGuideAndItsFiguresAndTheBookOnePropsPlayWhenTapped()
    {
        OpenBook();
        GameObject about = ShowModel("bookOne_About");
        // Gives the about model three named children for the figures the page toggles.
        foreach (string name in new[] { "liubei", "guanyu", "zhangfei" }) // the page's figures
            new GameObject(name).transform.parent = about.transform;
        Wait(3.5f);
        Assert.True(Hud("Guide").activeSelf);
        Assert.Equal("clik2", Hud("Guide").GetComponent<UISprite>().spriteName);

        about.tag = "daxiang";
        // Two taps with the daxiang tag leave only the third figure shown and hide the guide.
        Gesture((400, 400));
        Gesture((400, 400));
        Assert.Equal(new[] { false, false, true }, about.transform.Cast<Transform>().Take(3).Select(t => t.gameObject.activeSelf));
        Assert.False(Hud("Guide").activeSelf);

        about.tag = "Drag and Drop Root";
        // A tap with the drag-and-drop tag sets anim on both animators of the page's swing script.
        Gesture((400, 400));
        BookOne_P26 swing = about.GetComponentInChildren<BookOne_P26>();
        Assert.True(swing._animator1.GetBool("anim") && swing._animator2.GetBool("anim"));

        // Hook on placeholder creation: the map's four flags start hidden, and after 1.5 seconds
        // two of them show, after 3 more all four.
        Host.PlaceholderMade += o => // the map's flags start hidden
        {
            if (o.name == "bookOne_Map") foreach (int i in Enumerable.Range(1, 4)) ((GameObject)o).transform.Find("qizi" + i).gameObject.SetActive(false);
        };
        Found("bookOne_Map");
        TestHost.RunUntil(() => GuoBaoGameManager._currShowModel != null && GuoBaoGameManager._currShowModel.name == "bookOne_Map");
        Transform map = GuoBaoGameManager._currShowModel.transform;
        Transform[] flags = Enumerable.Range(1, 4).Select(i => map.Find("qizi" + i)).ToArray();
        Wait(1.5f);
        Assert.Equal(2, flags.Count(t => t.gameObject.activeSelf));
        Wait(3);
        Assert.All(flags, t => Assert.True(t.gameObject.activeSelf));
    }

    [Theory]
    [InlineData(false)]
    [InlineData(true)]
    public void TheReturnButtonOrEscapeQuits(bool escape)
    {
        OpenBook();
        Host.Step();
        // Escape is held for one step and released; either way one more step must leave a quit
        // request.
        if (escape) { Input.PressKey(KeyCode.Escape); Host.Step(); Input.ReleaseKey(KeyCode.Escape); }
        else UICamera.Notify(Hud("ReturnBtn"), "OnClick", null);
        Host.Step();
        Assert.True(Host.QuitRequested);
    }
}

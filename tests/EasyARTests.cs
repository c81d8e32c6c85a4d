// The EasyAR jobs: the QR activation scanner, the MagicFruitsEnglish cards and the QiTianZhen flash
// cards, loaded as the bookshelf loads them (behind the licence check), and the rules they rest on.
using System;
using System.IO;
using System.Linq;
using EasyAR;
using UnityEngine;
using Xunit;

public class EasyARTests : IDisposable
{
    /// <summary>
    /// Collects the values of every public Constance field whose name ends in "_UnLock", in any
    /// case. The scanner tests use them to check that no book was unlocked.
    /// </summary>
    static readonly string[] UnlockKeys = typeof(Constance).GetFields()
        .Where(f => f.Name.EndsWith("_UnLock", StringComparison.OrdinalIgnoreCase)).Select(f => (string)f.GetValue(null)).ToArray();

    public void Dispose()
    {
        GameManager.assetType = AssetType.NONE;
        // These statics are set by the card books and the scanner. ClearData empties the model
        // table that the flash cards load.
        GameManager._isAnyUIshow = false;
        GameManager.isCloudAROrBookShelfEnter = false;
        GameManager.isStaticAnimal = false;
        ConfigureManager.Instance.ClearData();
    }

    /// <summary>Fingers go down at from, move by their step each frame, and lift at the last frame.</summary>
    static void Touches(Vector2[] from, Vector2[] step, int frames)
    {
        // Runs frames+1 steps: Began at f = 0, Ended at f = frames, Moved in between. Each finger
        // is at from + step*f, so with frames 4 and a step of -5, a finger at x 300 ends at 280.
        for (int f = 0; f <= frames; f++)
        {
            Input.SetTouches(from.Select((p, i) => new Touch { fingerId = i, position = p + step[i] * f,
                phase = f == 0 ? TouchPhase.Began : f == frames ? TouchPhase.Ended : TouchPhase.Moved }).ToArray());
            Host.Step();
        }
        // Called with no arguments, this clears the touches so later frames see no finger.
        Input.SetTouches();
    }

    /// <summary>
    /// With frames 1 this gives one Began frame and one Ended frame, both at the same point.
    /// </summary>
    static void Tap() { Touches(new[] { new Vector2(300, 400) }, new[] { Vector2.zero }, 1); }

    /// <summary>A descendant by name, without growing one on a placeholder.</summary>
    static Transform Child(Component root, string name) { return root.GetComponentsInChildren<Transform>(true).FirstOrDefault(t => t.name == name); }

    /// <summary>
    /// The extra frame lets the click handler's effects show before the caller asserts.
    /// </summary>
    static void Click(GameObject button) { UICamera.Notify(button, "OnClick", null); Host.Step(); }

    // ---------- QR activation ----------

    static void OpenScanner()
    {
        TestHost.Reset();
        TestHost.StartUntil(() => UIGuidePanel.Instance != null);
        Application.LoadLevel(SceneName.BarCodeScanner);
        TestHost.RunUntil(() => UIScannerCodePanel.Instance != null, 30);
        // One more frame after the panel appears, so the scanner is running before a code is
        // reported.
        Host.Step();
    }

    [Fact]
    public void AScannedCodeIsRefusedWithTheServersMessageAndUnlocksNothing()
    {
        OpenScanner();
        // The code is fed in as if the camera had read it from a QR code.
        AugmenterBaseBehaviour.ReportText("CC-2016-0001");
        TestHost.RunUntil(() => TestHost.Tip() != null, 300);
        Assert.Equal("激活码无效", TestHost.Tip());
        // Runs 30 frames with no condition to show that the refusal does not leave the scanner.
        Host.RunUntil(() => false, 30);
        Assert.Equal(SceneName.BarCodeScanner, Application.loadedLevelName);
        // Each unlock key must still read 0 after the refused code.
        Assert.All(UnlockKeys, key => Assert.Equal(0, PlayerPrefs.GetInt(key)));
    }

    [Fact]
    public void TheSameCodeScannedAgainIsIgnored()
    {
        OpenScanner();
        AugmenterBaseBehaviour.ReportText("CC-2016-0001");
        TestHost.RunUntil(() => TestHost.Tip() != null, 300);
        // The tip must be gone before the rescan, so any new tip can only come from the second
        // scan.
        TestHost.RunUntil(() => TestHost.Tip() == null, 400);
        AugmenterBaseBehaviour.ReportText("CC-2016-0001");
        // Host.RunUntil returns false when the condition never held, so no tip in 60 frames means
        // the repeat was dropped.
        Assert.False(Host.RunUntil(() => TestHost.Tip() != null, 60));
        // A different code is still sent and answered.
        AugmenterBaseBehaviour.ReportText("CC-2016-0002");
        TestHost.RunUntil(() => TestHost.Tip() != null, 300);
    }

    [Theory]
    [InlineData(NetworkReachability.NotReachable, "http://127.0.0.1", null)]
    [InlineData(NetworkReachability.ReachableViaLocalAreaNetwork, "http://127.0.0.2", "连接服务器出错，请稍后重试")]
    public void OfflineNothingIsSentAndAnUnreachableServerGivesATip(NetworkReachability network, string server, string tip)
    {
        OpenScanner();
        Application.internetReachability = network;
        Environment.SetEnvironmentVariable("APP_SERVER", server);
        try
        {
            AugmenterBaseBehaviour.ReportText("CC-2016-0001");
            // The wait's result is not asserted, since in the offline row no tip ever comes.
            Host.RunUntil(() => TestHost.Tip() != null, 150);
        }
        finally
        {
            Environment.SetEnvironmentVariable("APP_SERVER", "http://127.0.0.1");
        }
        Assert.Equal(tip, TestHost.Tip());
    }

    [Fact]
    public void AfterAnUnreachableServerTheSameCodeCanBeScannedAgain()
    {
        OpenScanner();
        Environment.SetEnvironmentVariable("APP_SERVER", "http://127.0.0.2");
        try
        {
            AugmenterBaseBehaviour.ReportText("CC-2016-0001");
            TestHost.RunUntil(() => TestHost.Tip() != null, 150);
        }
        finally
        {
            Environment.SetEnvironmentVariable("APP_SERVER", "http://127.0.0.1");
        }
        // After the server error the code is scanned again. The answer shows it was sent once more
        // rather than dropped as a repeat.
        TestHost.RunUntil(() => TestHost.Tip() == null, 400);
        AugmenterBaseBehaviour.ReportText("CC-2016-0001");
        TestHost.RunUntil(() => TestHost.Tip() != null, 300);
        Assert.Equal("激活码无效", TestHost.Tip());
    }

    [Theory]
    [InlineData(true, "bookShelf")]
    [InlineData(false, "CloudAR")]
    public void TheReturnButtonGoesBackToWhereTheScannerWasOpened(bool fromBookShelf, string scene)
    {
        OpenScanner();
        // This flag alone decides where the return button goes.
        GameManager.isCloudAROrBookShelfEnter = fromBookShelf;
        Click(UIScannerCodePanel.Instance.transform.Find("return").gameObject);
        Host.Step();
        Assert.Equal(scene, Application.loadedLevelName);
    }

    // ---------- MagicFruitsEnglish cards ----------

    /// <summary>The book as the bookshelf downloads and opens it; the cards' model bundles are art.</summary>
    static void OpenFruitBook()
    {
        TestHost.Reset();
        // The book is downloaded the way the shelf does it, then its scene is loaded with the
        // matching asset type.
        TestHost.Download(AssetType.MAGICFRUITSENGLISH, SceneName.MagicFruitsEnglish);
        GameManager.assetType = AssetType.MAGICFRUITSENGLISH;
        Application.LoadLevel(SceneName.MagicFruitsEnglish);
        // The wait needs both the zhusun target loaded and the main panel created.
        TestHost.RunUntil(() => ImageTrackerBaseBehaviour.IsLoaded("zhusun") && GameObject.Find("mainPanel(Clone)") != null, 30);
        Host.Step();
    }

    static GameObject Show(string card)
    {
        GameObject before = GameManager._currObject;
        // ReportFound returns how many targets matched the name, and exactly one must match.
        Assert.Equal(1, ImageTrackerBaseBehaviour.ReportFound(card));
        // The wait needs a new non-null current object, so a card that shows the same model again
        // would time out.
        TestHost.RunUntil(() => GameManager._currObject != before && GameManager._currObject != null, 30);
        return GameManager._currObject;
    }

    [Theory]
    [InlineData("pingguo", "pingguo", typeof(MagicFruitsEnglishGameState), "苹果/Apple")]
    [InlineData("xigua_s", "xigua", typeof(MagicFruitsEnglishGameState), "西瓜/Watermelon")]
    [InlineData("a", "a", typeof(AbcGameState), "/A")]
    [InlineData("one", "one", typeof(NumberGameState), "1/One")]
    [InlineData("Scene_hi", "Scene_hi", typeof(SceneGameState), "/")]
    [InlineData("Scene_song2", "Scene_song", typeof(SceneSongGamestate), "/")]
    public void ACardInViewLoadsItsModelOntoTheCardWithItsState(string card, string model, Type state, string names)
    {
        OpenFruitBook();
        GameObject shown = Show(card);
        // The model name can differ from the card's: xigua_s gives xigua and Scene_song2 gives
        // Scene_song.
        Assert.Equal(model, shown.name);
        // The model is parented under the object named after the card.
        Assert.Equal(card, shown.transform.parent.name);
        Assert.NotNull(shown.GetComponent(state));
        Func<string, string> label = n => GameObject.Find("UI Root/mainPanel(Clone)/contentPanel/" + n).GetComponent<UILabel>().text;
        Assert.Equal(names, label("chinese_name") + "/" + label("english_name"));
        Host.RunUntil(() => false, 60); // the name is said after 1 s, English first
        string[] said = GameObject.Find("UI Root/mainPanel(Clone)/contentPanel/chinese_name").GetComponent<AudioSource>().Played.Select(c => c.name).ToArray();
        // Cards with empty names say nothing; the others play E_ then C_ plus the model name.
        Assert.Equal(names == "/" ? new string[0] : new[] { "E_" + model, "C_" + model }, said);
    }

    [Fact]
    public void ATapOnALetterShowsItsFruitWithTheWordAndTheNextTapTheLetterAgain()
    {
        OpenFruitBook();
        GameObject letterCard = Show("a");
        // The letter card holds a hidden fruit child until it is tapped.
        TestHost.RunUntil(() => Child(letterCard.transform, "pingguo(Clone)") != null, 30);
        Transform fruit = Child(letterCard.transform, "pingguo(Clone)");
        GameObject letter = letterCard.GetComponentInChildren<Animator>().gameObject;
        Assert.False(fruit.gameObject.activeSelf);

        Tap();
        TestHost.RunUntil(() => Child(fruit, "WORD_a(Clone)") != null, 120);
        Assert.True(fruit.gameObject.activeSelf);
        Assert.False(letter.activeSelf);
        // Compared to 2 decimal places.
        Assert.Equal(1.1f, fruit.localScale.x, 2);
        Assert.Equal("Cn_a", fruit.GetComponent<AudioSource>().Played.Last().name);

        Transform word = Child(fruit, "WORD_a(Clone)");
        // After the camera turns, two frames pass and the word must match its rotation, so the
        // word follows the camera.
        Camera.main.transform.rotation = Quaternion.Euler(0, 90, 0);
        Host.RunUntil(() => false, 2);
        Assert.Equal(Camera.main.transform.rotation, word.rotation);

        Tap();
        TestHost.RunUntil(() => letter.activeSelf, 30);
        Assert.False(fruit.gameObject.activeSelf);
        Assert.Equal("C_a", letter.GetComponent<AudioSource>().Played.Last().name);
        Host.Step();
        // Unity's == is true for a destroyed object, so the word is removed once the letter
        // returns.
        Assert.True(word == null);
    }

    [Fact]
    public void ATapOnANumberShowsItsChineseWordOnTheNumber()
    {
        OpenFruitBook();
        GameObject numberCard = Show("one");
        Host.Step();
        Tap();
        // The Chinese word is added under the number card after the tap.
        TestHost.RunUntil(() => Child(numberCard.transform, "Cn_one(Clone)") != null, 30);
        Host.Step();
        Transform word = Child(numberCard.transform, "Cn_one(Clone)");
        // The word sits under a numberTargetParent at scale 0.16 and x -1.08.
        Assert.NotNull(word.parent.GetComponent<numberTargetParent>());
        Assert.Equal(0.16f, word.localScale.x, 3);
        Assert.Equal(new Vector3(-1.08f, 0, 0), word.localPosition);
    }

    [Fact]
    public void ASceneCardPlaysItsAnimationThenItsIntroAndATapReplaysIt()
    {
        OpenFruitBook();
        GameObject scene = Show("Scene_hi");
        TestHost.RunUntil(() => Child(scene.transform, "miniScene_hi(Clone)") != null, 30);
        Animator cc = scene.transform.Find("CC_model").GetComponent<Animator>();
        // The hi flag is set when the card is found. It clears when the animation ends, and the
        // intro clip plays after that.
        Assert.True(cc.GetBool("hi"));
        TestHost.RunUntil(() => !cc.GetBool("hi"), 120);
        Assert.Equal("Cn_hi", scene.GetComponent<AudioSource>().Played.Last().name);
        Tap();
        // A tap sets hi again at once, with no frame in between.
        Assert.True(cc.GetBool("hi"));
    }

    [Fact]
    public void TheSongCardSingsUntilAPanelOpensAndFindsAreIgnoredMeanwhile()
    {
        OpenFruitBook();
        GameObject song = Show("Scene_song1");
        Host.Step();
        Animator cc = song.transform.Find("CC_model").GetComponent<Animator>();
        Assert.True(cc.GetBool("before"));
        // The song clip is the first clip played on the CC model's source.
        Assert.Equal("CC_Scene_song", cc.GetComponent<AudioSource>().Played[0].name);

        Click(GameObject.Find("UI Root/mainPanel(Clone)/contentPanel/camera"));
        TestHost.RunUntil(() => GameObject.Find("UI Root/photoPanel(Clone)") != null, 30);
        Host.Step();
        // With the photo panel open the song state switches from before to anystate.
        Assert.False(cc.GetBool("before"));
        Assert.True(cc.GetBool("anystate"));
        // A card found while the panel is open must not replace the current model.
        ImageTrackerBaseBehaviour.ReportFound("pingguo");
        Host.RunUntil(() => false, 10);
        Assert.Same(song, GameManager._currObject);
    }

    [Fact]
    public void ACardOutOfViewKeepsItsModelTurnedToTheFixedView()
    {
        OpenFruitBook();
        GameObject fruit = Show("pingguo");
        // Losing the only found card returns 1, and the model stays as the current object in
        // static mode.
        Assert.Equal(1, ImageTrackerBaseBehaviour.ReportLost("pingguo"));
        Host.Step();
        Assert.Same(fruit, GameManager._currObject);
        Assert.True(GameManager.isStaticAnimal);
        // Out of view the model turns to 220° about y. The augmenter moves to (0, 1.2, -2), tilted
        // 25° about x.
        Assert.Equal(220f, fruit.transform.localEulerAngles.y, 1);
        Transform augmenter = UnityEngine.Object.FindObjectOfType<AugmenterBehaviour>().transform;
        Assert.Equal(new Vector3(0, 1.2f, -2f), augmenter.localPosition);
        Assert.Equal(25f, augmenter.localEulerAngles.x, 1);
    }

    // ---------- QiTianZhen flash cards ----------

    static LANNOTROGameManager Game { get { return LANNOTROGameManager.Instance; } }
    static QTZUIManager Toolbar { get { return UnityEngine.Object.FindObjectOfType<QTZUIManager>(); } }
    /// <summary>
    /// The camera carries several AudioSources. In these tests index 1 plays the three name clips
    /// and index 2 the action clip.
    /// </summary>
    static string[] Voices(int source) { return Camera.main.GetComponents<AudioSource>()[source].Played.Select(c => c.name).ToArray(); }

    /// <summary>The book as the bookshelf downloads and opens it, after what the given step does in the
    /// same run (it may open the book itself).</summary>
    static void OpenFlashCards(Action before = null)
    {
        TestHost.Reset();
        TestHost.Download(AssetType.QITIANZHEN, SceneName.QiTianZhen);
        if (before != null) before();
        if (Application.loadedLevelName != SceneName.QiTianZhen)
        {
            GameManager.assetType = AssetType.QITIANZHEN;
            Application.LoadLevel(SceneName.QiTianZhen);
        }
        // Loading is finished when the helanfengche target is loaded and the loading panel is
        // hidden.
        TestHost.RunUntil(() => ImageTrackerBaseBehaviour.IsLoaded("helanfengche") && !UILoadingPanel._instance.gameObject.activeSelf, 30);
        // The loading panel's last shown text is 66%.
        Assert.Equal("66%", UILoadingPanel._instance.TextPer.text);
    }

    static GameObject ShowCard(string card)
    {
        Assert.Equal(1, ImageTrackerBaseBehaviour.ReportFound(card));
        // Waits until the current model is the one named after the card, then one more frame.
        TestHost.RunUntil(() => Game.GetCurrentModel() != null && Game.GetCurrentModel().name == card, 30);
        Host.Step();
        return Game.GetCurrentModel();
    }

    [Fact]
    public void AFlashCardInViewShowsItsModelOnTheCardAndSaysItsName()
    {
        OpenFlashCards();
        GameObject tiger = ShowCard("laohu");
        // The model sits under an object named after the card, which sits under Targets.
        Assert.Equal("Targets/laohu", tiger.transform.parent.parent.name + "/" + tiger.transform.parent.name);
        Assert.Equal("老虎", Toolbar.LbName.text);
        Assert.True(Toolbar.GoName.activeSelf);
        // The name is said three times: the _c, _e and _j clips.
        TestHost.RunUntil(() => Voices(1).Length == 3, 90);
        Assert.Equal(new[] { "laohu_c", "laohu_e", "laohu_j" }, Voices(1));
    }

    [Fact]
    public void ATapWhileTheNameIsSaidLeavesTheWholeNameToBeSaid()
    {
        OpenFlashCards();
        ShowCard("laohu");
        // A tap during the name plays the action but does not cut the name short, so all three
        // clips still play.
        Click(Toolbar.BtBg.gameObject);
        TestHost.RunUntil(() => Voices(1).Length == 3, 90);
        Assert.Equal(new[] { "laohu_c", "laohu_e", "laohu_j" }, Voices(1));
    }

    [Fact]
    public void OutOfViewTheModelIsParkedThenBroughtBackInFrontOfTheCamera()
    {
        OpenFlashCards();
        GameObject tiger = ShowCard("laohu");
        ImageTrackerBaseBehaviour.ReportLost("laohu");
        Host.Step();
        // On loss the model is first moved far off to (2000, 2000, 2000). Once IsTargetLost is set
        // it comes back to the origin, turned 180°.
        Assert.Equal(new Vector3(2000, 2000, 2000), tiger.transform.localPosition);
        TestHost.RunUntil(() => Game.IsTargetLost, 40);
        Assert.Equal(Vector3.zero, tiger.transform.localPosition);
        Assert.Equal(180f, tiger.transform.localEulerAngles.y, 1);
        // The augmenter ends at (0, 1.005, 1.2): the table's (0, 1.5, 0.8) scaled by 0.67 in y and
        // 1.5 in z.
        Assert.Equal(new Vector3(0, 1.5f * .67f, 0.8f * 1.5f), Game.Augmenter.transform.position);
    }

    [Fact]
    public void ATapPlaysTheActionPinchScalesAndDragTurnsTheModel()
    {
        OpenFlashCards();
        GameObject tiger = ShowCard("laohu");
        Click(Toolbar.BtBg.gameObject);
        // The tap sets the model's anim flag and plays its action clip on source 2.
        Assert.True(tiger.transform.GetChild(0).GetComponent<Animator>().GetBool("anim"));
        Assert.Equal(new[] { "laohu" }, Voices(2));

        // The fingers start 100 apart and each moves 5 outward per frame over 4 frames. The gap
        // grows by 40, so the scale is 1 + 0.01*40 = 1.4.
        Touches(new[] { new Vector2(300, 500), new Vector2(400, 500) }, new[] { new Vector2(-5, 0), new Vector2(5, 0) }, 4);
        Assert.Equal(1f + 0.01f * 40, tiger.transform.localScale.y, 3);

        Quaternion before = tiger.transform.localRotation;
        Touches(new[] { new Vector2(300, 500) }, new[] { new Vector2(20, 0) }, 4);
        // A one-finger drag of 20 per frame turns the model by -36° about y, given as -60 * 0.6.
        Assert.Equal(before * Quaternion.Euler(0, -60 * 0.6f, 0), tiger.transform.localRotation);
    }

    /// <summary>After the start, a card book with its model shown is left as a user leaves it for the flash
    /// cards: the HUD's back button to the shelf, which opens them; from CloudAR, their cover page. The card
    /// book's gesture filter goes with its model.</summary>
    [Theory]
    [InlineData(AssetType.MAGICZOO)]
    [InlineData(AssetType.MAGICFRUITSENGLISH)]
    [InlineData(AssetType.NONE)] // CloudAR
    public void AfterACardBooksModelAPinchStillScalesTheFlashCardModel(AssetType book)
    {
        // The step runs after the flash cards are downloaded and before they open. In the shelf
        // rows it ends on the shelf, so OpenFlashCards then loads QiTianZhen itself.
        OpenFlashCards(() =>
        {
            TestHost.StartUntil(() => UIGuidePanel.Instance != null);
            // The flash cards are unlocked so the shelf and the CloudAR page can open them.
            PlayerPrefs.SetInt(Constance.QiTianZhen_Unlock, 1);
            if (book == AssetType.NONE)
            {
                Host.PlaceholderMade += FenlelixCloudARTests.Art; // the page model's poses, art
                Application.LoadLevel(SceneName.CloudAR);
                TestHost.RunUntil(() => UICloudMainPanel.Instance != null, 30);
                FenlelixCloudARTests.Page("readboy");
                ImageTrackerBaseBehaviour.ReportLost("readboy"); // the model stays on screen and its gestures start
                Host.Step();
                Host.Step();
                // The second page opens the flash cards directly, so OpenFlashCards skips its own
                // load.
                FenlelixCloudARTests.Page("QiTianZhen", false);
                Host.Step();
                return;
            }
            GameManager.assetType = book; // the shelf's tap: the book's download, then its scene
            Application.LoadLevel(SceneName.DownLoad);
            TestHost.RunUntil(() => UnityEngine.Object.FindObjectOfType<GameMainUI>() != null
                && (book == AssetType.MAGICZOO || ImageTrackerBaseBehaviour.IsLoaded("pingguo")));
            Host.Step();
            if (book == AssetType.MAGICZOO)
                metaio.metaioCallback.ReportTracking("laohu1", true);
            else
                Assert.Equal(1, ImageTrackerBaseBehaviour.ReportFound("pingguo"));
            TestHost.RunUntil(() => GameManager._currObject != null, 100);
            Host.Step();
            // The HUD's return button, pressed with a model shown, goes back to the shelf.
            Click(GameObject.Find("UI Root/mainPanel(Clone)/returnPanel/return"));
            TestHost.RunUntil(() => Application.loadedLevelName == SceneName.BookShelft, 60);
        });
        GameObject tiger = ShowCard("laohu");
        Touches(new[] { new Vector2(300, 500), new Vector2(400, 500) }, new[] { new Vector2(-5, 0), new Vector2(5, 0) }, 4);
        // The same 40-pixel pinch must still give 1.4 here, after the card book's gesture filter
        // is gone.
        Assert.Equal(1f + 0.01f * 40, tiger.transform.localScale.y, 3);
    }

    [Fact]
    public void TheToolbarSwitchesTheCameraRepeatsTheNameTakesAPhotoAndGoesBack()
    {
        OpenFlashCards();
        ShowCard("laohu");
        Click(Toolbar.BtChangeCamera.gameObject);
        // Switching to the front camera also mirrors the picture horizontally.
        CameraDeviceBaseBehaviour device = UnityEngine.Object.FindObjectOfType<CameraDeviceBehaviour>();
        Assert.Equal(CameraDevice.Device.Front, device.CameraDeviceType);
        Assert.True(device.HorizontalFlip);

        TestHost.RunUntil(() => Voices(1).Length == 3, 90);
        Click(Toolbar.BtVoice.gameObject);
        // Once the three name clips are done, the voice button plays laohu_c again as the fourth
        // clip.
        Assert.Equal("laohu_c", Voices(1)[3]);

        Click(Toolbar.BtPhoto.gameObject);
        TestHost.RunUntil(() => UnityEngine.Object.FindObjectOfType<GamePhotoUI>() != null, 30);
        Assert.True(Game.IsPhoto);
        // The photo saves exactly one jpg under ScreenShots.
        Assert.Single(Directory.GetFiles(Path.Combine(Application.persistentDataPath, "ScreenShots"), "*.jpg"));

        Click(Toolbar.BtBack.gameObject);
        // The back button leaves for the shelf within the click's frame.
        Assert.Equal(SceneName.BookShelft, Application.loadedLevelName);
    }

    [Fact]
    public void TheModelTableGivesEachCardItsTypePoseAndName()
    {
        OpenFlashCards();
        ModelConfigure tiger = ConfigureManager.Instance.GetModelConfigure("laohu");
        // The table gives a type, a position, a rotation, a static flag and a Chinese name for
        // each card.
        Assert.Equal((1, new Vector3(0, 1.5f, 0.8f), Vector3.zero, false, "老虎"), (tiger.Type, tiger.Positon, tiger.Rotation, tiger.IsStatic, tiger.Cname));
        ModelConfigure mill = ConfigureManager.Instance.GetModelConfigure("helanfengche");
        Assert.Equal((3, new Vector3(0, 1.2f, 2f), new Vector3(20, 0, 0), true, "荷兰风车"), (mill.Type, mill.Positon, mill.Rotation, mill.IsStatic, mill.Cname));
        // No model is configured under "Name", so the lookup returns null.
        Assert.Null(ConfigureManager.Instance.GetModelConfigure("Name"));

        GameObject model = ShowCard("helanfengche");
        // A static model is placed under StaticObject, with the augmenter centred on the camera at
        // the table's position.
        Assert.Equal("StaticObject", model.transform.parent.name);
        Assert.Equal(AugmenterBaseBehaviour.CenterMode.CAMERA, Game.Augmenter.WorldCenter);
        Assert.Equal(mill.Positon, Game.Augmenter.transform.localPosition);
    }
}

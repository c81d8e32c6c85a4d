// The Fenlelix colouring book ("Coloring3D"), CloudAR, the "loading" router, photos and sharing, and the
// rules they rest on. Cards and pages are shown through the EasyAR stand-in, taps are touches.
using System;
using System.IO;
using System.Linq;
using EasyAR;
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;

public class FenlelixCloudARTests
{
    /// <summary>
    /// Art gives every model that passes its name filter these two positions, one for the found
    /// pose and one for the lost pose, so a model's localPosition shows which pose the code
    /// applied.
    /// </summary>
    static readonly Vector3 LostPos = new Vector3(0, 0, 4), FoundPos = new Vector3(0, 0.1f, 0);

    // A fresh engine with the base resources and the Fenlelix book downloaded as ResUpdate leaves them.
    static void Fresh()
    {
        // Reset comes before Download so that the downloaded book lands on the reset state and is
        // not wiped by it.
        TestHost.Reset();
        TestHost.Download(AssetType.FENLELIX, SceneName.Fenlelix);
        // The app keeps its flow in statics that outlive a test. Clearing the messenger, the
        // flags, the book type, the sound dictionary and the object pool here keeps one test's
        // state from reaching the next.
        Messenger.Cleanup();
        GameManager._isAnyUIshow = GameManager.isCloudAROrBookShelfEnter = false;
        FenlelixGameManager.isTakePhotos = FenlelixGameManager.isLostBg = false;
        Constance._bookType = BookType.None;
        FenlelixGameLogic._DictSounds.Clear();
        CloudARLogic._ObjectPoolList.Clear();
        // Art is subscribed again on each call, and from then on it runs on each object the host
        // makes for a prefab.
        Host.PlaceholderMade += Art;
    }

    // What the missing prefabs hold: the panel's tip and mask start hidden; a model has a colouring
    // material, an animator in idle, a body collider and (CloudAR) its page poses.
    internal static void Art(Object o)
    {
        // The as-cast gives null for anything that is not a GameObject, such as a texture. The
        // later checks turn that null into an early return.
        GameObject g = o as GameObject;
        // The panel's tip and mask are switched off first, so a test can watch TipsLbl become
        // active when a card is only partly in view.
        if (g != null && g.name == "UIFenlelixMainPanel")
            foreach (string child in new[] { "TipsLbl", "mask" }) g.transform.Find(child).gameObject.SetActive(false);
        // Only "readboy" and names of the form "fenlelix_" plus a known kind get model parts; &&
        // binds tighter than ||. "fenlelix_" is 9 characters, so "fenlelix_laohu" gives
        // Substring(9) = "laohu", whose Fenlelix type is "animal", and the name passes.
        if (g == null || !(g.name == "readboy" || g.name.StartsWith("fenlelix_") && FenlelixNameUtils.getAnimalType(g.name.Substring(9)) != ""))
            return;
        // The colouring tests read _MainTex and the _Uvpoint vectors back from this material.
        g.AddComponent<MeshRenderer>().material = new Material(Shader.Find("Sample/TextureSample"));
        g.AddComponent<Animator>().Play("idle");
        // The collider and the "body" tag make the model something a screen tap at its position
        // can hit.
        g.AddComponent<BoxCollider>();
        g.tag = "body";
        // Each list gets exactly one entry, so index 0 holds the only pose. The found rotation
        // (180) and the lost rotation (90) differ, so the two poses can be told apart.
        CloudARTransforms t = g.AddComponent<CloudARTransforms>();
        t._FoundPositionList.Add(FoundPos); t._FoundRotationList.Add(new Vector3(0, 180, 0)); t._FoundScaleList.Add(Vector3.one);
        t._LostPositionList.Add(LostPos); t._LostRotationList.Add(new Vector3(0, 90, 0)); t._LostScaleList.Add(Vector3.one);
    }

    static FenlelixMainScenesLogic Coloring()
    {
        Fresh();
        Host.LoadFirstScene(SceneName.Fenlelix);
        return Opened();
    }

    // The book's scene once its cards, its panel and its first sound are loaded.
    static FenlelixMainScenesLogic Opened()
    {
        // Waits up to 300 steps for three things: the "zixingche" card loaded, the scene logic
        // present and the "chuchang" sound cached. Together they mark the book as ready.
        TestHost.RunUntil(() => ImageTrackerBaseBehaviour.IsLoaded("zixingche") && Object.FindObjectOfType<FenlelixMainScenesLogic>() != null
            && FenlelixGameLogic._DictSounds.ContainsKey("chuchang"), 300);
        // One more step lets objects created in the last waited frame run their first update
        // before the logic is returned.
        Host.Step();
        return Object.FindObjectOfType<FenlelixMainScenesLogic>();
    }

    // The card in front of the camera, x off centre, as the tracker places it.
    static fenlelix_imageTarget Card(string name, float x)
    {
        // First throws if no card has this name, which fails the test at once.
        fenlelix_imageTarget card = Object.FindObjectsOfType<fenlelix_imageTarget>().First(t => t.Name == name);
        // z = 5 puts the card in front of the camera, and x shifts it sideways. At x = 2 it is
        // only partly on screen, as the first coloured-model test relies on.
        card.transform.position = new Vector3(x, 0, 5);
        ImageTrackerBaseBehaviour.ReportFound(name);
        return card;
    }

    static fenlelix_imageTarget Found(string name)
    {
        fenlelix_imageTarget card = Card(name, 0);
        TestHost.RunUntil(() => card._modelGo != null, 100);
        // The predicate is never true, so all 70 steps run. At the 30 steps a second that the
        // other timed waits count in, that is a little over 2 s.
        Host.RunUntil(() => false, 70); // the background rises for 2 s
        return card;
    }

    /// <summary>
    /// Gives the names of the clips the source played, in order, so the tests can compare whole
    /// sound sequences.
    /// </summary>
    static string[] Played(AudioSource source) { return source.Played.Select(c => c.name).ToArray(); }

    /// <summary>
    /// Sends OnClick straight to the named child without any hit testing. If the path is wrong,
    /// Find returns null and .gameObject throws.
    /// </summary>
    static void Click(Component panel, string button) { UICamera.Notify(panel.transform.Find(button).gameObject, "OnClick", null); }

    static void Touch(params Vector2[] path)
    {
        for (int i = 0; i < path.Length; i++)
        {
            // The first point is Began, the last is Ended and the points between are Moved. Began
            // is checked first, so a path of one point never ends; two equal points make a tap.
            Input.SetTouches(new Touch { fingerId = 0, position = path[i], phase = i == 0 ? TouchPhase.Began : i == path.Length - 1 ? TouchPhase.Ended : TouchPhase.Moved });
            Host.Step();
        }
    }

    static void Tap(GameObject model)
    {
        // WorldToScreenPoint returns a Vector3; assigning it to a Vector2 drops the depth.
        Vector2 p = Camera.main.WorldToScreenPoint(model.transform.position);
        Touch(p, p);
    }

    [Fact]
    public void ACardWhollyInViewGetsItsColouredModelInItsSceneAndItsNameSpoken()
    {
        FenlelixMainScenesLogic panel = Coloring();
        // At x = 2 a corner of the card lies off screen. The tip should appear and no model should
        // be made.
        fenlelix_imageTarget card = Card("laohu", 2f);
        GameObject tips = panel.transform.Find("TipsLbl").gameObject;
        TestHost.RunUntil(() => tips.activeSelf, 100);
        Assert.Null(card._modelGo);

        // Centring the card puts all four corners in view, and that starts the model load.
        card.transform.position = new Vector3(0, 0, 5);
        AudioSource[] audio = panel.GetComponents<AudioSource>();
        // Four clips are expected: the book's "chuchang" intro, then the three name clips for
        // laohu.
        TestHost.RunUntil(() => audio[0].Played.Count == 4, 200);
        Assert.False(tips.activeSelf);
        Assert.Equal(new[] { "chuchang", "fenlelix_c_laohu", "fenlelix_e_laohu", "fenlelix_Cn_laohu" }, Played(audio[0]));
        // The third AudioSource carries the background loop of the animal's scene.
        Assert.Equal("BG_LuDi", audio[2].clip.name);
        Assert.Equal("laohu", Object.FindObjectOfType<FenlelixGameLogic>().getLastTargetName());
        GameObject model = card._modelGo;
        // The model sits under the scene clone, which sits under the card, so all three move
        // together with the card.
        Assert.Equal("fenlelix_animal_changjing(Clone)", model.transform.parent.name);
        Assert.Equal(card.transform, model.transform.parent.parent);
        Material material = model.GetComponent<MeshRenderer>().material;
        // Colouring replaces the main texture with a RenderTexture. Each _Uvpoint vector tracks
        // the world position of its corner marker.
        Assert.IsType<RenderTexture>(material.GetTexture("_MainTex"));
        Assert.Equal(GameObject.Find("cube4").transform.position, (Vector3)material.GetVector("_Uvpoint4"));
        Assert.Equal(new Vector3(1, 0, -0.75f), GameObject.Find("cube4").transform.localPosition);
    }

    [Fact]
    public void TapsStepThroughTheActionsAndALostCardLeavesTheModelOnScreen()
    {
        Coloring();
        fenlelix_imageTarget card = Found("laohu");
        GameObject model = card._modelGo;
        Animator animator = model.GetComponent<Animator>();
        int[] acts = new int[3];
        // Each tap advances the "actId" parameter. The cycle 1, 2, 1 shows the action wraps after
        // the second one.
        for (int i = 0; i < acts.Length; i++) { Tap(model); acts[i] = animator.GetInteger("actId"); }
        Assert.Equal(new[] { 1, 2, 1 }, acts);

        // Losing the card moves the model off the card. It goes under "Models" with pinch
        // handling, its shadow shown and the light parented to it, while the card's background is
        // hidden.
        ImageTrackerBaseBehaviour.ReportLost("laohu");
        Host.Step();
        Assert.Equal("Models", model.transform.parent.name);
        Assert.NotNull(model.GetComponent<PinchRecognizer>());
        Assert.False(card._bgScene.activeSelf);
        Assert.True(model.transform.Find("shadow").gameObject.activeSelf);
        Assert.Equal(model.transform, Object.FindObjectOfType<Light>().transform.parent);
    }

    [Fact]
    public void TheFreeBookTakesTheModelThatShipsWithTheApp()
    {
        Coloring();
        // Deleting the downloaded bundle and setting the book to Free shows the model comes from
        // the app. Its name is plain "laohu", not "fenlelix_laohu".
        File.Delete(Path.Combine(TestHost.ResFolder, "MagicFenleLix", "fenlelix_laohu.assetbundle"));
        Constance._bookType = BookType.Free;
        fenlelix_imageTarget card = Found("laohu");
        Assert.Equal("laohu", card._modelGo.name);
        Assert.Equal("fenlelix_animal_changjing(Clone)", card._modelGo.transform.parent.name);
    }

    [Theory]
    [InlineData(BookType.None, true, "bookShelf")]
    [InlineData(BookType.None, false, "CloudAR")]
    [InlineData(BookType.Free, false, "main")]
    public void BackLeavesTheBookForWhereItWasEnteredFrom(BookType book, bool fromShelf, string scene)
    {
        FenlelixMainScenesLogic panel = Coloring();
        Constance._bookType = book;
        GameManager.isCloudAROrBookShelfEnter = fromShelf;
        // The book type and the entry flag pick the target: Free goes to "main"; otherwise the
        // shelf flag chooses "bookShelf" over "CloudAR".
        Click(panel, "backBtn");
        Host.Step();
        Assert.Equal(scene, Application.loadedLevelName);
        // Only when the book is left for the main scene does the sound dictionary survive; every
        // other exit empties it.
        Assert.Equal(book == BookType.Free, FenlelixGameLogic._DictSounds.Count > 0);
    }

    [Fact]
    public void KaokaoniOpensTheLessonsInPortraitAndHidesThePanel()
    {
        FenlelixMainScenesLogic panel = Coloring();
        Click(panel, "kaokaoni");
        TestHost.RunUntil(() => UILessionsPanel.Instance != null, 30);
        // The lessons hide the book's panel, set the KaoKaoNi flag and switch the screen to
        // portrait.
        Assert.False(panel.gameObject.activeSelf);
        Assert.True(GameManager.isFenlelixKaoKaoNi);
        Assert.Equal(ScreenOrientation.Portrait, Screen.orientation);
    }

    [Theory]
    [InlineData(0, "BarCodeScanner")]
    [InlineData(1, "Coloring3D")]
    public void TheLoadingSceneOpensTheBookOnlyWhenUnlocked(int unlocked, string scene)
    {
        Fresh();
        PlayerPrefs.SetInt(Constance.FenleLix_UnLock, unlocked);
        Host.LoadFirstScene(SceneName.Loading);
        // All 59 steps still show the loading scene. Within 5 more, that is at about 2 s, it moves
        // on to the book if the unlock pref is 1, else to the scanner.
        Host.RunUntil(() => false, 59);
        Assert.Equal(SceneName.Loading, Application.loadedLevelName);
        TestHost.RunUntil(() => Application.loadedLevelName == scene, 5);
    }

    static GamePhotoUI Photo(FenlelixMainScenesLogic panel)
    {
        Click(panel, "PintScreenBtn");
        TestHost.RunUntil(() => Object.FindObjectOfType<GamePhotoUI>() != null, 30);
        // One step after the photo panel appears lets it fill in the screenshot before the panel
        // is returned.
        Host.Step();
        return Object.FindObjectOfType<GamePhotoUI>();
    }

    [Fact]
    public void ThePhotoButtonSavesTheShotAndShowsItInThePhotoPanel()
    {
        FenlelixMainScenesLogic panel = Coloring();
        fenlelix_imageTarget card = Found("laohu");
        GamePhotoUI photo = Photo(panel);
        // The shot is saved under persistentDataPath/ScreenShots, and the saved image has the
        // screen's size.
        Assert.Equal(Path.Combine(Application.persistentDataPath, "ScreenShots"), Path.GetDirectoryName(GameManager.sharefilePath));
        Texture2D saved = new Texture2D(1, 1);
        Assert.True(saved.LoadImage(File.ReadAllBytes(GameManager.sharefilePath)));
        Assert.Equal(new[] { Screen.width, Screen.height }, new[] { saved.width, saved.height });
        // The panel shows the very texture the shot was taken into; Same checks identity.
        Assert.Same(GameManager.screenShot, photo.transform.Find("kuang/Anchor/photo").GetComponent<UITexture>().mainTexture);
        // While the photo panel is open, the model's animation stands still at speed 0 and its
        // taps are disabled.
        Assert.Equal(0f, card._modelGo.GetComponent<Animator>().speed);
        Assert.False(card._modelGo.GetComponent<TapRecognizer>().enabled);
    }

    [Fact]
    public void TheRetakeClosesThePhotoAndTheModelMovesAndTakesTapsAgain()
    {
        // This test enters through CloudAR and the cover page, with the book unlocked, so the book
        // opens as it does from the cover. The last flag decides where a later exit goes.
        CloudAR();
        PlayerPrefs.SetInt(Constance.FenleLix_UnLock, 1);
        Page("magicpainting", false); // the book entered from its cover page
        FenlelixMainScenesLogic panel = Opened();
        GameObject model = Found("laohu")._modelGo;
        // Retake closes the photo panel. It restores the animator speed to 1 and re-enables taps.
        Click(Photo(panel), "bottom/retake_btn");
        Host.Step();
        Assert.Null(Object.FindObjectOfType<GamePhotoUI>());
        Assert.Equal(1f, model.GetComponent<Animator>().speed);
        Assert.True(model.GetComponent<TapRecognizer>().enabled);
    }

    [Theory]
    [InlineData(false, true, true, "bottom/wechat", "恭喜你，分享成功")]
    [InlineData(false, true, false, "bottom/cricle", "分享失败!请稍后重试！")]
    [InlineData(false, false, true, "bottom/wechat", "分享超时，微信无响应")]
    [InlineData(true, true, true, "bottom/wechat", "正在跳转，请稍后...")]
    public void AShareEndsWithTheAnswersTipOrTheTimeoutsButOfflineNoneStarts(bool offline, bool answers, bool photoKept, string button, string tip)
    {
        GamePhotoUI photo = Photo(Coloring());
        // With the shot's file deleted, the "cricle" row ends in the failure tip even though the
        // SDK answers.
        if (!photoKept) File.Delete(GameManager.sharefilePath);
        if (offline) Application.internetReachability = NetworkReachability.NotReachable;
        // The flag decides whether the share SDK replies; without a reply only the timeout tip can
        // appear.
        cn.sharesdk.unity3d.ShareSDK.StandInAnswers = answers;
        string last = null;
        try
        {
            Click(photo, button);
            // Polls for 185 steps, about 6 s plus 5 steps at 30 a step per second, and keeps the
            // last non-null tip, so a later null does not erase the result.
            Host.RunUntil(() => { last = TestHost.Tip() ?? last; return false; }, 6 * 30 + 5);
        }
        finally { cn.sharesdk.unity3d.ShareSDK.StandInAnswers = true; }
        Assert.Equal(tip, last);
        // In all four rows isTakePhotos equals the answers setting, including the offline row,
        // where only the jump tip shows.
        Assert.Equal(answers, FenlelixGameManager.isTakePhotos);
    }

    [Theory]
    [InlineData(AssetType.NONE, "shuiyin")]
    [InlineData(AssetType.PRIROTRA, "lannotroLogo")]
    public void TheWatermarkReplacesOpaquePixelsAndFadesHalfClearOnes(AssetType book, string logo)
    {
        Fresh();
        // The logo texture made for this book is replaced by three pixels: opaque red, half-clear
        // green and fully clear.
        Host.PlaceholderMade += o =>
        {
            if (!(o is Texture2D t) || t.name != logo) return;
            t.Resize(3, 1);
            t.SetPixels(new[] { Color.red, new Color(0, 1, 0, 0.5f), Color.clear });
        };
        GameManager.assetType = book;
        // A 20×20 white shot, so every watermark effect shows against the same base colour.
        GameManager.screenShot = new Texture2D(20, 20);
        GameManager.screenShot.SetPixels(Enumerable.Repeat(Color.white, 400).ToArray());
        PhotoUtils.MergerImage();
        // assetType is put back, since it decides which logo any later merge uses.
        GameManager.assetType = AssetType.NONE;
        // Reads x = 6..9 on row y = 10. The white outer pixels show where the logo starts and
        // ends. Opaque red replaces white, half-clear green leaves white at alpha 0.5, and clear
        // leaves white untouched.
        Color[] row = GameManager.screenShot.GetPixels(6, 10, 4, 1);
        Assert.Equal(new[] { Color.white, Color.red, new Color(1, 1, 1, 0.5f), Color.white }, row);
    }

    [Fact]
    public void TheModelsAnimationEventsDriveItsHelpers()
    {
        FenlelixMainScenesLogic panel = Coloring();
        fenlelix_imageTarget card = Found("laohu");
        Animator animator = card._modelGo.GetComponent<Animator>();
        Tap(card._modelGo);
        Assert.Equal(1, animator.GetInteger("actId"));
        // SendMessage calls the methods an animation event would call. stopAnimator returns
        // "actId" to 0, and qingwaHide hides the frog in the background.
        card._modelGo.SendMessage("stopAnimator");
        card._bgScene.SendMessage("qingwaHide");
        Assert.Equal(0, animator.GetInteger("actId"));
        Assert.False(card._bgScene.transform.Find("lddw_qingwa").gameObject.activeSelf);

        GameObject model = Found("huoche")._modelGo;
        model.SendMessage("hideDiaosheng");
        // The sound name gets the "fenlelix_" prefix and plays on the second AudioSource.
        model.SendMessage("playSoundByName", "huoche_chufa");
        Assert.False(model.transform.Find("diaogou").gameObject.activeSelf);
        Assert.Equal("fenlelix_huoche_chufa", Played(panel.GetComponents<AudioSource>()[1]).Last());

        card = Found("kuaiting");
        card._modelGo.SendMessage("speedUp");
        // speedUp sets the move component's speed to -10.
        Assert.Equal(-10f, card._modelGo.GetComponent<fenlelix_move>().m_SpeedU);
        model = Found("yumi")._modelGo;
        model.SendMessage("playEffect");
        // playEffect spawns the Yumi effect under the model at 1.5 times scale.
        Assert.Equal(Vector3.one * 1.5f, model.transform.Find("YumiEffect(Clone)").localScale);
    }

    static CloudARLogic CloudAR()
    {
        Fresh();
        Host.LoadFirstScene(SceneName.CloudAR);
        // Waits up to 30 steps for the CloudAR main panel, which marks the scene as started.
        TestHost.RunUntil(() => UICloudMainPanel.Instance != null, 30);
        return Object.FindObjectOfType<CloudARLogic>();
    }

    // The cloud recognises the page, the tracker places it in front of the camera and finds it.
    internal static GameObject Page(string name, bool withModel = true)
    {
        // The recognised size is 2 by 1.5. Half of it, (1, 0.75), is where the colouring page's
        // corner markers sit.
        CloudRecognizerBaseBehaviour.ReportRecognized(name, new Vector2(2, 1.5f));
        TestHost.RunUntil(() => ImageTrackerBaseBehaviour.IsLoaded(name), 5);
        // First throws if the tracker made no page target of this name.
        GameObject page = Object.FindObjectsOfType<CloudAREasyImageTargetBehaviour>().First(p => p.Name == name).gameObject;
        page.transform.position = new Vector3(0, 0, 5);
        ImageTrackerBaseBehaviour.ReportFound(name);
        // Covers and unknown pages get no model child named after them, so only model pages are
        // waited for.
        if (withModel) TestHost.RunUntil(() => page.transform.Find(name) != null, 100);
        return page;
    }

    [Fact]
    public void APageInViewGetsItsModelFromTheServerPlacedWithItsSounds()
    {
        AudioSource audio = CloudAR().GetComponent<AudioSource>();
        Transform model = Page("readboy").transform.Find("readboy");
        // On finding the page, the model takes the found pose Art gave it.
        Assert.Equal(FoundPos, model.localPosition);
        // The model's bundle is cached under persistentDataPath under the page's name.
        Assert.True(File.Exists(Path.Combine(Application.persistentDataPath, "readboy.assetbundle")));
        // The pool holds the model's two clips in play order, and the source then plays them in
        // the same order.
        Assert.Equal(new[] { "C_readboy", "Cn_readboy" }, CloudARLogic._ObjectPoolList.Select(c => c.name));
        TestHost.RunUntil(() => audio.Played.Count == 2, 5);
        Assert.Equal(new[] { "C_readboy", "Cn_readboy" }, Played(audio));
    }

    [Fact]
    public void APageWhoseModelTheServerLacksHidesTheLoadingPanelAgain()
    {
        CloudAR();
        Page("nosuchpage", false);
        // The loading panel must first show. The second wait then allows 100 steps for it to hide
        // once the server has no model.
        TestHost.RunUntil(() => UILoadingPanel._instance != null && UILoadingPanel._instance.gameObject.activeSelf, 5);
        TestHost.RunUntil(() => !UILoadingPanel._instance.gameObject.activeSelf, 100);
    }

    [Theory]
    [InlineData("magicpainting", 0, "BarCodeScanner")]
    [InlineData("magicpainting1", 1, "Coloring3D")]
    [InlineData("QiTianZhen", 1, "QiTianZhen")]
    public void ACoverPageOpensItsBookWhenUnlockedElseTheScanner(string cover, int unlocked, string scene)
    {
        CloudAR();
        PlayerPrefs.SetInt(Constance.FenleLix_UnLock, unlocked);
        // Both unlock prefs are set, so each cover sees the same unlock value.
        PlayerPrefs.SetInt(Constance.QiTianZhen_Unlock, unlocked);
        CameraDeviceBehaviour camera = Object.FindObjectOfType<CameraDeviceBehaviour>();
        Page(cover, false);
        // The camera stops capturing before the next step loads the book or the scanner.
        Assert.False(camera.Capturing);
        Host.Step();
        Assert.Equal(scene, Application.loadedLevelName);
    }

    [Fact]
    public void ALostPagesModelStaysOnScreenToPinchTurnAndTapAndReturnsToThePage()
    {
        AudioSource audio = CloudAR().GetComponent<AudioSource>();
        GameObject page = Page("readboy");
        Transform model = page.transform.Find("readboy");
        ImageTrackerBaseBehaviour.ReportLost("readboy");
        Host.Step();
        // Lost, the model moves under "LostModels" and takes the lost pose.
        Assert.Equal("LostModels", model.parent.name);
        Assert.Equal(LostPos, model.localPosition);

        Vector2 p = Camera.main.WorldToScreenPoint(model.position);
        for (int i = 0; i < 4; i++)
        {
            TouchPhase phase = i == 0 ? TouchPhase.Began : i == 3 ? TouchPhase.Ended : TouchPhase.Moved;
            // Finger 0 holds still while finger 1 moves 100, 140, 180 and 220 px to its right, so
            // the pinch spreads. The model ends at 1.1 of its starting scale.
            Input.SetTouches(new Touch { fingerId = 0, position = p, phase = phase }, new Touch { fingerId = 1, position = p + Vector2.right * (100 + 40 * i), phase = phase });
            Host.Step();
        }
        Assert.Equal(1.1f, model.localScale.x, 3);
        // A one-finger drag of 100 px turns the model 30 degrees about y. The repeated last point
        // ends the touch without moving it further.
        Touch(p, p + Vector2.right * 50, p + Vector2.right * 100, p + Vector2.right * 100);
        Assert.Equal(30f, model.localEulerAngles.y, 1);

        Tap(model.gameObject);
        Animator animator = model.GetComponent<Animator>();
        // A tap starts the walk: the "anim" state with "zou" on and "actId" 1, and the source has
        // played 4 clips by then.
        Assert.True(animator.GetCurrentAnimatorStateInfo(0).IsName("anim") && animator.GetBool("zou"));
        Assert.Equal(1, animator.GetInteger("actId"));
        Assert.Equal(4, audio.Played.Count);
        // After 92 steps, about 3 s, the walk ends: "zou" is off and "actId" is back to 0.
        Host.RunUntil(() => false, 3 * 30 + 2);
        Assert.False(animator.GetBool("zou"));
        Assert.Equal(0, animator.GetInteger("actId"));

        // Found again, the model returns to the page in the found pose at once. Its two sounds
        // follow on the next step, making 6 in all.
        ImageTrackerBaseBehaviour.ReportFound("readboy");
        Assert.Equal(page.transform, model.parent);
        Assert.Equal(FoundPos, model.localPosition);
        Host.Step();
        Assert.Equal(6, audio.Played.Count);
    }

    [Fact]
    public void AColouringPageColoursItsModelFromTheCameraImage()
    {
        CloudAR();
        Transform model = Page("fenlelix_laohu").transform.Find("fenlelix_laohu");
        Material material = model.GetComponent<MeshRenderer>().material;
        Assert.IsType<RenderTexture>(material.GetTexture("_MainTex"));
        Assert.Equal(GameObject.Find("cube1").transform.position, (Vector3)material.GetVector("_Uvpoint1"));
        // The corner marker sits at half the reported page size: x = -2 / 2 and z = 1.5 / 2.
        Assert.Equal(new Vector3(-1, 0, 0.75f), GameObject.Find("cube1").transform.localPosition);
        Assert.NotNull(model.GetComponent<fenlelix_playSound>());
    }

    [Theory]
    [InlineData(0f, 5f, true)]
    [InlineData(1.5f, 5f, false)]
    [InlineData(0f, 1f, false)]
    [InlineData(0f, -5f, false)]
    public void ACardIsInViewOnlyWithAllFourCornersOnScreenAndBetweenTheClipPlanes(float x, float z, bool inView)
    {
        Coloring();
        fenlelix_imageTarget card = Object.FindObjectsOfType<fenlelix_imageTarget>().First(t => t.Name == "yang");
        // Only (0, 0, 5) is in view. x = 1.5 pushes a corner off screen, and z = 1 and z = -5
        // leave the card out of view as well.
        card.transform.position = new Vector3(x, 0, z);
        Assert.Equal(inView, card.allShow());
    }

    [Theory]
    [InlineData("laohu", "Land", "animal", "", "老虎/Tiger")]
    [InlineData("jianlong", "Dinosaur", "animal", "", "剑龙/Stegosaurus")]
    [InlineData("lajiao", "Vegetable", "fruit", "fenlelix_lajiao_dimian", "辣椒/Chili")]
    [InlineData("huoche", "Traffic", "vehicle", "fenlelix_gonglu", "货车/Truck")]
    [InlineData("yangtao", "Fruit", "fruit", "empty", "杨桃/Starfruit")]
    public void EachBookFilesAModelUnderItsOwnCategory(string name, string category, string fenlelix, string scene, string names)
    {
        // The two name tables give different categories for the same name, for example laohu is
        // "Land" in one and "animal" in the other. getNames returns the Chinese name and the
        // English one, split by a slash.
        Assert.Equal(category, NameUtils.getAnimalType(name));
        Assert.Equal(names, NameUtils.getNames("Animal/" + name));
        Assert.Equal(fenlelix, FenlelixNameUtils.getAnimalType(name));
        // A model's scene comes from a table: empty means no scene, and "empty" is a name in its
        // own right.
        Assert.Equal(scene, FenlelixNameUtils.getScenesByName(name));
    }

    [Theory]
    [InlineData("hallFound", "haigui4", 45f, -50f, -65f, 310f)]
    [InlineData("hallFound", "nobody", -50f, 40f, 50f, 200f)]
    [InlineData("hallLost", "haigui4", -15f, -100f, 1100f, 640f)]
    [InlineData("lost", "laohu", 0.117f, -0.244f, 1.67f, 0.305f)]
    [InlineData("lostFront", "laohu", 0.017f, -0.144f, 1.67f, 0.205f)]
    public void PosesComeFromEachTable(string table, string name, float x, float y, float z, float scale)
    {
        // Only the host is reset; no scene is loaded, since the pose functions only write a
        // transform.
        TestHost.Reset();
        GameObject model = new GameObject(name);
        if (table == "hallFound") NameUtils.setFoundTiYanGuanTransform(model, name);
        if (table == "hallLost") NameUtils.setLostTiYanGuanTransform(model, name);
        if (table == "lost") FenlelixGameManager.setLostPos(name, model.transform);
        if (table == "lostFront") FenlelixGameManager.setFrontCameraStaticTransform(model, name);
        // "lostFront" is the "lost" pose moved by -0.1 on x, +0.1 on y and -0.1 on scale: 0.117 →
        // 0.017, -0.244 → -0.144, 0.305 → 0.205.
        Assert.Equal(new Vector3(x, y, z), model.transform.localPosition);
        Assert.Equal(Vector3.one * scale, model.transform.localScale);
    }
}

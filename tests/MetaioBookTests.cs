// The metaio books (MagicZoo, MagicMat, MagicDinosaur), the AR loading scene, the HUD, the camera switch,
// the eye-protect reminder, the debug pose panel and the plug-in scripts' own jobs, and the rules they rest on.
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;
using metaio;
using Object = UnityEngine.Object;

/// <summary>
/// xUnit builds a new instance of this class for each test and disposes it afterwards, so Dispose
/// runs after every test, whether it passes or fails.
/// </summary>
public class MetaioBookTests : IDisposable
{
    /// <summary>
    /// Resetting the static GameManager fields here means a book entered by one test cannot hand
    /// its asset type, open-UI flag or camera side to the next test.
    /// </summary>
    public void Dispose() { FreshState(); }

    // The app's process-wide state that one book leaves for the next start.
    static void FreshState()
    {
        // These three fields are static, so they outlive both scenes and TestHost.Reset; EnterBook
        // clears them again before the first start.
        GameManager.assetType = AssetType.NONE;
        GameManager._isAnyUIshow = false;
        GameManager.IsFrontCamera = false;
    }

    // A first run (the base resources), then the bookshelf's way into a book: its download scene, then the book.
    static void EnterBook(AssetType type)
    {
        // The order matters: the host is reset, the statics are cleared, and only then does the
        // app start and run until UIGuidePanel.Instance exists, which marks the end of the first
        // run.
        TestHost.Reset();
        FreshState();
        TestHost.StartUntil(() => UIGuidePanel.Instance != null);
        // The asset type is set after the first run and before the download scene loads, because
        // that scene and the choice below both read it.
        GameManager.assetType = type;
        Application.LoadLevel(SceneName.DownLoad);
        // Only MAGICDINOSAUR has a scene of its own; every other type, TIYANGUAN included, is
        // expected to end in the Recognition scene.
        string scene = type == AssetType.MAGICDINOSAUR ? SceneName.MagicDinosaur : SceneName.Recognition;
        // The wait needs both the scene name and a GameMainUI, so a scene that has loaded but has
        // no HUD yet does not count as entered.
        TestHost.RunUntil(() => Application.loadedLevelName == scene && Object.FindObjectOfType<GameMainUI>() != null);
        // One more frame lets the HUD that has just appeared run before the test starts reporting
        // cards.
        Host.Step();
    }

    // The tracker reports the card; the model comes when its download is read.
    static GameObject Found(string card, string model)
    {
        // The tracker callback is only raised here; the model shows up some frames later, so the
        // loop polls by name for up to 100 steps.
        metaioCallback.ReportTracking(card, true);
        TestHost.RunUntil(() => GameObject.Find(model) != null, 100);
        Host.Step();
        return GameObject.Find(model);
    }

    /// <summary>
    /// The single step after the report makes the reparenting or destruction that follows a loss
    /// visible to the next assert.
    /// </summary>
    static void Lost(string card) { metaioCallback.ReportTracking(card, false); Host.Step(); }

    static void Tap()
    {
        // A tap takes two frames: Began on the first and Ended on the second, with the same finger
        // id and position.
        foreach (TouchPhase phase in new[] { TouchPhase.Began, TouchPhase.Ended })
        {
            Input.SetTouches(new Touch { fingerId = 0, position = new Vector2(360, 640), phase = phase });
            Host.Step();
        }
    }

    /// <summary>
    /// For example, Hud("") finds "UI Root/mainPanel(Clone)" itself, and Hud("contentPanel/camera")
    /// finds "UI Root/mainPanel(Clone)/contentPanel/camera".
    /// </summary>
    static GameObject Hud(string path) { return GameObject.Find("UI Root/mainPanel(Clone)" + (path.Length > 0 ? "/" + path : "")); }
    static string Label(string path) { return Hud(path).GetComponent<UILabel>().text; }
    /// <summary>
    /// includeInactive is true because the button is hidden, and Single throws if the HUD holds no
    /// CameraChange or more than one.
    /// </summary>
    static CameraChange Switch() { return Hud("").GetComponentsInChildren<CameraChange>(true).Single(); } // the HUD's camera button, hidden
    /// <summary>
    /// Returns the names of the clips that the AudioSource records in Played, in the order they
    /// were played, so asserts can compare whole sequences.
    /// </summary>
    static string[] Played(GameObject go) { return go.GetComponent<AudioSource>().Played.Select(c => c.name).ToArray(); }
    /// <summary>
    /// The loop counts game time, not frames, so Time.timeScale changes how much time each step
    /// covers; Seconds(14 * 60) runs 840 seconds of game time.
    /// </summary>
    static void Seconds(float s) { for (float end = Time.time + s; Time.time < end;) Host.Step(); }
    static void Near(Vector3 expected, Vector3 actual) { Assert.True(Vector3.Distance(expected, actual) < 0.01f, expected + " != " + actual); }
    /// <summary>
    /// The pose file lives under transformSavePath and is named after the book followed by
    /// "my.xml".
    /// </summary>
    static string PoseFile { get { return FenlelixGameManager.transformSavePath + my_xml.BookName + "my.xml"; } }

    [Fact]
    public void MagicZooCardsShowTheirModelsAndTheLastLostOneStays()
    {
        EnterBook(AssetType.MAGICZOO);
        // The card-link panel and the gesture guide come up on their own after entry, within 30
        // steps.
        TestHost.RunUntil(() => GameObject.Find("UI Root/cardLinkPanel(Clone)") != null, 30);
        Assert.Equal("gestureGuide", GameObject.Find("UI Root/gestureGuidePanel(Clone)/infomation").GetComponent<UISprite>().spriteName);

        // In the zoo the first card takes metaioTracker1, the model is scaled to 550 and the
        // unlock_success pref is set to 1.
        GameObject tiger = Found("laohu1", "laohu");
        Assert.Equal("metaioTracker1", tiger.transform.parent.name);
        Assert.Equal(new Vector3(550, 550, 550), tiger.transform.localScale);
        Assert.Equal(1, PlayerPrefs.GetInt("unlock_success"));
        // The sea card's model name is not given, so the test waits for metaioTracker2 to gain a
        // child and checks its category by name instead.
        metaioCallback.ReportTracking("kechenfquan", true);
        TestHost.RunUntil(() => GameObject.Find("metaioTracker2").transform.childCount == 1, 100);
        GameObject sea = GameObject.Find("metaioTracker2").transform.GetChild(0).gameObject;
        Assert.Equal("Ocean", NameUtils.getAnimalType(sea.name));

        // The tiger's card is lost while another card is still tracked, so the tiger is destroyed;
        // Unity's == reports a destroyed object as null.
        Lost("laohu1");
        Assert.True(tiger == null);
        // Losing the last tracked card keeps its model in StaticObjs and sets the isStaticAnimal
        // flag.
        Lost("kechenfquan");
        Assert.Equal("StaticObjs", sea.transform.parent.name);
        Assert.True(GameManager.isStaticAnimal);
    }

    [Theory]
    [InlineData(AssetType.MAGICZOO, "laohu1", "laohu", "zhu1", "zhu")]
    [InlineData(AssetType.MAGICMAT, "laohu1", "laohu", "zhu1", "zhu")]
    [InlineData(AssetType.MAGICDINOSAUR, "bawang1", "bawang", "cc1", "cc")]
    public void AStaticModelWhoseCardIsFoundAgainStaysWhenAnotherCardIsFound(AssetType book, string card, string model, string other, string otherModel)
    {
        EnterBook(book);
        GameObject first = Found(card, model);
        Lost(card);
        Assert.Equal("StaticObjs", first.transform.parent.name);
        // Finding the same card again brings back the static model, so the object checked
        // afterwards is still first.
        Found(card, model);
        Found(other, otherModel);
        Assert.True(first != null);
        Assert.StartsWith("metaioTracker", first.transform.parent.name);

        // Found again, its card no longer counts as lost: losing the other card leaves it on its tracker.
        Lost(other);
        Assert.True(first != null);
        Assert.Equal("metaioTracker1", first.transform.parent.name);
        // Lost and found once more, it goes back to the free tracker that took its card.
        Lost(card);
        Found(card, model);
        Assert.Equal("metaioTracker1", first.transform.parent.name);

        // Two cards found in one frame, before either model has come: each model comes from its own bundle.
        Lost(card);
        // Both reports come before any step, so the two finds are handled before either download
        // has been read.
        metaioCallback.ReportTracking(other, true);
        metaioCallback.ReportTracking(card, true);
        // The wait passes only if both models come, each from its own bundle.
        TestHost.RunUntil(() => GameObject.Find(model) != null && GameObject.Find(otherModel) != null, 100);
    }

    [Fact]
    public void TheExperienceBookOpensInTheRecognitionSceneOnceDownloaded()
    {
        EnterBook(AssetType.TIYANGUAN);
        // EnterBook has already waited for Recognition, so this assert states outright where the
        // experience book opens.
        Assert.Equal(SceneName.Recognition, Application.loadedLevelName);
    }

    [Fact]
    public void TappingAZooModelPlaysItsAnimationAndVoice()
    {
        EnterBook(AssetType.MAGICZOO);
        GameObject tiger = Found("laohu1", "laohu");
        tiger.tag = "body"; // the art's collider is tagged "body"
        Tap();
        // The AudioSource may not exist yet when the tap ends, so the check for the component
        // comes first and Played is only read once it is there.
        TestHost.RunUntil(() => tiger.GetComponent<AudioSource>() != null && Played(tiger).Length > 0, 30);
        // "zou" is the state that the category test below expects for Land.
        Assert.True(tiger.GetComponentInChildren<Animator>().GetCurrentAnimatorStateInfo(0).IsName("zou"));
        Assert.Equal(new[] { "laohu" }, Played(tiger));
    }

    [Theory]
    [InlineData("Land", "zou")]
    [InlineData("Sky", "feixing")]
    [InlineData("Ocean", "you")]
    [InlineData("Insect", "pa")]
    [InlineData("Traffic", "anim")]
    public void ATapPlaysTheStateOfTheModelsCategory(string category, string state)
    {
        TestHost.Reset();
        // A bare model from Resources gets a GameState, and one step lets its start-up code run
        // before the category is set and the play call is made.
        GameObject model = (GameObject)Object.Instantiate(Resources.Load("model"));
        GameState game = model.AddComponent<GameState>();
        Host.Step();
        // Each row sets the static category before the call; for example, Sky is expected to put
        // the Animator into "feixing".
        GameManager.s_AnimalCategroy = category;
        game.OnPlayAnimation(model);
        Assert.True(model.GetComponentInChildren<Animator>().GetCurrentAnimatorStateInfo(0).IsName(state));
    }

    [Fact]
    public void FindsWhileThePhotoPanelIsOpenWaitUntilItCloses()
    {
        EnterBook(AssetType.MAGICZOO);
        // Clicking the HUD's camera button opens the photo panel, raises _isAnyUIshow and writes
        // the share file under persistentDataPath.
        UICamera.Notify(Hud("contentPanel/camera"), "OnClick", null);
        TestHost.RunUntil(() => GameManager._isAnyUIshow, 100);
        Assert.StartsWith(Application.persistentDataPath, GameManager.sharefilePath);
        Assert.True(File.Exists(GameManager.sharefilePath));

        // A card is found while the panel is open; after a full second no model has come.
        metaioCallback.ReportTracking("laohu1", true);
        Seconds(1);
        Assert.Null(GameObject.Find("laohu"));
        UICamera.Notify(GameObject.Find("UI Root/photoPanel(Clone)/bottom/wechat"), "OnClick", null);
        Seconds(0.1f);
        Assert.Equal("恭喜你，分享成功", TestHost.Tip());
        // Retake closes the panel and the find that was held back is carried out without a new
        // report.
        UICamera.Notify(GameObject.Find("UI Root/photoPanel(Clone)/bottom/retake_btn"), "OnClick", null);
        TestHost.RunUntil(() => GameObject.Find("laohu") != null, 100);
        Assert.Null(GameObject.Find("UI Root/photoPanel(Clone)"));
    }

    [Fact]
    public void HudNamesAndVoicesTheModelAndBackGoesToTheBookshelf()
    {
        EnterBook(AssetType.MAGICZOO);
        Found("laohu1", "laohu");
        Assert.Equal("老虎", Label("contentPanel/chinese_name"));
        Assert.Equal("Tiger", Label("contentPanel/english_name"));
        // Five seconds lets three sources play: the name label, the return button's source and the
        // panel's background music, which is named after the Land category.
        Seconds(5);
        Assert.Equal(new[] { "C_laohu" }, Played(Hud("contentPanel/chinese_name")));
        Assert.Equal(new[] { "Cn_laohu" }, Played(Hud("returnPanel/return")));
        Assert.Equal(new[] { "Land_bgSoundPath" }, Played(Hud("")));

        // Playsounds replays the voice through the return button's source, so after 0.6 s its list
        // holds that clip twice.
        UICamera.Notify(Hud("contentPanel/playsounds"), "OnClick", null);
        Seconds(0.6f);
        Assert.Equal(new[] { "Cn_laohu", "Cn_laohu" }, Played(Hud("returnPanel/return")));
        // The return button goes back to the BookShelft scene within 30 steps.
        UICamera.Notify(Hud("returnPanel/return"), "OnClick", null);
        TestHost.RunUntil(() => Application.loadedLevelName == SceneName.BookShelft, 30);
    }

    [Theory]
    [InlineData(NetworkReachability.NotReachable, "请打开网络后再试", 0)]
    [InlineData(NetworkReachability.ReachableViaLocalAreaNetwork, null, 1)]
    public void TheCardLinkOpensTheProductPageOnlyOnline(NetworkReachability network, string tip, int opened)
    {
        // Offline rows expect a tip and no opened URL; the LAN row expects no tip, which Tip
        // reports as null, and exactly one opened URL.
        EnterBook(AssetType.MAGICZOO);
        TestHost.RunUntil(() => GameObject.Find("UI Root/cardLinkPanel(Clone)") != null, 30);
        Application.internetReachability = network;
        GameObject.Find("UI Root/cardLinkPanel(Clone)").SendMessage("openWebsite"); // its button's message
        Assert.Equal(tip, TestHost.Tip());
        Assert.Equal(opened, Application.OpenedUrls.Count);
    }

    [Fact]
    public void MagicDinosaurPlacesTheDinosaurInItsSceneWalksOnATapAndStays()
    {
        EnterBook(AssetType.MAGICDINOSAUR);
        // Entering the dinosaur book sets its unlock pref to 1 before any card is found.
        Assert.Equal(1, PlayerPrefs.GetInt(Constance.MagicDinosaur_UnLock));
        GameObject rex = Found("bawang2", "bawang");
        Assert.Equal("metaioTracker1", rex.transform.parent.name);
        // The dinosaur gets a fixed offset of (3, 0, -120) on its tracker, and its scene's tree is
        // scaled uniformly by the factor that NameUtils gives for "bawang".
        Assert.Equal(new Vector3(3, 0, -120), rex.transform.localPosition);
        Transform tree = rex.transform.Find("changjing/tree");
        Assert.Equal(Vector3.one * NameUtils.getTreeTransformScale("bawang"), tree.localScale);
        Assert.Equal("霸王龙", Label("contentPanel/chinese_name"));
        Seconds(1.1f); // the name is said after 1 s, over the music
        // Concat keeps the order: the name label's clips first, then the panel's music.
        Assert.Equal(new[] { "C_bawang", "bgSound" }, Played(Hud("contentPanel/chinese_name")).Concat(Played(Hud(""))));

        // The art carries the dinosaur's collider, tagged "body", on its model child, not on the blank root.
        typeof(GameObject).GetField("placeholder", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(rex, false);
        // The collider goes on the named model child, tagged "body", and the tap must then hit
        // that child.
        GameObject body = rex.transform.Find("kldw_bawanglong_model").gameObject;
        body.AddComponent<BoxCollider>().tag = "body";
        Tap();
        Assert.True(rex.GetComponentInChildren<Animator>().GetCurrentAnimatorStateInfo(0).IsName("zou"));
        // Walking also turns on the kldw_shiwulong child under the model.
        Assert.True(body.transform.Find("kldw_shiwulong").gameObject.activeSelf);

        // Once lost, the dinosaur stays in StaticObjs but its "changjing" scene child is removed;
        // the search includes inactive children, so a hidden one would fail too.
        Lost("bawang2");
        Assert.Equal("StaticObjs", rex.transform.parent.name);
        Assert.DoesNotContain(rex.GetComponentsInChildren<Transform>(true), t => t.name == "changjing");
        Found("cc1", "cc"); // CC comes without a scene but is named all the same
        // Finding another card destroys the static dinosaur.
        Assert.True(rex == null);
        Assert.Equal("萌橙", Label("contentPanel/chinese_name"));
    }

    [Fact]
    public void ArLoadingSceneLoadsTheFreeAnimalsThenStartsTheBook()
    {
        TestHost.Reset();
        // The bar is fetched after one step and before the wait, because FindObjectOfType skips
        // inactive objects and the bar is hidden by the end.
        Application.LoadLevel("AR");
        Host.Step();
        UIProgressBar bar = Object.FindObjectOfType<UIProgressBar>();
        TestHost.RunUntil(() => Object.FindObjectOfType<GameLogic>() != null, 300);
        // Assert.Equal compares the sequence in order: seven entries, with "cc" listed twice.
        Assert.Equal(new[] { "laohu", "jianlong", "xiaochouyu", "hudie", "huangli", "cc", "cc" }, GameManager.assetbunldList.Select(o => o.name));
        Assert.False(bar.gameObject.activeSelf);
    }

    [Fact]
    public void FrontCameraTipComesBeforeTheSwitchUntilTickedAway()
    {
        EnterBook(AssetType.MAGICZOO);
        CameraChange change = Switch();
        // The first click only shows the tip; the running camera does not change until the tip is
        // closed.
        int before = MetaioSDKUnity.runningCamera;
        change.ChangeClick();
        Host.Step();
        FrontCameraTip tip = Object.FindObjectOfType<FrontCameraTip>();
        Assert.Equal(before, MetaioSDKUnity.runningCamera);

        // The prefab's toggle, ticked, and its button, pressed.
        tip.Toggle = tip.gameObject.AddComponent<UIToggle>();
        tip.Toggle.value = true;
        tip.Close();
        // Closing with the toggle ticked switches to camera 2 and stores 0 under "FrontCameraTip".
        Assert.Equal(2, MetaioSDKUnity.runningCamera);
        Assert.Equal(0, PlayerPrefs.GetInt("FrontCameraTip"));
        GameObject tiger = Found("laohu1", "laohu");
        // A model found while the front camera runs is expected at a local Y rotation of 315.
        Near(new Vector3(0, 315, 0), tiger.transform.localEulerAngles);

        // No step comes between the click and the asserts, so the switch back to camera 1 and the
        // cleared flag happen inside ChangeClick.
        change.ChangeClick();
        Assert.Equal(1, MetaioSDKUnity.runningCamera);
        Assert.False(GameManager.IsFrontCamera);
    }

    [Fact]
    public void MagicMatRefusesTheCameraSwitch()
    {
        EnterBook(AssetType.MAGICMAT);
        Switch().ChangeClick();
        Assert.Equal("地垫不支持相机切换功能。", TestHost.Tip());
        Assert.False(GameManager.IsFrontCamera);
    }

    [Fact]
    public void EyeProtectTipAfterFifteenMinutesNotCountingPauses()
    {
        EnterBook(AssetType.MAGICZOO);
        // A time scale of 30 lets each step cover 30 times more game time, so the long waits below
        // take fewer frames.
        Time.timeScale = 30;
        for (int i = 0; i < 2; i++)
        {
            // Each pause and resume starts a new 14-minute stretch; 14 is under 15, so no reminder
            // appears in either stretch.
            Host.Pause(true);
            Host.Pause(false);
            Seconds(14 * 60);
        }
        Assert.Null(GameObject.Find("UI Root/eyesProtectPanel(Clone)"));
        // Two more minutes make 16 minutes since the last resume, which is past 15, so the
        // reminder panel appears.
        Seconds(2 * 60);
        Assert.NotNull(GameObject.Find("UI Root/eyesProtectPanel(Clone)"));
    }

    [Fact]
    public void DebugPanelMovesTurnsScalesAndSavesThePoseMagicMatThenUses()
    {
        EnterBook(AssetType.MAGICMAT);
        // Deleting the saved pose makes the tiger start from the default pose, which in MagicMat
        // has scale 350 rather than the zoo's 550.
        File.Delete(PoseFile);
        GameObject tiger = Found("laohu1", "laohu");
        Assert.Equal(new Vector3(350, 350, 350), tiger.transform.localScale);

        // The panel's children carry the button names; the clicks below go to those children.
        GameObject panel = new GameObject("debugPanel");
        foreach (string button in new[] { "movex1", "movex2", "movey1", "movey2", "movez1", "movez2", "rotatey1", "rotatey2", "rotatex1", "rotatex2", "rotatez1", "rotatez2", "add", "less", "saveBtn" })
            new GameObject(button).transform.parent = panel.transform;
        DebugModelTransform debug = panel.AddComponent<DebugModelTransform>();
        // These are the step sizes for moving, turning and scaling that the clicks apply.
        debug._py = 1; debug._ry = 2; debug._sy = 10;
        Host.Step();
        foreach (string button in new[] { "movex1", "rotatey2", "add", "saveBtn" })
            UICamera.Notify(panel.transform.Find(button).gameObject, "OnClick", null);
        Assert.Equal("saved success", TestHost.Tip());

        // After a loss and a new find the saved pose is expected instead of the default: position
        // (5, 0, 0), Y rotation 125 and scale 400.
        Lost("laohu1");
        tiger = Found("laohu1", "laohu");
        Near(new Vector3(5, 0, 0), tiger.transform.localPosition);
        Near(new Vector3(0, 125, 0), tiger.transform.localEulerAngles);
        Near(new Vector3(400, 400, 400), tiger.transform.localScale);
    }

    [Fact]
    public void InventoryEquipsItsItemsAndARandomOneOnAClick()
    {
        TestHost.Reset();
        GameObject sword = new GameObject("sword");
        InvDatabase db = new GameObject("db").AddComponent<InvDatabase>();
        // The minimum and maximum levels are both 3, so the level of the equipped item can only be
        // 3.
        db.items.Add(new InvBaseItem { id = 7, slot = InvBaseItem.Slot.Weapon, minItemLevel = 3, maxItemLevel = 3, attachment = sword });
        GameObject hero = new GameObject("hero");
        InvAttachmentPoint hand = new GameObject("hand").AddComponent<InvAttachmentPoint>();
        hand.transform.parent = hero.transform;
        hand.slot = InvBaseItem.Slot.Weapon;
        hero.AddComponent<EquipItems>().itemIDs = new[] { 7 };
        // After one step the hero is expected to carry an InvEquipment holding item 7, with a
        // clone of the sword under the hand point.
        Host.Step();
        InvEquipment equipment = hero.GetComponent<InvEquipment>();
        Assert.Equal(3, equipment.GetItem(InvBaseItem.Slot.Weapon).itemLevel);
        Assert.Equal("sword(Clone)", hand.transform.GetChild(0).name);

        // The slot is emptied so the random click must fill it again, and with one item in the
        // database that item is the only choice.
        equipment.Replace(InvBaseItem.Slot.Weapon, null);
        EquipRandomItem button = new GameObject("random").AddComponent<EquipRandomItem>();
        button.equipment = equipment;
        UICamera.Notify(button.gameObject, "OnClick", null);
        Assert.Same(db.items[0], equipment.GetItem(InvBaseItem.Slot.Weapon).baseItem);
    }

    [Fact]
    public void EffectHelpersFollowTheirEffectOrRemoveTheirObject()
    {
        TestHost.Reset();
        GameObject effect = new GameObject("effect"), detached = new GameObject("detached");
        // The detached object is not a child of the effect, yet turning the effect off recursively
        // is expected to turn it off too.
        NcDetachObject.Create(effect, detached);
        NsEffectManager.SetActiveRecursively(effect, false);
        Assert.False(detached.activeSelf);
        GameObject once = new GameObject("once");
        // An object carrying NcDontActive is destroyed within one step.
        once.AddComponent<NcDontActive>();
        Host.Step();
        Assert.True(once == null);
    }

    [Fact]
    public void HoverChangesMaterialAndScaleUntilTheFingerLeaves()
    {
        TestHost.Reset();
        GameObject go = new GameObject("button");
        Material normal = go.AddComponent<MeshRenderer>().sharedMaterial, hover = new Material((Shader)null);
        go.AddComponent<TBHoverChangeMaterial>().hoverMaterial = hover;
        go.AddComponent<TBHoverChangeScale>();
        Host.Step();
        // Entering the hover swaps in the hover material and scales the object to 1.5; leaving
        // restores the earlier material and a scale of one.
        FingerHoverEvent.ReportHover(go, FingerHoverPhase.Enter);
        Assert.Same(hover, go.GetComponent<Renderer>().sharedMaterial);
        Assert.Equal(Vector3.one * 1.5f, go.transform.localScale);
        FingerHoverEvent.ReportHover(go, FingerHoverPhase.Exit);
        Assert.Same(normal, go.GetComponent<Renderer>().sharedMaterial);
        Assert.Equal(Vector3.one, go.transform.localScale);
    }

    [Fact]
    public void TextureFramesUvScrollAndHiddenModels()
    {
        TestHost.Reset();
        GameObject door = new GameObject("door", typeof(MeshRenderer)), radial = new GameObject("radial", typeof(MeshRenderer));
        door.AddComponent<AnimateTexture>().SequenceNum = 2;
        UVChange uv = new GameObject("uv").AddComponent<UVChange>();
        uv.Radial = radial;
        GameObject model = new GameObject("model");
        new GameObject("part").transform.parent = model.transform;
        model.AddComponent<HideModel>();
        Host.Step();
        // HideModel turns off the model's child within one step.
        Assert.False(model.transform.GetChild(0).gameObject.activeSelf);

        uv.UV_Move();
        Seconds(0.5f);
        // After UV_Move and half a second, the radial's Y offset is expected to be zero or less.
        Assert.True(radial.GetComponent<Renderer>().material.mainTextureOffset.y <= 0);
        Material frames = door.GetComponent<Renderer>().material;
        // The door's frames must reach SJ_00002 and then come back to SJ_00000, each within 10
        // steps.
        TestHost.RunUntil(() => frames.mainTexture != null && frames.mainTexture.name == "SJ_00002", 10);
        TestHost.RunUntil(() => frames.mainTexture.name == "SJ_00000", 10);
    }
}

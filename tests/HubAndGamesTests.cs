// The hub, the pet's home, the mini-games, the lessons, the AR park and the wrap lists as a player reaches
// them, and the rules they rest on. Candy is played without an account (the stored counts), except where a
// test logs in (the server's user API).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using StubServer;
using UnityEngine;
using Xunit;
using Obj = UnityEngine.Object;

/// <summary>
/// xUnit makes a new instance for each test and disposes it afterwards. The constructor calls
/// Dispose, so the statics are reset both before and after each test.
/// </summary>
public class HubAndGamesTests : IDisposable
{
    public HubAndGamesTests() { Dispose(); }

    // The app keeps its flow in statics: each test starts and leaves them as a fresh start has them.
    public void Dispose()
    {
        Constance.isSkip = false;
        // The scroll views' clip offset is restored to (0, -375).
        Constance._UIScrollViewClipOffset = new Vector2(0, -375);
        GameManager.isWanYiWan = GameManager.isFenlelixKaoKaoNi = GameManager.IsEnterEat = Constants.isPlayDaiji = false;
        GameManager.assetType = AssetType.NONE;
        // Clearing the messenger drops listeners that an earlier scene registered.
        Messenger.Cleanup();
    }

    static void Tap(Transform button)
    {
        // Panels wire their click handlers after they appear. Waiting until onClick is set keeps
        // the notification from reaching a button that cannot yet handle it.
        TestHost.RunUntil(() => UIEventListener.Get(button.gameObject).onClick != null, 30);
        UICamera.Notify(button.gameObject, "OnClick", null);
    }

    static void Back()
    {
        // Escape is held for exactly one step and then released, which the scene sees as one back
        // press.
        Input.PressKey(KeyCode.Escape);
        Host.Step();
        Input.ReleaseKey(KeyCode.Escape);
    }

    static void TouchTap()
    {
        foreach (TouchPhase phase in new[] { TouchPhase.Began, TouchPhase.Ended })
        {
            // One finger goes down and up at the same point, (360, 640); the scene parts are
            // placed straight ahead of the camera for it to hit.
            Input.SetTouches(new Touch { fingerId = 0, position = new Vector2(360, 640), phase = phase });
            Host.Step();
        }
    }

    static void FirstRun()
    {
        TestHost.Reset();
        // The fresh start ends on the guide panel, which the later entries begin from.
        TestHost.StartUntil(() => UIGuidePanel.Instance != null);
    }

    // First run, the guide's register, the login's skip: the hub. Its pet and scene are art: the test
    // gives them what they hold before they start (the model's tag, gift-box slots).
    static void EnterHub()
    {
        FirstRun();
        Transform register = UIGuidePanel.Instance.transform.Find("Scroll View/Grid/three/registerBtn");
        // The register button gets a collider, so it can take the click.
        register.gameObject.AddComponent<BoxCollider>();
        Tap(register);
        TestHost.RunUntil(() => UILoginPanel._instance != null);
        Tap(UILoginPanel._instance.transform.Find("Anchor_bottomright/skipBtn"));
        TestHost.RunUntil(() => UIMainPanel._instance != null);
        // Three slots are added under lihePosition; the gift-box test moves the third.
        for (int i = 0; i < 3; i++) new GameObject("slot").transform.parent = GameObject.Find("lihePosition").transform;
        // The pet is tagged "Player" before the wait, so the controller can find its animator.
        Pet().tag = "Player";
        TestHost.RunUntil(() => PlayerController.Instance != null && PlayerController.Instance._aniPlayer != null);
    }

    /// <summary>
    /// The pet is the first child of the registered player object.
    /// </summary>
    static GameObject Pet() { return RegisterManager.Instance._player.transform.GetChild(0).gameObject; }

    static GameObject HubButton(string name)
    {
        return UIMainPanel._instance.transform.Find(name).gameObject;
    }

    static bool Playing(GameObject go, string state) { return go.GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).IsName(state); }

    // After the first run, offline, with the candy (or logged in, with the server's): a scene and its entry script.
    static T EnterScene<T>(string scene, int candy, bool loggedIn = false) where T : Component
    {
        // Logged in, the server's user comes with the candy, and the wait ends only when the login
        // has written that count to the prefs. Offline, the network is cut after the first run.
        if (loggedIn)
        {
            AccountTests.Begin();
            AccountTests.User(candy: candy);
            AccountTests.LogIn();
            TestHost.RunUntil(() => PlayerPrefs.GetInt(Constance.CANDYCOUNT) == candy, 300);
        }
        else
        {
            FirstRun();
            Application.internetReachability = NetworkReachability.NotReachable;
        }
        // The candy is written once more just before the scene loads, so both paths enter with the
        // same stored count.
        PlayerPrefs.SetInt(Constance.CANDYCOUNT, candy);
        Application.LoadLevel(scene);
        // Waits up to 5 steps for the scene's entry script; FindObjectOfType returns null until
        // then.
        TestHost.RunUntil(() => Obj.FindObjectOfType<T>() != null, 5);
        return Obj.FindObjectOfType<T>();
    }

    [Fact]
    public void SkippingTheLoginEntersTheHubWithThePetAndTheStoredCandy()
    {
        EnterHub();
        Assert.NotNull(RegisterManager.Instance._scene);
        Assert.NotNull(RegisterManager.Instance._player.GetComponent<PlayerController>());
        Assert.NotNull(Pet().GetComponent<daoju>());
        Assert.NotNull(Pet().GetComponent<PlayAnimal>());
        // The hub shows the 100 candy a fresh start stores.
        Assert.Equal("100", UIMainPanel._instance.transform.Find("tangguo/Label").GetComponent<UILabel>().text);
        Assert.Equal("Menu_CJ", GameObject.Find("3DCamera").GetComponent<AudioSource>().clip.name);
    }

    // Logged in, the hub's candy is the server's (not the stored 7), and the purchases recorded there unlock their books.
    [Theory]
    [InlineData(false)]
    [InlineData(true)]
    public void LoggedInTheHubShowsTheServersCandyAndRestoresThePurchases(bool paid)
    {
        AccountTests.Begin();
        AccountTests.User(candy: 40);
        if (paid)
            foreach (string item in new[] { "6", "7" }) UserStore.RecordPurchase(AccountTests.Phone, item, "book" + item);
        // The stored 7 is there to show the login overwrites it with the server's 40.
        PlayerPrefs.SetInt(Constance.CANDYCOUNT, 7);
        string log = "";
        // Collects every log message, so the wait can see when the purchase request has gone out.
        Host.LogHandler = (type, message) => log += message;
        AccountTests.LogIn();
        UILabel candy = UIMainPanel._instance.transform.Find("tangguo/Label").GetComponent<UILabel>();
        // Waits until the label shows 40 and the log holds a message with "purchaseitem" in
        // quotes. The purchase check must be sent before the unlocks are read.
        TestHost.RunUntil(() => candy.text == "40" && log.Contains("\"purchaseitem\""), 300);
        Assert.Equal(40, PlayerPrefs.GetInt(Constance.CANDYCOUNT));
        Assert.Equal(paid ? new[] { 1, 1, 0 } : new[] { 0, 0, 0 },
            new[] { Constance.FenleLix_UnLock, Constance.MagicMat_UnLock, Constance.MagicZoo_UnLock }.Select(f => PlayerPrefs.GetInt(f)));
    }

    // A hub button plays its animation, whose event reaches ClickButtom on the button as the engine sends it.
    [Theory]
    [InlineData("shezhi", "UIParentCenterPanel")]
    [InlineData("wanyiwanBtn", "UIInstructionsPanel")]
    [InlineData("kaoyikaoBtn", "UILessionsPanel")]
    [InlineData("tangguo", "UILeaderboard")]
    [InlineData("bookShelfBtn", "bookShelf")]
    [InlineData("shiwan", "Mall")]
    public void AHubButtonsAnimationEventOpensItsPart(string name, string opened)
    {
        EnterHub();
        GameObject button = HubButton(name);
        Tap(button.transform);
        Assert.True(Playing(button, "buttonAnimation"));
        // The test sends the animation-end event itself, as the engine would when the clip ends.
        button.SendMessage("OnPlayFinish");
        // GetType returns null for names that are not types, such as "bookShelf" and "Mall". For
        // those the wait compares the loaded scene name instead.
        Type panel = typeof(UIMainPanel).Assembly.GetType(opened);
        TestHost.RunUntil(() => panel != null ? Obj.FindObjectOfType(panel) != null : Application.loadedLevelName == opened, 300);
    }

    // A tappable part of the hub's scene: a collider with the tag, straight ahead of the 3D camera.
    static GameObject ScenePart(string path, string tag)
    {
        GameObject part = RegisterManager.Instance._scene.transform.Find(path).gameObject;
        // The part gets a collider, the tag the hub checks and a place straight ahead of the 3D
        // camera, so the centre tap hits it.
        part.AddComponent<BoxCollider>();
        part.tag = tag;
        part.transform.position = new Vector3(0, 0, 5);
        return part;
    }

    [Fact]
    public void TappingTheDoorOpensItAndThePetsEventTakesItToTheFeeding()
    {
        EnterHub();
        GameObject door = ScenePart("men_model", "men");
        TouchTap();
        // The tap plays "kai" on the door and "mogufang" on the pet. The pet's event then loads
        // the feeding scene.
        Assert.True(Playing(door, "kai"));
        Assert.True(Playing(Pet(), "mogufang"));
        Pet().SendMessage("OnEnterMofufang");
        TestHost.RunUntil(() => Application.loadedLevelName == "cceat", 5);
    }

    [Fact]
    public void DraggingTheHomePansTheCameraTowardsTheBookshelfUpToItsEdgeAndLettingGoSnapsBack()
    {
        EnterHub();
        Transform camera = GameObject.Find("3DCamera").transform;
        foreach (float x in new[] { 400f, 300f, 100f, -900f, -900f })
        {
            // Began at 400. Each later point is Moved until the camera has reached 0.6; the next
            // point is then Ended. Here the second -900 ends the drag.
            TouchPhase phase = x == 400f ? TouchPhase.Began : camera.localPosition.x == 0.6f ? TouchPhase.Ended : TouchPhase.Moved;
            Input.SetTouches(new Touch { fingerId = 0, position = new Vector2(x, 640), phase = phase });
            Host.Step();
            // Moving the finger from 400 to 100 pans the camera to x = 0.2.
            if (x == 100f) Assert.Equal(0.2f, camera.localPosition.x, 3);
        }
        // The far drag to -900 stops at the 0.6 edge instead of going further.
        Assert.Equal(0.6f, camera.localPosition.x, 3);
        // Once the finger is off, the camera returns to x = 0 within 20 steps.
        TestHost.RunUntil(() => camera.localPosition.x == 0f, 20);
    }

    [Fact]
    public void AnIdlePetBringsAGiftBoxAndTappingItOpensTheLuckyWheel()
    {
        EnterHub();
        // The third slot is moved straight ahead of the camera, so the centre tap can hit a box
        // placed there.
        GameObject.Find("lihePosition").transform.GetChild(2).position = new Vector3(0, 0, 5);
        Pet().SendMessage("OnPlayDaiji");
        // OnPlayDaiji starts the pet's idle turn. Up to 600 steps are allowed for the gift box to
        // appear.
        TestHost.RunUntil(() => PlayerController.Instance.liheObj != null, 600);
        GameObject box = PlayerController.Instance.liheObj;
        // The box is given an animator, a collider and the "lihe" tag, so the tap hits it and it
        // can play its opening.
        box.AddComponent<Animator>();
        box.AddComponent<BoxCollider>();
        box.tag = "lihe";
        TouchTap();
        Assert.True(Playing(box, "lihe"));
        TestHost.RunUntil(() => Application.loadedLevelName == "dial", 60);
    }

    // The feeding with the hunger and plates stored.
    static CCEat EnterFeeding(int hunger, string plates, int candy)
    {
        CCEat eat = EnterScene<CCEat>("cceat", candy);
        // The hunger and plates are written after the scene is entered. The waits below let the
        // feeding take them up once its plate and shop exist.
        PlayerPrefs.SetInt(Constance.RECORD_EAT_COUNT, hunger);
        PlayerPrefs.SetString("RecordFood", plates);
        // _plateObj is private, so reflection reads it. GetField returns null if the name does not
        // match, and GetValue would then throw.
        FieldInfo plate = typeof(CCEat).GetField("_plateObj", BindingFlags.NonPublic | BindingFlags.Instance);
        TestHost.RunUntil(() => plate.GetValue(eat) != null);
        TestHost.RunUntil(() => eat._shopGrid.transform.childCount > 0);
        // One more step after the shop fills, so the drop items built from the plates are in
        // place.
        Host.Step();
        return eat;
    }

    // The candy tip's prefab, which the game loads from its bundle after it starts.
    static void TipLoaded(Component game)
    {
        // The tip prefab is a private field set once its bundle has loaded. Tapping before then
        // would find no tip to show.
        FieldInfo tip = game.GetType().GetField("_tipCandy", BindingFlags.NonPublic | BindingFlags.Instance);
        TestHost.RunUntil(() => tip.GetValue(game) != null);
    }

    /// <summary>
    /// Taps the buy button "0" of the first shop entry.
    /// </summary>
    static void BuyFood(CCEat eat) { Tap(eat._shopGrid.transform.GetChild(0).Find("0")); }

    // Drags the food into the pet's bowl (or lets it go beside it), as NGUI reports the touch.
    static DropItem Feed(CCEat eat, int id, bool intoBowl = true)
    {
        // Single throws unless exactly one plate item has this id.
        DropItem food = eat._dropItemList.Single(d => d._oneItem.itemId == id);
        foreach (string message in new[] { "OnPress", "OnDragStart", "OnDrag", "OnDragEnd" })
        {
            // hoveredObject is set before each message. It is the bowl's drop container, or null
            // to let go beside it.
            UICamera.hoveredObject = intoBowl ? eat._ccMouse.GetComponent<UIDragDropContainer>().gameObject : null;
            // OnPress carries true and OnDrag carries an upward move of (0, 200). The other
            // messages carry nothing.
            UICamera.Notify(food.gameObject, message, message == "OnPress" ? true : message == "OnDrag" ? new Vector2(0, 200) : null);
        }
        Host.Step();
        return food;
    }

    [Fact]
    public void FeedingStartsFromTheStoredPlatesAndHungerFeedsBuysAndSavesOnLeaving()
    {
        CCEat eat = EnterFeeding(3, "5,3,2|", 10);
        // The slider shows hunger / 10, so a hunger of 3 gives 0.3.
        Assert.Equal(0.3f, eat._slider.value, 3);
        Assert.Equal(3, eat._dropItemList.Count);
        // Feeding id 5 brings its count from 2 to 1 and the hunger from 3 to 4.
        Assert.Equal(1, Feed(eat, 5)._oneItem.itemcount);
        Assert.Equal(4, PlayerPrefs.GetInt(Constance.RECORD_EAT_COUNT));
        Feed(eat, 5, false); // the last one, let go beside the bowl, goes back and is kept
        Host.RunUntil(() => false, 30);
        BuyFood(eat);
        // Buying costs one candy, 10 → 9, and the record of candy changes goes to -1.
        Assert.Equal("9", eat._candyTotal.text);
        Assert.Equal(9, PlayerPrefs.GetInt(Constance.CANDYCOUNT));
        Assert.Equal(-1, PlayerPrefs.GetInt(Constance.RECORDCANDY));
        Back();
        TestHost.RunUntil(() => Application.loadedLevelName == "main", 5);
        string[] saved = PlayerPrefs.GetString("RecordFood").Split(new[] { '|' }, StringSplitOptions.RemoveEmptyEntries);
        // On leaving, the plates are saved as '|'-separated entries. The fed item is saved as
        // "5,3,1", down from "5,3,2".
        Assert.Equal(4, saved.Length);
        Assert.Contains("5,3,1", saved);
    }

    [Fact]
    public void BuyingFoodWithTooLittleCandyShowsTheCandyTip()
    {
        CCEat eat = EnterFeeding(0, "", 0);
        TipLoaded(eat);
        BuyFood(eat);
        // Without candy the tip opens under the feeding and nothing is bought: 3 items remain and
        // no candy change is recorded.
        Assert.Equal(eat.transform, Obj.FindObjectOfType<UITipCandyPanel>().transform.parent);
        Assert.Equal(3, eat._dropItemList.Count);
        Assert.Equal(0, PlayerPrefs.GetInt(Constance.RECORDCANDY));
    }

    // A second after the feeding starts it checks the eat time: each full hour since the last meal digests a food.
    [Theory]
    [InlineData(125, 5, 3)]
    [InlineData(30, 5, 5)]
    [InlineData(300, 2, 0)]
    public void TheEatTimeCheckDigestsOneFoodForEachHourSinceTheLastMeal(int minutesAgo, int eaten, int left)
    {
        CCEat eat = EnterFeeding(eaten, "", 10);
        // ToLongTimeString keeps only the time of day.
        PlayerPrefs.SetString(Constance.RECORDEATTIME, DateTime.Now.AddMinutes(-minutesAgo).ToLongTimeString());
        // 45 steps, about 1.5 s, passes the check made a second after start. Only full hours
        // count: 125 min = 2 h, so 5 → 3; 30 min = 0 h, so 5 stays; 300 min = 5 h, but 2 eaten
        // only reaches 0.
        Host.RunUntil(() => false, 45);
        Assert.Equal(left, PlayerPrefs.GetInt(Constance.RECORD_EAT_COUNT));
        Assert.Equal(left / 10f, eat._slider.value, 3);
    }

    // The prize of each of the wheel's ten 36-degree segments; segment 0 is the big prize (20 to 49).
    static readonly int[] Prizes = { -1, 6, 0, 10, 3, 0, 15, 0, 6, 3 };

    // The seed of the spin's random angle: 1 stops on an empty segment, 4 on six candy, 14 on the big prize.
    [Theory]
    [InlineData(1)]
    [InlineData(4)]
    [InlineData(14)]
    public void ASpinCostsFiveCandyAndPaysThePrizeOfTheSegmentTheWheelStopsOn(int seed)
    {
        Dial dial = EnterScene<Dial>("dial", 20);
        dial._winrestartBtn.name = "win_againBtn";
        // A fixed seed makes the spin's random angle, and so its segment, the same each run.
        UnityEngine.Random.seed = seed;
        Tap(dial._startBtn.transform);
        TestHost.RunUntil(() => dial._selectGo.activeSelf, 400);
        // The stop angle is rounded and taken mod 360, then divided by 36. For example, 150° gives
        // segment 4, a prize of 3.
        int segment = Mathf.RoundToInt(dial._zhuanpan.transform.localEulerAngles.z) % 360 / 36;
        // The big prize label holds one leading character before the number, which is skipped
        // here.
        int prize = segment == 0 ? int.Parse(dial._bigawardLbl.text.Substring(1)) : Prizes[segment];
        if (segment == 0) Assert.InRange(prize, 20, 49);
        Assert.Equal(prize > 0, dial._winBg.activeSelf);
        if (prize > 0) Tap(dial._winrestartBtn.transform);
        TestHost.RunUntil(() => !dial._winBg.activeSelf, 200);
        // 20 candy minus the 5-candy cost is 15, plus the prize. With seed 4 that is 15 + 6 = 21,
        // and the record of changes is 6 - 5 = 1.
        Assert.Equal(15 + prize, PlayerPrefs.GetInt(Constance.CANDYCOUNT));
        Assert.Equal((15 + prize).ToString(), dial._candyTotal.text);
        Assert.Equal(prize - 5, PlayerPrefs.GetInt(Constance.RECORDCANDY));
    }

    // Logged in and online, the spin's cost and its six-candy prize reach the server as the wheel sends them.
    [Fact]
    public void LoggedInASpinsCostAndPrizeReachTheServer()
    {
        Dial dial = EnterScene<Dial>("dial", 20, true);
        dial._winrestartBtn.name = "win_againBtn";
        UnityEngine.Random.seed = 4;
        Tap(dial._startBtn.transform);
        TestHost.RunUntil(() => dial._selectGo.activeSelf, 400);
        // The server sees the cost first, 20 → 15, and then the prize after the win panel's
        // button, 15 → 21.
        TestHost.RunUntil(() => AccountTests.Stored.Candy == 15, 300);
        Tap(dial._winrestartBtn.transform);
        TestHost.RunUntil(() => AccountTests.Stored.Candy == 21, 300);
        Assert.Equal(21, PlayerPrefs.GetInt(Constance.CANDYCOUNT));
    }

    // Left with less than five candy by the spin's cost, the six-candy prize still reaches the label and the count.
    [Theory]
    [InlineData(8)]
    [InlineData(5)]
    public void ASpinLeavingLessThanFiveCandyStillShowsItsPrize(int candy)
    {
        Dial dial = EnterScene<Dial>("dial", candy);
        dial._winrestartBtn.name = "win_againBtn";
        UnityEngine.Random.seed = 4;
        Tap(dial._startBtn.transform);
        TestHost.RunUntil(() => dial._selectGo.activeSelf, 400);
        Tap(dial._winrestartBtn.transform);
        TestHost.RunUntil(() => !dial._winBg.activeSelf, 200);
        // 8 - 5 + 6 = 9 and 5 - 5 + 6 = 6, in both rows candy + 1, even though the count passes
        // below five.
        Assert.Equal((candy + 1).ToString(), dial._candyTotal.text);
        Assert.Equal(candy + 1, PlayerPrefs.GetInt(Constance.CANDYCOUNT));
    }

    [Fact]
    public void WithLessThanFiveCandyTheWheelShowsTheCandyTipForTwoSecondsAndDoesNotTurn()
    {
        Dial dial = EnterScene<Dial>("dial", 4);
        TipLoaded(dial);
        Tap(dial._startBtn.transform);
        Host.Step();
        Assert.Equal(dial.transform, Obj.FindObjectOfType<UITipCandyPanel>().transform.parent);
        // No TweenRotation was added, so the wheel did not turn and the 4 candy are kept.
        Assert.Empty(dial._zhuanpan.GetComponents<TweenRotation>());
        Assert.Equal(4, PlayerPrefs.GetInt(Constance.CANDYCOUNT));
        // The tip removes itself within 70 steps, a little over 2 s.
        TestHost.RunUntil(() => Obj.FindObjectOfType<UITipCandyPanel>() == null, 70);
    }

    // The bubble scene: its panel prefab carries the game, PaopaoLogic, with its references.
    static PaopaoLogic EnterBubbles(int candy)
    {
        EnterScene<LoadBubblePanel>("paopao", candy);
        // The panel prefab is made under UI Root after the scene starts. The game script is on it,
        // so it is looked up only after this.
        TestHost.RunUntil(() => GameObject.Find("UI Root/BubblePanel(Clone)") != null, 5);
        PaopaoLogic game = Obj.FindObjectOfType<PaopaoLogic>();
        Host.Step();
        return game;
    }

    [Fact]
    public void TappingACandyBubbleWinsACandySavedOnLeaving()
    {
        EnterBubbles(10);
        // Up to 400 steps are allowed for a candy bubble to appear under UI Root.
        TestHost.RunUntil(() => GameObject.Find("UI Root/candy") != null, 400);
        Host.Step();
        Tap(GameObject.Find("UI Root/candy").transform);
        // Tapping it shows the count effect. The won candy reaches the prefs on leaving: 10 → 11,
        // with a record of +1.
        Assert.NotNull(GameObject.Find("UI Root/paopaocount(Clone)"));
        Back();
        TestHost.RunUntil(() => Application.loadedLevelName == "main", 5);
        Assert.Equal(11, PlayerPrefs.GetInt(Constance.CANDYCOUNT));
        Assert.Equal(1, PlayerPrefs.GetInt(Constance.RECORDCANDY));
    }

    [Fact]
    public void FiveEscapedBubblesEndTheGameWithTheEndPanel()
    {
        PaopaoLogic game = EnterBubbles(0);
        // With no taps, bubbles escape until the end panel shows. At least 7 s pass and no candy
        // is won.
        TestHost.RunUntil(() => game._endBg.activeSelf, 1200);
        Assert.True(int.Parse(game.gameTimeLabel.text) >= 7);
        Assert.Equal("+0", game._candyTotal.text);
        Assert.Null(GameObject.Find("UI Root/zimu"));
    }

    // The hub's "test yourself" button: the themed lessons (16 to 19) with the stored stars.
    static Transform OpenLessons(string stars)
    {
        EnterHub();
        // The star string holds one digit per lesson. The themed lessons 16 to 19 read the last
        // four digits.
        Util.SetString(Constance.LESSIONS_STARLIST, stars);
        GameObject button = HubButton("kaoyikaoBtn");
        Tap(button.transform);
        button.SendMessage("OnPlayFinish");
        // The list is ready when its grid holds the four themed lessons.
        TestHost.RunUntil(() => UILessionsPanel._instance != null && UILessionsPanel._instance.transform.Find("lessions_table/Grid").childCount == 4, 300);
        return UILessionsPanel._instance.transform;
    }

    [Fact]
    public void TheLessonsListShowsEachLessonsStarsTheirTotalAndTheCandy()
    {
        Transform lessons = OpenLessons("00000000000000002130");
        // Digits 16 to 19 are "2130", totalling 2 + 1 + 3 + 0 = 6, out of 20 lessons × 3 = 60. The
        // bracketed codes colour the two numbers.
        Assert.Equal("[ffdd00]6[5588ff]/60", lessons.Find("logo/starcount").GetComponent<UILabel>().text);
        Assert.Equal("100", lessons.Find("Anchor_topright/candycount/Label").GetComponent<UILabel>().text);
        Transform grid = lessons.Find("lessions_table/Grid");
        // The third row has 3 stars, so its third star is selected. The fourth row has 0 stars and
        // shows its "off" sprite.
        Assert.Equal("fenlelix_lessions_star_selected", grid.GetChild(2).Find("bg/fenlelix_star3").GetComponent<UISprite>().spriteName);
        Assert.Equal("fannao_off", grid.GetChild(3).Find("bg/activate").GetComponent<UISprite>().spriteName);
    }

    // Ten rounds; a round counts when its first tap is right. The result pays stars and candy and stores them.
    [Theory]
    [InlineData(0, 3, 116)]
    [InlineData(6, 1, 106)]
    [InlineData(10, 0, 100)]
    public void AQuizPaysStarsAndCandyForTheRoundsAnsweredRightFirst(int wrongFirst, int stars, int candy)
    {
        // Opens the first themed lesson, number 16, through its row's "bg" button.
        Tap(OpenLessons("00000000000000000000").Find("lessions_table/Grid").GetChild(0).Find("bg"));
        TestHost.RunUntil(() => Obj.FindObjectOfType<test>() != null && Obj.FindObjectOfType<test>().leftNumber != null, 100);
        test quiz = Obj.FindObjectOfType<test>();
        UISprite[] pictures = { quiz.animalOne, quiz.animalTwo, quiz.animalThree, quiz.animalFour };
        foreach (UISprite picture in pictures) picture.transform.parent.GetComponent<UISprite>();
        quiz.transform.Find("resultPanel/StarsPanel");
        for (int round = 1; round <= test.QuestionNum; round++)
        {
            // Each round starts when the counter shows the rounds left, including this one, and
            // the four pictures have stopped tweening. Tapping earlier could hit moving pictures.
            TestHost.RunUntil(() => quiz.leftNumber.text == (test.QuestionNum + 1 - round).ToString()
                && GameObject.Find("FoursPanel").GetComponents<iTween>().Length == 0, 300);
            // The right picture is the one whose sprite maps to the shown answer name; Single
            // throws unless exactly one does.
            UISprite right = pictures.Single(p => NameUtils.OnGetFenleLixAnswer(p.spriteName) == quiz.animalName.text);
            if (round <= wrongFirst)
            {
                // A wrong first tap spoils the round. The 45-step pause lets its reaction end
                // before the right tap.
                Tap(pictures.First(p => p != right).transform);
                Host.RunUntil(() => false, 45);
            }
            Tap(right.transform);
        }
        // The quiz is over once the answer total stored reaches the question count.
        TestHost.RunUntil(() => PlayerPrefs.GetInt(Constance.ANSWERTOTAL) == test.QuestionNum, 600);
        Assert.Equal(test.QuestionNum - wrongFirst, PlayerPrefs.GetInt(Constance.CORRECTCOUNT));
        // Ten right gives 3 stars and 100 + 16 candy; four right gives 1 star and +6; none gives 0
        // and no candy.
        Assert.Equal(stars, LessionManager.getInstance().getStarList()[16]);
        Assert.Equal(candy, PlayerPrefs.GetInt(Constance.CANDYCOUNT));
    }

    [Fact]
    public void TheTestTypePickersCardOpensTheSixteenLessons()
    {
        FirstRun();
        GameObject picker = (GameObject)Obj.Instantiate(Host.Placeholder("TestSelectType", null));
        picker.transform.parent = GameObject.Find("UI Root").transform;
        // The card gets a collider and the picker gets its script by hand; tapping the card must
        // open all sixteen lessons.
        picker.transform.Find("card").gameObject.AddComponent<BoxCollider>();
        picker.AddComponent<testSelectType>();
        Tap(picker.transform.Find("card"));
        TestHost.RunUntil(() => UILessionsPanel._instance != null && UILessionsPanel._instance.transform.Find("lessions_table/Grid").childCount == 16, 300);
    }

    // The AR park, entered from the hub by the pet's event; its carousel (scene art) holds a tile for each book, its "book" tagged with it.
    static UIARLeYuanPanel EnterARPark(bool loggedIn, params string[] flags)
    {
        EnterHub();
        Application.internetReachability = NetworkReachability.NotReachable;
        // Login state comes from the "isLogin" pref: "1" when logged in, else empty.
        PlayerPrefs.SetString("isLogin", loggedIn ? "1" : "");
        // Each flag named is stored as 1 before the park opens, so the tiles read it.
        foreach (string flag in flags) PlayerPrefs.SetInt(flag, 1);
        Pet().SendMessage("EnterLuYuan"); // the animation event that ends the pet's flight to the park
        TestHost.RunUntil(() => Obj.FindObjectOfType<UIARLeYuanPanel>() != null, 5);
        UIARLeYuanPanel park = Obj.FindObjectOfType<UIARLeYuanPanel>();
        // Each tile's "book" child is tagged with its book's name before the first step.
        foreach (string book in new[] { "fenlelix", "didian", "magiczoo" }) park.m_UIGrid.transform.Find(book + "/book").tag = book;
        Host.Step();
        return park;
    }

    static Transform Tile(UIARLeYuanPanel park, string path) { return park.m_UIGrid.transform.Find(path); }

    [Fact]
    public void TheARParkShowsEachBooksLockAndDownloadAndATapWithoutAnAccountAsksToLogIn()
    {
        // Appending 0 to downBookFinish names that flag with the "0" on the end.
        UIARLeYuanPanel park = EnterARPark(false, Constance.FenleLix_UnLock, Constance.downBookFinish + 0, Constance.MagicMat_UnLock);
        Assert.False(Tile(park, "fenlelix/Lock").gameObject.activeSelf);
        Assert.False(Tile(park, "didian/Lock").gameObject.activeSelf);
        // The didian tile is unlocked yet shows its download button.
        Assert.True(Tile(park, "didian/download").gameObject.activeSelf);
        Assert.True(Tile(park, "magiczoo/Lock").gameObject.activeSelf);
        Tap(Tile(park, "fenlelix/book"));
        // Without an account, tapping even an unlocked book opens the pop-up asking to log in.
        TestHost.RunUntil(() => UIPopUpWindow.Instance != null, 30);
    }

    [Fact]
    public void WithEveryBookOwnedATapCentresABookThenOfflineAsksForTheNetworkToLoadIt()
    {
        UIARLeYuanPanel park = EnterARPark(true, Constance.FenleLix_UnLock, Constance.MagicMat_UnLock, Constance.MagicZoo_UnLock,
            Constance.MagicDinosaur_UnLock, Constance.MagicFruitsEnglish_Unlock);
        // The first tap only centres the tile: no tip yet.
        Tap(Tile(park, "didian/book"));
        Assert.Equal("didian", park.m_CenterOnChild.centeredObject.name);
        Assert.Null(TestHost.Tip());
        Tap(Tile(park, "didian/book"));
        // Tapping the centred book selects its asset type. It darkens the panel and, offline, asks
        // for the network.
        Assert.Equal("请打开网络再试", TestHost.Tip());
        Assert.Equal(AssetType.MAGICMAT, GameManager.assetType);
        Assert.True(park.m_BlackPanel.gameObject.activeSelf);
    }

    // Each list lays out its rows; as its view moves (dragged, or scrolling itself) the row that leaves one
    // end comes back at the other and is reported again.
    [Theory]
    [InlineData(typeof(UIWrapContentControl))]
    [InlineData(typeof(UIMyWrapContent))]
    [InlineData(typeof(UIWrapContentTest))]
    public void AWrapContentListRecyclesTheRowThatScrollsOutOfView(Type list)
    {
        FirstRun();
        Transform content = new GameObject("list").transform;
        content.parent = new GameObject("Scroll View", typeof(UIPanel), typeof(UIScrollView)).transform;
        // UIWrapContentTest gets no rows from the test. The list is looked at through GetChild(0),
        // so its first row must exist by the step below.
        if (list != typeof(UIWrapContentTest))
            for (int i = 0; i < 4; i++) new GameObject("row", typeof(UISprite), typeof(UIDragScrollView)).transform.parent = content;
        content.gameObject.AddComponent(list);
        Host.Step();
        Transform first = content.GetChild(0);
        if (list == typeof(UIWrapContentControl))
        {
            // Only UIWrapContentControl is dragged, 250 px to the left. The other two lists move
            // by themselves.
            UICamera.Notify(first.gameObject, "OnPress", true);
            UICamera.Notify(first.gameObject, "OnDrag", new Vector2(-250, 0));
        }
        // The first row reaching x = 400 shows it left one end and came back at the other within
        // 60 steps.
        TestHost.RunUntil(() => first.localPosition.x == 400f, 60);
        // The recycled row is reported again and takes the "four" sprite.
        if (list == typeof(UIWrapContentControl)) Assert.Equal("four", first.GetComponent<UISprite>().spriteName);
    }
}

// Accounts and settings: the user server's jobs, the settings' pages and the rules they rest on.
using System;
using System.IO;
using System.Linq;
using StubServer;
using UnityEngine;
using Xunit;

/// <summary>
/// Each test drives the real panels through the test host: Begin resets the world, UserStore seeds
/// or reads the server's records, the helpers type into inputs and send clicks, and
/// TestHost.RunUntil waits on a panel instance, a label or TestHost.Tip before the asserts.
/// </summary>
public class AccountTests
{
    /// <summary>
    /// Pwd has seven characters, so it passes the six-character minimum that the "12345" cases
    /// fail.
    /// </summary>
    internal const string Phone = "13812345678", Pwd = "secret1";

    /// <summary>
    /// Every test calls this first. TestHost.Reset gives a fresh root and the store folder moves
    /// under it, so no test sees another's users, codes or feedback. The static flags are put back
    /// by hand because statics outlive a reset.
    /// </summary>
    internal static void Begin()
    {
        UserStore.Folder = Path.Combine(TestHost.Reset(), "store");
        Constance.isSkip = false;
        Constance.goBackPanel = string.Empty;
        GameManager.isWanYiWan = false;
    }

    /// <summary>
    /// Assigns through the indexer, so an existing record under Phone is replaced rather than
    /// duplicated; fields not set keep UserRecord's defaults, such as the empty nickname and
    /// birthday and the default portrait URL.
    /// </summary>
    internal static void User(string pwd = Pwd, int candy = 0)
    {
        UserStore.Change(d => d.Users[Phone] = new UserRecord { Phone = Phone, Password = pwd, Candy = candy });
    }

    /// <summary>
    /// Reads the whole file on each use, so it always reflects the latest write; it throws
    /// KeyNotFoundException when no record under Phone exists.
    /// </summary>
    internal static UserRecord Stored { get { return UserStore.Read().Users[Phone]; } }
    /// <summary>
    /// The helpers below find children by slash-separated paths under t; a wrong path yields null
    /// and a NullReferenceException rather than a failed assert.
    /// </summary>
    static string Label(Transform t, string path) { return t.Find(path).GetComponent<UILabel>().text; }
    static Texture Tex(Transform t, string path) { return t.Find(path).GetComponent<UITexture>().mainTexture; }
    static void Type(Transform t, string path, string text) { t.Find(path).GetComponent<UIInput>().value = text; }

    /// <summary>
    /// Waits (limit 5) until the panel has hooked its UIEventListener.onClick, since a click sent
    /// before the handler is set would reach nothing. UICamera.Notify then sends OnClick straight
    /// to the object, and one host step lets the handler's work run.
    /// </summary>
    static void Tap(Transform button)
    {
        if (button.GetComponent<BoxCollider>() == null)
            button.gameObject.AddComponent<BoxCollider>();
        TestHost.RunUntil(() => button.GetComponent<UIEventListener>().onClick != null, 5);
        UICamera.Notify(button.gameObject, "OnClick", null);
        Host.Step();
    }

    /// <summary>
    /// The key is held for one step so the code's key check sees a press, then released and stepped
    /// again so it is not still down on the next frame.
    /// </summary>
    static void Escape()
    {
        Input.PressKey(KeyCode.Escape);
        Host.Step();
        Input.ReleaseKey(KeyCode.Escape);
        Host.Step();
    }

    // The first run, then the guide's register button: the login panel.
    static Transform LoginPanel()
    {
        // Starts the app and runs until the first-run guide exists; the register button on its
        // third page is what brings the login panel.
        TestHost.StartUntil(() => UIGuidePanel.Instance != null);
        Tap(UIGuidePanel.Instance.transform.Find("Scroll View/Grid/three/registerBtn"));
        TestHost.RunUntil(() => UILoginPanel._instance != null);
        return UILoginPanel._instance.transform;
    }

    /// <summary>
    /// Used by other helpers to reach the hub; it fails only through the panel lookups, not on a
    /// refused login, so callers check the outcome themselves.
    /// </summary>
    internal static void LogIn(string phone = Phone, string pwd = Pwd)
    {
        Transform login = LoginPanel();
        Type(login, "telePhoneBG/phoneNumber", phone);
        Type(login, "passWordBG/passWord", pwd);
        Tap(login.Find("loginBtn"));
        // The success tip shows as the hub's panel starts to load: then the hub is waited for.
        TestHost.RunUntil(() => UIMainPanel._instance != null || TestHost.Tip() != null && TestHost.Tip() != "恭喜登录成功" || register._instance != null, 300);
    }

    // Registers (or resets the password) from the login panel as far as the inputs go; the tip or message it ends on.
    static string Register(string phone, string code, string pwd, bool reset = false)
    {
        // Registering and resetting use the same register panel; only the button pressed on the
        // login panel differs.
        Tap(LoginPanel().Find(reset ? "forgetPassWord" : "registerBtn"));
        TestHost.RunUntil(() => register._instance != null);
        Transform reg = register._instance.transform;
        UILabel des = reg.Find("tips/BG/des").GetComponent<UILabel>();
        Type(reg, "VerificationCodePanel/telephone/Label", phone);
        Tap(reg.Find("VerificationCodePanel/getCodeBtn"));
        // A refused phone may show a floating tip or fill the panel's own description label, so
        // either ends the wait (limit 300).
        TestHost.RunUntil(() => TestHost.Tip() != null || des.text != "", 300);
        // Anything but the send-success tip ends the flow here, returning the tip or, when there
        // is none, the description text.
        if (TestHost.Tip() != "发送成功")
            return TestHost.Tip() ?? des.text;
        // A null code means the one the server recorded in Codes for this phone, i.e. the code
        // that would have been sent; if no code was stored this lookup throws.
        Type(reg, "VerificationCodePanel/verificationCode/Label", code ?? UserStore.Read().Codes[phone]);
        Tap(reg.Find("VerificationCodePanel/nextBtn"));
        // Checked right after the tap's single step: a failed verification returns its tip before
        // any password is typed.
        if (TestHost.Tip() != "恭喜验证成功")
            return TestHost.Tip();
        Type(reg, "passWordPanel/passWord/Label", pwd);
        Type(reg, "passWordPanel/repeatPassWord/Label", pwd);
        Tap(reg.Find(reset ? "passWordPanel/sureBtn" : "passWordPanel/registerBtn"));
        // Ends on the reward panel (a new account) or on any tip other than the verification one
        // (a reset's result or a refusal).
        TestHost.RunUntil(() => UIRewardPanel._instance != null || TestHost.Tip() != "恭喜验证成功", 300);
        // On a reward the result is the description label's text, which carries the registered
        // message; otherwise it is the tip.
        return UIRewardPanel._instance != null ? des.text : TestHost.Tip();
    }

    [Fact]
    public void RegisteringMakesTheAccountAndGivesTheRegisterReward()
    {
        Begin();
        // A null code takes the server's stored code, so this passes the whole flow: phone, code,
        // password, reward.
        Assert.Equal("恭喜注册成功,请登陆", Register(Phone, null, Pwd));
        Assert.Equal(Pwd, Stored.Password);
        Assert.Equal(new[] { Phone, Pwd }, new[] { PlayerPrefs.GetString(Constance.TELEPHONE), PlayerPrefs.GetString(Constance.PASSWORD) });
        Tap(UIRewardPanel._instance.transform.Find("BG/receive"));
        // The reward's 150 candy lands in both the balance and the pending count; the server's
        // record stays at 0 until a login syncs it.
        Assert.Equal(150, PlayerPrefs.GetInt(Constance.CANDYCOUNT));
        Assert.Equal(150, PlayerPrefs.GetInt(Constance.RECORDCANDY));
        Assert.Equal(0, Stored.Candy); // not logged in yet: the candy waits for the sync
    }

    [Theory]
    [InlineData("23812345678", null, Pwd, "请输入正确的手机号码")]
    [InlineData(Phone, "000000", Pwd, "验证码错误")]
    [InlineData(Phone, null, "12345", "密码长度不能少于6位")]
    [InlineData("taken", null, Pwd, "您好!您已经注册过萌橙CC,请直接登录.")]
    public void RegisteringRefusesABadPhoneCodeOrPasswordAndATakenPhone(string phone, string code, string pwd, string tip)
    {
        Begin();
        if (phone == "taken")
        {
            // "taken" is a marker: an account already exists under Phone with a different
            // password, and then Phone itself is registered.
            User("other1");
            phone = Phone;
        }
        Assert.Equal(tip, Register(phone, code, pwd));
        // The typed password must not reach the store. With no users FirstOrDefault gives null,
        // which also differs from pwd.
        Assert.NotEqual(pwd, UserStore.Read().Users.Values.FirstOrDefault()?.Password);
    }

    [Theory]
    [InlineData(Phone, Pwd, "恭喜登录成功")]
    [InlineData("1381234567", Pwd, "手机号不正确")]
    [InlineData(Phone, "12345", "用户名或密码错误")]
    [InlineData("13912345678", Pwd, "用户不存在")]
    [InlineData(Phone, "other1", null)] // the server refuses the password: the reset panel's box
    public void LoggingInStoresTheAccountAndEntersTheHubOnlyWithTheRightPassword(string phone, string pwd, string tip)
    {
        Begin();
        User();
        // The last case passes a well-formed but wrong password: no tip shows, and LogIn's wait
        // ends on the register panel opened as the reset box (named findPassWord).
        LogIn(phone, pwd);
        Assert.Equal(tip, TestHost.Tip());
        bool ok = tip == "恭喜登录成功";
        Assert.Equal(ok, UIMainPanel._instance != null);
        // PlayerPrefs.GetString returns "" for unset keys, so a refused login must leave all three
        // keys unwritten.
        Assert.Equal(ok ? new[] { "1", Phone, Pwd } : new[] { "", "", "" }, new[] { Constance.ISLOGIN, Constance.TELEPHONE, Constance.PASSWORD }.Select(PlayerPrefs.GetString));
        Assert.Equal(tip == null, register._instance != null && register._instance.name == "findPassWord");
    }

    [Theory]
    [InlineData(Pwd, true)]
    [InlineData("other1", false)]
    public void OfflineLoginChecksTheStoredAccount(string typed, bool entered)
    {
        Begin();
        // The account is known only from the saved prefs; the store has no user, so a match can
        // come only from the local check.
        PlayerPrefs.SetString(Constance.TELEPHONE, Phone);
        PlayerPrefs.SetString(Constance.PASSWORD, Pwd);
        Transform login = LoginPanel();
        // Reachability is cut after the panel has loaded, so start-up ran online and only the
        // login itself is offline.
        Application.internetReachability = NetworkReachability.NotReachable;
        Type(login, "passWordBG/passWord", typed);
        Tap(login.Find("loginBtn"));
        Assert.Equal(entered ? "恭喜登录成功" : "请先连接网络验证该帐号", TestHost.Tip());
        // Runs a limited number of steps without failing on timeout; the next assert decides
        // whether the hub should have appeared.
        Host.RunUntil(() => UIMainPanel._instance != null, 100);
        Assert.Equal(entered, UIMainPanel._instance != null);
        Assert.Equal(entered ? "1" : "", PlayerPrefs.GetString(Constance.ISREGISTER));
    }

    [Fact]
    public void TheChooserFromTheLoginPanelSkipsToTheHub()
    {
        Begin();
        LoginPanel();
        // Escape on the login panel closes it and brings the chooser panel.
        Escape();
        TestHost.RunUntil(() => UIRegisterPanel._instance != null);
        Assert.True(UILoginPanel._instance == null);
        Tap(UIRegisterPanel._instance.transform.Find("skipBtn"));
        TestHost.RunUntil(() => UIMainPanel._instance != null);
        Assert.True(Constance.isSkip);
        // Skipping grants 100 candy locally and sets isSkip, which the small-page tests later
        // check.
        Assert.Equal(100, PlayerPrefs.GetInt(Constance.CANDYCOUNT));
    }

    // From the chooser, its login button brings the login panel; its register panel's cancel, the chooser again.
    [Theory]
    [InlineData("loginBtn")]
    [InlineData("registerBtn")]
    public void TheChoosersLoginAndRegisterButtonsLeadOnAndBack(string button)
    {
        Begin();
        LoginPanel();
        Escape();
        TestHost.RunUntil(() => UIRegisterPanel._instance != null);
        Tap(UIRegisterPanel._instance.transform.Find(button));
        if (button == "registerBtn")
        {
            TestHost.RunUntil(() => register._instance != null);
            Tap(register._instance.transform.Find("top/cancelBtn"));
        }
        // Ends when the login panel is back, or when the register panel has closed and the chooser
        // is visible again.
        TestHost.RunUntil(() => button == "loginBtn" ? UILoginPanel._instance != null
            : register._instance == null && UIRegisterPanel._instance.gameObject.activeSelf, 300);
    }

    [Fact]
    public void AForgottenPasswordIsResetAndTheNewOneLogsIn()
    {
        Begin();
        User("old123");
        // true selects the forgotten-password path; the final tip is the result here, since no
        // reward panel follows a reset.
        Assert.Equal("修改成功", Register(Phone, null, "new123", true));
        TestHost.RunUntil(() => UILoginPanel._instance.gameObject.activeSelf);
        Assert.Equal("new123", Stored.Password);
        // Taps login without typing, so success depends on the phone and new password the panel
        // already holds after the reset.
        Tap(UILoginPanel._instance.transform.Find("loginBtn"));
        TestHost.RunUntil(() => UIMainPanel._instance != null, 300);
        Assert.Equal("1", PlayerPrefs.GetString(Constance.ISLOGIN));
        Assert.Equal("new123", PlayerPrefs.GetString(Constance.PASSWORD));
    }

    /// <summary>
    /// lastDay is the offset of the last reward date from today: -1 continues the run (2 becomes
    /// 3); -3 breaks it and the count restarts at 1; 0 means today was already rewarded, so no
    /// reward panel and newDays is null.
    /// </summary>
    [Theory]
    [InlineData(-1, "2", "3")]
    [InlineData(-3, "5", "1")]
    [InlineData(0, "4", null)]
    public void TheDailyRewardCountsConsecutiveDaysAndSyncsTheCandy(int lastDay, string days, string newDays)
    {
        Begin();
        User(candy: 5);
        PlayerPrefs.SetString(Constance.RECORDDAYTIME, DateTime.Now.AddDays(lastDay).ToShortDateString());
        PlayerPrefs.SetString(Constance.CONSECUTIVEDAYSLOGIN, days);
        LogIn();
        Host.RunUntil(() => UIRewardPanel._instance != null, 100);
        Assert.Equal(newDays, UIRewardPanel._instance == null ? null : PlayerPrefs.GetString(Constance.CONSECUTIVEDAYSLOGIN));
        if (newDays == null)
            return;
        Tap(UIRewardPanel._instance.transform.Find("BG/receive"));
        // The pending count drops to 0 once the claimed candy has been synced to the server.
        TestHost.RunUntil(() => PlayerPrefs.GetInt(Constance.RECORDCANDY) == 0, 300);
        // Worked case: the user starts at 5 and the run of 3 gives 3 × 10, so the server holds 35.
        Assert.Equal(5 + int.Parse(newDays) * 10, Stored.Candy);
        Assert.Equal(DateTime.Now.ToShortDateString(), PlayerPrefs.GetString(Constance.RECORDDAYTIME));
    }

    // Logged in, the hub's settings button ends its animation (the engine's message): the parent gate.
    static Transform Gate()
    {
        // The user is seeded only when absent, so a test that seeded its own record first (e.g.
        // with 0 candy) keeps it; otherwise the gate user has 40 candy.
        if (!UserStore.Read().Users.ContainsKey(Phone))
            User(candy: 40);
        LogIn();
        // The settings button opens the gate when its animation ends, so the engine's end message
        // is sent directly instead of playing it.
        UIMainPanel._instance.transform.Find("shezhi").SendMessage("OnPlayFinish");
        TestHost.RunUntil(() => UIParentCenterPanel.Instance != null);
        return UIParentCenterPanel.Instance.transform;
    }

    static Transform Settings()
    {
        Tap(Gate().Find("close"));
        // The settings panel counts as ready only once the account's head icon texture has loaded.
        TestHost.RunUntil(() => UISettingPanel.Instance != null && Tex(UISettingPanel.Instance.transform, "accountInfo/headIcon") != null, 300);
        return UISettingPanel.Instance.transform;
    }

    static Transform Open(string button, Func<Component> panel)
    {
        Tap(Settings().Find(button));
        TestHost.RunUntil(() => panel() != null);
        return panel().transform;
    }

    [Theory]
    [InlineData(false)]
    [InlineData(true)]
    public void TheParentGateOpensTheSettingsWithTheUser(bool swipeOffline)
    {
        Begin();
        Transform gate = Gate();
        // The nickname changes on the server after login, so only a fresh fetch can show "Online",
        // while the saved user-info JSON holds "Cached".
        UserStore.Change(d => d.Users[Phone].Nickname = "Online");
        PlayerPrefs.SetString(Constance.serverUserInfo, "{\"id\":\"100\",\"userinfo\":{\"nickname\":\"Cached\",\"headphoto\":\"\"}}");
        if (swipeOffline)
        {
            Application.internetReachability = NetworkReachability.NotReachable;
            // A single frame with two touches moving 20 units sideways is the gesture that passes
            // the gate; with the network cut, the settings fill from the cached JSON.
            Touch move = new Touch { phase = TouchPhase.Moved, deltaPosition = new Vector2(20, 0) };
            Input.SetTouches(move, move);
            Host.Step();
            Input.SetTouches();
        }
        else
            Tap(gate.Find("close"));
        TestHost.RunUntil(() => UISettingPanel.Instance != null && Label(UISettingPanel.Instance.transform, "accountInfo/nameLabel") != "", 300);
        Assert.Equal(swipeOffline ? "Cached" : "Online", Label(UISettingPanel.Instance.transform, "accountInfo/nameLabel"));
        Assert.False(UIMainPanel._instance.gameObject.activeSelf);
        Assert.True(UIParentCenterPanel.Instance == null);
    }

    static Transform Account()
    {
        Transform info = Open("account", () => UIAccountInfo.Instance);
        // Waits until both the portrait and the server's candy are shown, so the profile has
        // finished its fetch.
        TestHost.RunUntil(() => Tex(info, "headIcon") != null && Label(info, "candy/Label") == Stored.Candy.ToString(), 300);
        return info;
    }

    [Fact]
    public void TheProfileShowsTheServersCandyAndSavesTheEdits()
    {
        Begin();
        Transform info = Account();
        Assert.Equal("40", Label(info, "candy/Label"));
        Type(info, "babyName/Label", "Mei");
        Type(info, "email/Label", "mei@example.com");
        Type(info, "birthday/Label/yearLabel", "2015");
        Type(info, "birthday/Label/monthLabel", "6");
        Type(info, "birthday/Label/dayLabel", "1");
        Tap(info.Find("sex/princess"));
        Tap(info.Find("save"));
        TestHost.RunUntil(() => TestHost.Tip() == "修改成功", 300);
        UserRecord user = Stored;
        // Year 2015, month 6, day 1 are saved zero-padded as "2015-06-01", and the princess choice
        // is stored as sex "2".
        Assert.Equal(new[] { "Mei", "mei@example.com", "2015-06-01", "2" }, new[] { user.Nickname, user.Email, user.Birthday, user.Sex });
        Assert.Equal("Mei", Label(UISettingPanel.Instance.transform, "accountInfo/nameLabel"));
    }

    /// <summary>
    /// The cases: a bad email, a future year, month 13, day 32, a missing month and day, and 30
    /// February; each gives its own tip.
    /// </summary>
    [Theory]
    [InlineData("mei@", "", "", "", "邮箱格式错误")]
    [InlineData("", "2999", "1", "1", "请输入正确的宝宝信息")]
    [InlineData("", "2015", "13", "1", "请输入正确的宝宝信息")]
    [InlineData("", "2015", "1", "32", "请输入正确的宝宝信息")]
    [InlineData("", "2015", "", "", "请完善生日信息")]
    [InlineData("", "2015", "2", "30", "生日格式错误")]
    public void SavingTheProfileRefusesBadInput(string email, string year, string month, string day, string tip)
    {
        Begin();
        Transform info = Account();
        Type(info, "email/Label", email);
        Type(info, "birthday/Label/yearLabel", year);
        Type(info, "birthday/Label/monthLabel", month);
        Type(info, "birthday/Label/dayLabel", day);
        Tap(info.Find("save"));
        TestHost.RunUntil(() => TestHost.Tip() != null, 300);
        Assert.Equal(tip, TestHost.Tip());
        // A refused save leaves the server's birthday at its empty default.
        Assert.Equal("", Stored.Birthday);
    }

    /// <summary>
    /// The second case fails on the typed old password while the server's matches; the third passes
    /// that check but the server refuses, since its password was changed under the open panel.
    /// </summary>
    [Theory]
    [InlineData(Pwd, Pwd, "修改成功", "new123")]
    [InlineData("other1", Pwd, "请输入正确的旧密码", Pwd)]
    [InlineData(Pwd, "other1", "旧密码错误", "other1")]
    public void ChangingThePasswordNeedsTheOldOne(string typedOld, string serverPwd, string tip, string newServerPwd)
    {
        Begin();
        Tap(Account().Find("modfiyPassWord"));
        TestHost.RunUntil(() => UIModfiyPassWord.Instance != null);
        // Changed after the panel has opened, so the server holds a password the app never saw.
        UserStore.Change(d => d.Users[Phone].Password = serverPwd);
        Transform panel = UIModfiyPassWord.Instance.transform;
        Type(panel, "oldPassWord/Label", typedOld);
        Type(panel, "newPassWord/Label", "new123");
        Type(panel, "repeatPassWord/Label", "new123");
        Tap(panel.Find("sure"));
        TestHost.RunUntil(() => TestHost.Tip() != null, 300);
        Assert.Equal(tip, TestHost.Tip());
        Assert.Equal(newServerPwd, Stored.Password);
        // A successful change logs the user out (ISLOGIN "0"); a refusal leaves the login as it
        // was.
        Assert.Equal(tip == "修改成功" ? "0" : "1", PlayerPrefs.GetString(Constance.ISLOGIN));
    }

    [Fact]
    public void LoggingOutClearsTheLoginAndShowsTheHub()
    {
        Begin();
        Tap(Account().Find("exit"));
        TestHost.RunUntil(() => UIExitPanel.Instance != null);
        Tap(UIExitPanel.Instance.transform.Find("sure"));
        Assert.Equal(new[] { "0", "0" }, new[] { PlayerPrefs.GetString(Constance.ISLOGIN), PlayerPrefs.GetString(Constance.ISREGISTER) });
        Assert.True(UISettingPanel.Instance == null && UIAccountInfo.Instance == null);
        Assert.True(UIMainPanel._instance.gameObject.activeSelf);
    }

    [Fact]
    public void ANewPortraitIsUploadedAndCached()
    {
        Begin();
        Transform info = Account();
        Tap(info.Find("modfiyHeadIcon"));
        // A tiny PNG with one red pixel stands for the picked photo; only byte equality of the
        // copies is checked.
        Texture2D picked = new Texture2D(4, 4);
        picked.SetPixel(1, 1, Color.red);
        string path = Path.Combine(Application.persistentDataPath, "picked.png");
        File.WriteAllBytes(path, picked.EncodeToPNG());
        // The album's answer is the picked file's path, delivered as a message to the profile.
        info.SendMessage("portraitCallback", path); // the album's answer, as the phone sends it
        TestHost.RunUntil(() => TestHost.Tip() == "\u0008修改头像成功", 300);
        // The upload reaches the server's portraits folder byte for byte, and the record's
        // portrait URL points at it.
        Assert.Equal(File.ReadAllBytes(path), File.ReadAllBytes(UserStore.PortraitFile(Phone + ".png")));
        Assert.EndsWith("/portrait/" + Phone + ".png", Stored.Headphoto);
        // The local copy sits under the portrait path, named by the headPhoto pref.
        Assert.Equal(File.ReadAllBytes(path), File.ReadAllBytes(PathUtil.PortaitPath + PlayerPrefs.GetString(Constance.headPhoto)));
    }

    [Theory]
    [InlineData(false)]
    [InlineData(true)]
    public void TheLeaderboardSyncsPendingCandyAndShowsTheRanks(bool offline)
    {
        Begin();
        // Another account with 100 candy outranks ours, which has 40 from Gate plus 30 pending.
        UserStore.Change(d => d.Users["13900000000"] = new UserRecord { Phone = "13900000000", Candy = 100 });
        PlayerPrefs.SetInt(Constance.RECORDCANDY, 30);
        // The cached board holds one row and rank 9, which is what offline shows.
        PlayerPrefs.SetString(Constance.SERVERLEADERBOARD, "{\"userranknum\":\"9\",\"usercandycount\":\"1\",\"ranklist\":"
            + "[{\"nickname\":\"Cached\",\"phone\":\"\",\"ranknum\":\"1\",\"candycount\":\"1\",\"correctrate\":\"0\"}]}");
        Transform settings = Settings();
        if (offline)
            Application.internetReachability = NetworkReachability.NotReachable;
        // One step after the cut, so the panel sees the new reachability before the tap.
        Host.Step();
        Tap(settings.Find("leaderboard"));
        TestHost.RunUntil(() => UILeaderboard.Instance != null);
        Transform grid = UILeaderboard.Instance.transform.Find("Scroll View/Grid"); // found by name: the prefab's
        TestHost.RunUntil(() => grid.childCount == (offline ? 1 : 2), 300);
        // Online, the first row is the other account, with the middle four digits of its phone
        // masked; our rank is 2.
        Assert.Equal(offline ? "Cached" : "139****0000", Label(grid.GetChild(0), "account"));
        Assert.Equal(offline ? "9" : "2", Label(UILeaderboard.Instance.transform, "leaderboard"));
        if (!offline)
            TestHost.RunUntil(() => Stored.Candy == 70 && PlayerPrefs.GetInt(Constance.RECORDCANDY) == 0, 300);
    }

    [Theory]
    [InlineData("2.0.0", "您的软件\n已经是最新版本", null)]
    [InlineData("2.0.1", "软件有更新\n您是否更新", "http://download.example/cc.apk")]
    public void TheVersionCheckShowsTheServersVersionAndItsLink(string version, string text, string url)
    {
        Begin();
        Transform settings = Settings();
        string versions = Path.Combine(AppServer.FilesRoot, "appupdate", "versions.txt"), kept = File.ReadAllText(versions);
        // Puts a newest-release line "name,version,url" first; 2.0.0 counts as current, 2.0.1 as
        // newer, and a null url leaves the last field empty.
        File.WriteAllText(versions, "CC幼儿园," + version + "," + url + "\n" + kept); // the server's newest release
        try
        {
            Tap(settings.Find("version"));
            TestHost.RunUntil(() => UIversionPanel.Instance != null);
            Transform panel = UIversionPanel.Instance.transform;
            TestHost.RunUntil(() => Label(panel, "Des") != "");
            Assert.Equal(text, Label(panel, "Des"));
            Assert.Equal(url != null, panel.Find("updateBtn").gameObject.activeSelf);
            if (url != null)
                Tap(panel.Find("updateBtn"));
            Assert.Equal(url, Application.OpenedUrls.LastOrDefault());
        }
        finally
        {
            // The shared versions file is restored, even on failure, so later tests read it
            // unchanged.
            File.WriteAllText(versions, kept);
        }
    }

    [Theory]
    [InlineData(false)]
    [InlineData(true)]
    public void TheActivatedProductsListTheUsersPurchases(bool paid)
    {
        Begin();
        User();
        if (paid)
            UserStore.RecordPurchase(Phone, "6", "Fenlelix");
        Transform panel = Open("ActivateProduct", () => UIActivateProductPanel.Instance);
        // The list loads behind the loading panel: waiting for it to show and then hide means the
        // server's answer has arrived.
        TestHost.RunUntil(() => UILoadingPanel._instance.gameObject.activeSelf);
        TestHost.RunUntil(() => !UILoadingPanel._instance.gameObject.activeSelf, 300);
        // Rows are the panel's direct children instantiated from the row prefab, found by the
        // clone name.
        var rows = panel.Cast<Transform>().Where(t => t.name == "ActivateProduct(Clone)");
        Assert.Equal(paid ? new[] { "Fenlelix" } : new string[0], rows.Select(r => Label(r, "Product")));
    }

    [Fact]
    public void FeedbackIsStoredOnTheServer()
    {
        Begin();
        User();
        LogIn();
        // Opens the feedback page directly; its fields are labels, so their text is set rather
        // than typed.
        UIFeedbackPanel.load();
        TestHost.RunUntil(() => UIFeedbackPanel.Instance != null);
        Transform panel = UIFeedbackPanel.Instance.transform;
        panel.Find("questionlSprite/Label").GetComponent<UILabel>().text = "Too dark";
        panel.Find("contactSprite/Label").GetComponent<UILabel>().text = "mum@example.com";
        Tap(panel.Find("submit"));
        TestHost.RunUntil(() => UISettingPanel.Instance != null, 300);
        Feedback sent = UserStore.Read().Feedback.Single();
        // The device is the engine's reported model, and the phone is the logged-in account.
        Assert.Equal(new[] { Phone, "Too dark", "mum@example.com", SystemInfo.deviceModel }, new[] { sent.Phone, sent.Message, sent.Contact, sent.Device });
        Assert.Equal("反馈成功", Label(TipsManager._instance.transform, "title"));
    }

    [Theory]
    [InlineData("about", "website", "http://selvirel.example/m/")]
    [InlineData("instructions", "Scroll View/Panel/1/tutulewebsite", "http://www.demo-site.example/fenlelix")]
    public void TheAboutAndInstructionsPagesOpenTheirLinks(string button, string link, string url)
    {
        Begin();
        Transform panel = Open(button, () => button == "about" ? UIAboutPanel.Instance : (Component)UIInstructionsPanel.Instance);
        // The link opened is the label's own text, so setting it fixes the expected URL.
        panel.Find(link + "/Label").GetComponent<UILabel>().text = url; // the instructions' link is its label's text
        Tap(panel.Find(link));
        Assert.Equal(url, Application.OpenedUrls.Last());
        Tap(panel.Find("top/cancel"));
        Assert.True(UISettingPanel.Instance.gameObject.activeSelf);
    }

    [Fact]
    public void TheGuideFromSettingsHidesItsRegisterButton()
    {
        Begin();
        Transform guide = Open("Guide", () => UIGuidePanel.Instance);
        // The guide's cancel button gets a collider before the panel is used.
        guide.Find("cancel").gameObject.AddComponent<BoxCollider>();
        Assert.False(guide.Find("Scroll View/Grid/three/registerBtn").gameObject.activeSelf);
        Tap(guide.Find("cancel"));
        Assert.True(UISettingPanel.Instance.gameObject.activeSelf);
    }

    [Fact]
    public void TheProtocolPageOpensFromTheRegisterPanelAndGoesBack()
    {
        Begin();
        Tap(LoginPanel().Find("registerBtn"));
        TestHost.RunUntil(() => register._instance != null);
        Tap(register._instance.transform.Find("passWordPanel/agreeRegister/Label"));
        GameObject page = GameObject.Find("UI Root/UIProtocalPanel(Clone)");
        Assert.False(register._instance.gameObject.activeSelf);
        Tap(page.transform.Find("top/cancel"));
        // A destroyed GameObject compares equal to null under the engine's overloaded ==, so this
        // checks that the page was destroyed.
        Assert.True(page == null && register._instance.gameObject.activeSelf);
    }

    static GameObject Page<T>() where T : Component
    {
        // Instantiates the host's placeholder named after T and adds T, so the component's
        // start-up runs on the next step.
        GameObject page = (GameObject)UnityEngine.Object.Instantiate(Host.Placeholder(typeof(T).Name, typeof(GameObject)));
        page.AddComponent<T>();
        return page;
    }

    [Theory]
    [InlineData("experience", "lookWebsiteBtn", "http://www.demo-site.example/ChartDemo/Experience.html")]
    [InlineData("experience", "NowExperienceBtn", "CloudAR")]
    [InlineData("trial", "kapian_WebSite", "http://products.example/products_show205.html")]
    [InlineData("trial", "next_Sprite", "tutuletest")]
    [InlineData("loginPopup", "okBtn", "main")]
    [InlineData("loginPopup", "closeBtn", "closed")]
    [InlineData("mall", "Anchor/closeBtn", "main")]
    [InlineData("gift", "sure", "closed")]
    public void TheSmallPagesFollowTheirButtons(string kind, string button, string result)
    {
        Begin();
        Constance.isSkip = true;
        GameObject page = kind == "experience" ? Page<UIExperienceInstructionsPanel>() : kind == "trial" ? Page<UIShiWanPanel>()
            : kind == "loginPopup" ? Page<UILoginPopupPanel>() : kind == "gift" ? Page<lihePanel>() : null;
        if (kind == "mall")
            Application.LoadLevel("Mall");
        Host.Step();
        page = page ?? GameObject.Find("UIMallPanel");
        // The trial and gift pages' buttons are inspector fields (null here): NGUI's button message calls them.
        if (kind == "trial" || kind == "gift")
            page.SendMessage(kind == "trial" ? "OnClickBtn" : "OnDestory", page.transform.Find(button).gameObject);
        else
            Tap(page.transform.Find(button));
        Host.Step();
        // "closed" checks that the page was destroyed, a link checks the last opened URL, and
        // anything else names the level that was loaded.
        Assert.Equal(result, result == "closed" ? (page == null ? "closed" : "open")
            : result.StartsWith("http") ? Application.OpenedUrls.LastOrDefault() : Application.loadedLevelName);
        Assert.Equal(kind != "loginPopup" || result != "main", Constance.isSkip);
        // Only closing the mall sets the wanyiwan flag that marks a return to the hub.
        Assert.Equal(kind == "mall", GameManager.isWanYiWan);
    }

    // Skipped, back from the mall (which marks the return to the hub), the login pop-up's ok goes to the login.
    [Fact]
    public void TheLoginPopUpAfterTheMallLeadsToTheLoginPanel()
    {
        Begin();
        // The corner skip button skips to the hub, setting up the skipped state the pop-up reacts
        // to.
        Tap(LoginPanel().Find("Anchor_bottomright/skipBtn"));
        TestHost.RunUntil(() => UIMainPanel._instance != null);
        Application.LoadLevel("Mall");
        Host.Step();
        Tap(GameObject.Find("UIMallPanel").transform.Find("Anchor/closeBtn"));
        TestHost.RunUntil(() => UIMainPanel._instance != null);
        Tap(Page<UILoginPopupPanel>().transform.Find("okBtn"));
        TestHost.RunUntil(() => UILoginPanel._instance != null, 300);
        // Going to the login panel replaces the hub.
        Assert.True(UIMainPanel._instance == null);
    }

    [Theory]
    [InlineData(true)]
    [InlineData(false)]
    public void TheMustLoginPopUpClosesOrGoesToTheLogin(bool close)
    {
        Begin();
        LoginPanel();
        // Opens the must-login pop-up through the UI manager with no arguments.
        UIMgr.Instance.ShowUI(UIPanelName.UIPopUpWindow, typeof(UIPopUpWindow), null);
        TestHost.RunUntil(() => UIPopUpWindow.Instance != null);
        if (close)
            Escape();
        else // its buttons are inspector fields too: the button's message
            UIPopUpWindow.Instance.SendMessage("OnClickBtn", UIPopUpWindow.Instance.transform.Find("loginBtn").gameObject);
        Host.Step();
        Assert.True(UIPopUpWindow.Instance == null);
        // Escape only closes it; the login button also records the panel to return to after
        // logging in.
        Assert.Equal(close ? "" : UIPanelName.UIARLeYuanPanel, Constance.goBackPanel);
    }

    [Fact]
    public void TheComingSoonPageBringsBackTheHub()
    {
        Begin();
        LoginPanel();
        // Calls the cancel handler directly with no sender; it reloads the hub, which is looked up
        // under the UI root.
        Page<UIComingSoonPanel>().GetComponent<UIComingSoonPanel>().OnCancel(null); // its button's handler
        TestHost.RunUntil(() => GameObject.Find("UI Root/UIMainPanel") != null);
    }
}

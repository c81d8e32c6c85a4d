// Accounts and settings: the user server's jobs (register, log in, reset, rewards, settings, profile,
// portrait, leaderboard, version, feedback, products) and the small pages, with the rules they rest on.
using System;
using System.IO;
using System.Linq;
using StubServer;
using UnityEngine;
using Xunit;

public class AccountTests
{
    const string Phone = "13812345678", Pwd = "secret1";

    static void Begin()
    {
        File.AppendAllText("/tmp/i3/log.txt", "=== test\n");
        string data = TestHost.Reset();
        UserStore.Folder = Path.Combine(data, "store");
        Host.LogHandler = (t, m) => { if (!m.Contains("PlayerController") && !m.Contains("UILoadingPanel.Awake")) File.AppendAllText("/tmp/i3/log.txt", t + " " + m.Split('\n')[0] + (m.Contains(" at ") ? m.Split('\n')[1] : "") + "\n"); };
        Constance.isSkip = false;
        Constance.goBackPanel = string.Empty;
        GameManager.isWanYiWan = false;
    }

    static UserRecord User(string pwd = Pwd, int candy = 0)
    {
        return UserStore.Change(d => d.Users[Phone] = new UserRecord { Phone = Phone, Password = pwd, Candy = candy, Nickname = "Bao" });
    }

    static UserRecord Stored { get { return UserStore.Read().Users[Phone]; } }

    static void Tap(Transform button)
    {
        if (button.GetComponent<BoxCollider>() == null) button.gameObject.AddComponent<BoxCollider>();
        TestHost.RunUntil(() => button.GetComponent<UIEventListener>().onClick != null, 5);
        UICamera.Notify(button.gameObject, "OnClick", null);
        Host.Step();
    }

    static void Type(Transform panel, string path, string text)
    {
        panel.Find(path).GetComponent<UIInput>().value = text;
    }

    static void Escape()
    {
        Input.PressKey(KeyCode.Escape);
        Host.Step();
        Input.ReleaseKey(KeyCode.Escape);
        Host.Step();
    }

    /// <summary>The first run, then the guide's register button: the login panel.</summary>
    static Transform LoginPanel()
    {
        TestHost.StartUntil(() => UIGuidePanel.Instance != null);
        Tap(UIGuidePanel.Instance.transform.Find("Scroll View/Grid/three/registerBtn"));
        TestHost.RunUntil(() => UILoginPanel._instance != null);
        return UILoginPanel._instance.transform;
    }

    static void LogIn(string pwd = Pwd)
    {
        Transform login = LoginPanel();
        Type(login, "telePhoneBG/phoneNumber", Phone);
        Type(login, "passWordBG/passWord", pwd);
        Tap(login.Find("loginBtn"));
        TestHost.RunUntil(() => UIMainPanel._instance != null || TestHost.Tip() != null || register._instance != null, 300);
    }

    /// <summary>Register from the login panel as far as the inputs go; the tip or message it ends on.</summary>
    static string Register(string phone, string code, string pwd)
    {
        Tap(LoginPanel().Find("registerBtn"));
        TestHost.RunUntil(() => register._instance != null);
        Transform reg = register._instance.transform;
        Type(reg, "VerificationCodePanel/telephone/Label", phone);
        Tap(reg.Find("VerificationCodePanel/getCodeBtn"));
        UILabel des = reg.Find("tips/BG/des").GetComponent<UILabel>();
        TestHost.RunUntil(() => TestHost.Tip() != null || !string.IsNullOrEmpty(des.text), 300);
        if (TestHost.Tip() != "发送成功")
            return TestHost.Tip() ?? des.text;
        Type(reg, "VerificationCodePanel/verificationCode/Label", code ?? UserStore.Read().Codes[phone]);
        Tap(reg.Find("VerificationCodePanel/nextBtn"));
        if (TestHost.Tip() != "恭喜验证成功")
            return TestHost.Tip();
        Type(reg, "passWordPanel/passWord/Label", pwd);
        Type(reg, "passWordPanel/repeatPassWord/Label", pwd);
        Tap(reg.Find("passWordPanel/registerBtn"));
        TestHost.RunUntil(() => UIRewardPanel._instance != null || TestHost.Tip() != "恭喜验证成功", 300);
        return UIRewardPanel._instance != null ? des.text : TestHost.Tip();
    }

    [Fact]
    public void RegisteringMakesTheAccountAndGivesTheRegisterReward()
    {
        Begin();
        Assert.Equal("恭喜注册成功,请登陆", Register(Phone, null, Pwd));
        Assert.Equal(Pwd, Stored.Password);
        Assert.Equal(Phone, PlayerPrefs.GetString(Constance.TELEPHONE));
        Assert.Equal(Pwd, PlayerPrefs.GetString(Constance.PASSWORD));
        Tap(UIRewardPanel._instance.transform.Find("BG/receive"));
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
            User("other1");
            phone = Phone;
        }
        Assert.Equal(tip, Register(phone, code, pwd));
        Assert.NotEqual(pwd, UserStore.Read().Users.Values.FirstOrDefault()?.Password);
    }

    [Fact]
    public void LoggingInOnlineStoresTheAccountAndEntersTheHub()
    {
        Begin();
        User();
        LogIn();
        Assert.NotNull(UIMainPanel._instance);
        Assert.Equal("1", PlayerPrefs.GetString(Constance.ISLOGIN));
        Assert.Equal(Phone, PlayerPrefs.GetString(Constance.TELEPHONE));
        Assert.Equal(Pwd, PlayerPrefs.GetString(Constance.PASSWORD));
    }

    [Theory]
    [InlineData("1381234567", Pwd, "手机号不正确")]
    [InlineData(Phone, "12345", "用户名或密码错误")]
    [InlineData("13912345678", Pwd, "用户不存在")]
    public void LoggingInChecksThePhoneAndPassword(string phone, string pwd, string tip)
    {
        Begin();
        User();
        Transform login = LoginPanel();
        Type(login, "telePhoneBG/phoneNumber", phone);
        Type(login, "passWordBG/passWord", pwd);
        Tap(login.Find("loginBtn"));
        TestHost.RunUntil(() => TestHost.Tip() != null, 300);
        Assert.Equal(tip, TestHost.Tip());
        Assert.NotEqual("1", PlayerPrefs.GetString(Constance.ISLOGIN));
    }

    [Fact]
    public void AWrongPasswordOnTheServerOffersTheResetPanel()
    {
        Begin();
        User("other1");
        LogIn();
        Assert.Equal("findPassWord", register._instance.name);
        Assert.True(register._instance.transform.Find("tips").gameObject.activeSelf);
        Assert.NotEqual("1", PlayerPrefs.GetString(Constance.ISLOGIN));
    }

    [Theory]
    [InlineData(Pwd, true)]
    [InlineData("other1", false)]
    public void OfflineLoginChecksTheStoredAccount(string typed, bool entered)
    {
        Begin();
        Transform login = LoginPanel();
        PlayerPrefs.SetString(Constance.TELEPHONE, Phone);
        PlayerPrefs.SetString(Constance.PASSWORD, Pwd);
        Application.internetReachability = NetworkReachability.NotReachable;
        Type(login, "telePhoneBG/phoneNumber", Phone);
        Type(login, "passWordBG/passWord", typed);
        Tap(login.Find("loginBtn"));
        Assert.Equal(entered ? "恭喜登录成功" : "请先连接网络验证该帐号", TestHost.Tip());
        Host.RunUntil(() => UIMainPanel._instance != null, 100);
        Assert.Equal(entered, UIMainPanel._instance != null);
        Assert.Equal(entered ? "1" : "", PlayerPrefs.GetString(Constance.ISREGISTER));
    }

    [Fact]
    public void TheChooserFromTheLoginPanelSkipsToTheHub()
    {
        Begin();
        LoginPanel();
        Escape();
        TestHost.RunUntil(() => UIRegisterPanel._instance != null);
        Assert.True(UILoginPanel._instance == null);
        Tap(UIRegisterPanel._instance.transform.Find("skipBtn"));
        TestHost.RunUntil(() => UIMainPanel._instance != null);
        Assert.True(Constance.isSkip);
        Assert.Equal(100, PlayerPrefs.GetInt(Constance.CANDYCOUNT));
    }

    [Fact]
    public void AForgottenPasswordIsResetAndTheNewOneLogsIn()
    {
        Begin();
        User("old123");
        Tap(LoginPanel().Find("forgetPassWord"));
        TestHost.RunUntil(() => register._instance != null);
        Transform reg = register._instance.transform;
        Type(reg, "VerificationCodePanel/telephone/Label", Phone);
        Tap(reg.Find("VerificationCodePanel/getCodeBtn"));
        TestHost.RunUntil(() => UserStore.Read().Codes.ContainsKey(Phone), 300);
        TestHost.RunUntil(() => TestHost.Tip() == "发送成功", 300);
        Type(reg, "VerificationCodePanel/verificationCode/Label", UserStore.Read().Codes[Phone]);
        Tap(reg.Find("VerificationCodePanel/nextBtn"));
        Type(reg, "passWordPanel/passWord/Label", "new123");
        Type(reg, "passWordPanel/repeatPassWord/Label", "new123");
        Tap(reg.Find("passWordPanel/sureBtn"));
        TestHost.RunUntil(() => UILoginPanel._instance.gameObject.activeSelf, 300);
        Assert.Equal("new123", Stored.Password);
        Tap(UILoginPanel._instance.transform.Find("loginBtn"));
        TestHost.RunUntil(() => UIMainPanel._instance != null, 300);
        Assert.Equal("1", PlayerPrefs.GetString(Constance.ISLOGIN));
        Assert.Equal("new123", PlayerPrefs.GetString(Constance.PASSWORD));
    }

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
        TestHost.RunUntil(() => PlayerPrefs.GetInt(Constance.RECORDCANDY) == 0, 300);
        Assert.Equal(5 + int.Parse(newDays) * 10, Stored.Candy);
        Assert.Equal(DateTime.Now.ToShortDateString(), PlayerPrefs.GetString(Constance.RECORDDAYTIME));
    }

    /// <summary>Logged in, the hub's settings button ends its animation: the parent gate.</summary>
    static Transform Gate()
    {
        User(candy: 40);
        LogIn();
        Transform shezhi = UIMainPanel._instance.transform.Find("shezhi");
        shezhi.GetComponent<ClickButtom>();
        shezhi.SendMessage("OnPlayFinish");
        TestHost.RunUntil(() => UIParentCenterPanel.Instance != null);
        return UIParentCenterPanel.Instance.transform;
    }

    static Transform Settings()
    {
        Tap(Gate().Find("close"));
        TestHost.RunUntil(() => UISettingPanel.Instance != null);
        Host.RunUntil(() => false, 30);
        return UISettingPanel.Instance.transform;
    }

    [Theory]
    [InlineData(false)]
    [InlineData(true)]
    public void TheParentGateOpensTheSettingsWithTheUser(bool swipeOffline)
    {
        Begin();
        Transform gate = Gate();
        UserStore.Change(d => d.Users[Phone].Nickname = "Online");
        if (swipeOffline)
        {
            PlayerPrefs.SetString(Constance.serverUserInfo, "{\"id\":\"100\",\"userinfo\":{\"nickname\":\"Cached\",\"headphoto\":\"\"}}");
            Application.internetReachability = NetworkReachability.NotReachable;
            Input.SetTouches(new Touch { fingerId = 0, phase = TouchPhase.Moved, deltaPosition = new Vector2(20, 0) },
                new Touch { fingerId = 1, phase = TouchPhase.Moved, deltaPosition = new Vector2(20, 0) });
            Host.Step();
            Input.SetTouches();
        }
        else
            Tap(gate.Find("close"));
        TestHost.RunUntil(() => UISettingPanel.Instance != null && UISettingPanel.Instance.transform.Find("accountInfo/nameLabel").GetComponent<UILabel>().text != "", 300);
        Assert.Equal(swipeOffline ? "Cached" : "Online", UISettingPanel.Instance.transform.Find("accountInfo/nameLabel").GetComponent<UILabel>().text);
        Assert.False(UIMainPanel._instance.gameObject.activeSelf);
        Assert.True(UIParentCenterPanel.Instance == null);
    }

    static Transform Account()
    {
        Tap(Settings().Find("account"));
        TestHost.RunUntil(() => UIAccountInfo.Instance != null);
        Host.RunUntil(() => false, 30);
        return UIAccountInfo.Instance.transform;
    }

    [Fact]
    public void TheProfileShowsTheServersCandyAndSavesTheEdits()
    {
        Begin();
        Transform info = Account();
        Assert.Equal("40", info.Find("candy/Label").GetComponent<UILabel>().text);
        Type(info, "babyName/Label", "Mei");
        Type(info, "email/Label", "mei@example.com");
        Type(info, "birthday/Label/yearLabel", "2015");
        Type(info, "birthday/Label/monthLabel", "6");
        Type(info, "birthday/Label/dayLabel", "1");
        Tap(info.Find("sex/princess"));
        Tap(info.Find("save"));
        TestHost.RunUntil(() => TestHost.Tip() == "修改成功", 300);
        UserRecord user = Stored;
        Assert.Equal(new[] { "Mei", "mei@example.com", "2015-06-01", "2" }, new[] { user.Nickname, user.Email, user.Birthday, user.Sex });
        Assert.Equal("Mei", UISettingPanel.Instance.transform.Find("accountInfo/nameLabel").GetComponent<UILabel>().text);
    }

    [Theory]
    [InlineData("mei@", "", "", "邮箱格式错误")]
    [InlineData("", "2999", "1", "请输入正确的宝宝信息")]
    [InlineData("", "2015", "13", "请输入正确的宝宝信息")]
    [InlineData("", "2015", "", "请完善生日信息")]
    [InlineData("", "2015", "2", "生日格式错误")]
    public void SavingTheProfileRefusesBadInput(string email, string year, string month, string tip)
    {
        Begin();
        Transform info = Account();
        Type(info, "email/Label", email);
        Type(info, "birthday/Label/yearLabel", year);
        Type(info, "birthday/Label/monthLabel", month);
        Type(info, "birthday/Label/dayLabel", month == "2" ? "30" : month.Length > 0 ? "1" : "");
        Tap(info.Find("save"));
        TestHost.RunUntil(() => TestHost.Tip() != null, 300);
        Assert.Equal(tip, TestHost.Tip());
        Assert.Equal("", Stored.Birthday);
    }

    [Theory]
    [InlineData(Pwd, Pwd, "修改成功", "new123")]
    [InlineData("other1", Pwd, "请输入正确的旧密码", Pwd)]
    [InlineData(Pwd, "other1", "旧密码错误", "other1")]
    public void ChangingThePasswordNeedsTheOldOne(string typedOld, string serverPwd, string tip, string newServerPwd)
    {
        Begin();
        Tap(Account().Find("modfiyPassWord"));
        TestHost.RunUntil(() => UIModfiyPassWord.Instance != null);
        UserStore.Change(d => d.Users[Phone].Password = serverPwd);
        Transform panel = UIModfiyPassWord.Instance.transform;
        Type(panel, "oldPassWord/Label", typedOld);
        Type(panel, "newPassWord/Label", "new123");
        Type(panel, "repeatPassWord/Label", "new123");
        Tap(panel.Find("sure"));
        TestHost.RunUntil(() => TestHost.Tip() != null, 300);
        Assert.Equal(tip, TestHost.Tip());
        Assert.Equal(newServerPwd, Stored.Password);
        Assert.Equal(tip == "修改成功" ? "0" : "1", PlayerPrefs.GetString(Constance.ISLOGIN));
    }

    [Fact]
    public void LoggingOutClearsTheLoginAndShowsTheHub()
    {
        Begin();
        Tap(Account().Find("exit"));
        TestHost.RunUntil(() => UIExitPanel.Instance != null);
        Tap(UIExitPanel.Instance.transform.Find("sure"));
        Assert.Equal("0", PlayerPrefs.GetString(Constance.ISLOGIN));
        Assert.Equal("0", PlayerPrefs.GetString(Constance.ISREGISTER));
        Assert.True(UISettingPanel.Instance == null && UIAccountInfo.Instance == null);
        Assert.True(UIMainPanel._instance.gameObject.activeSelf);
    }

    [Fact]
    public void ANewPortraitIsUploadedAndCached()
    {
        Begin();
        Transform info = Account();
        Tap(info.Find("modfiyHeadIcon"));
        Texture2D picked = new Texture2D(4, 4);
        picked.SetPixel(1, 1, Color.red);
        string path = Path.Combine(Application.persistentDataPath, "picked.png");
        File.WriteAllBytes(path, picked.EncodeToPNG());
        info.SendMessage("portraitCallback", path);
        TestHost.RunUntil(() => TestHost.Tip() == "\u0008修改头像成功", 300);
        Assert.Equal(File.ReadAllBytes(path), File.ReadAllBytes(UserStore.PortraitFile(Phone + ".png")));
        Assert.EndsWith("/portrait/" + Phone + ".png", Stored.Headphoto);
        Assert.True(File.Exists(PathUtil.PortaitPath + PlayerPrefs.GetString(Constance.headPhoto)));
    }
}

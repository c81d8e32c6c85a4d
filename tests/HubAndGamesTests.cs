// The hub, the pet's home, the mini-games (feeding, lucky wheel, bubbles), the lessons and the AR park
// as a player reaches them, and the rules they rest on. Candy is played without an account (stored counts).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

public class HubAndGamesTests : IDisposable
{
    static readonly string[] HubButtons = { "shezhi", "wanyiwanBtn", "bookShelfBtn", "kaoyikaoBtn", "tangguo", "shiwan" };

    public HubAndGamesTests() { Dispose(); }

    // The app keeps its flow in statics: each test starts and leaves them as a fresh start has them.
    public void Dispose()
    {
        Constance.isSkip = false;
        Constance.goBackPanel = string.Empty;
        GameManager.isWanYiWan = GameManager.isARLeYuan = GameManager.isFenlelixKaoKaoNi = false;
        GameManager.IsEnterEat = GameManager.isHuaHuaTi = false;
        Messenger.Cleanup();
    }

    static void Debug()
    {
        Host.LogHandler = (t, m) => { if (t == LogType.Exception || t == LogType.Error) Console.WriteLine("[" + Application.loadedLevelName + "] " + m); };
    }

    /// <summary>Taps a button once the app has wired it.</summary>
    static void Tap(Transform button)
    {
        TestHost.RunUntil(() => UIEventListener.Get(button.gameObject).onClick != null, 30);
        UICamera.Notify(button.gameObject, "OnClick", null);
    }

    /// <summary>
    /// First run, the guide's register button, the login's skip: the hub. Its panel and the pet are art; the
    /// test gives them what the prefabs hold before they start (the buttons, the pet model's "Player" tag).
    /// </summary>
    static void EnterHub()
    {
        TestHost.Reset();
        Debug();
        TestHost.StartUntil(() => UIGuidePanel.Instance != null);
        UIGuidePanel.Instance.transform.Find("Scroll View/Grid/three/registerBtn").gameObject.AddComponent<BoxCollider>();
        Tap(UIGuidePanel.Instance.transform.Find("Scroll View/Grid/three/registerBtn"));
        TestHost.RunUntil(() => UILoginPanel._instance != null);
        Tap(UILoginPanel._instance.transform.Find("Anchor_bottomright/skipBtn"));
        TestHost.RunUntil(() => UIMainPanel._instance != null);
        foreach (string name in HubButtons) UIMainPanel._instance.transform.Find(name + "/Label");
        Pet().tag = "Player";
        TestHost.RunUntil(() => PlayerController.Instance != null && PlayerController.Instance._aniPlayer != null);
    }

    static GameObject Pet() { return RegisterManager.Instance._player.transform.GetChild(0).gameObject; }

    static GameObject HubButton(string name) { return UIMainPanel._instance.transform.Find(name).gameObject; }

    [Fact]
    public void SkippingTheLoginEntersTheHubWithThePetAndTheStoredCandy()
    {
        EnterHub();
        Assert.Equal("main", Application.loadedLevelName);
        Assert.NotNull(RegisterManager.Instance._scene);
        Assert.NotNull(RegisterManager.Instance._player.GetComponent<PlayerController>());
        Assert.NotNull(Pet().GetComponent<daoju>());
        Assert.NotNull(Pet().GetComponent<PlayAnimal>());
        Assert.Equal("100", HubButton("tangguo").transform.Find("Label").GetComponent<UILabel>().text);
        Assert.Equal("Menu_CJ", GameObject.Find("3DCamera").GetComponent<AudioSource>().clip.name);
    }

    // A hub button plays its animation; the animation's event (ClickButtom on the button, as the prefab holds it) acts.
    [Theory]
    [InlineData("shezhi", "UIParentCenterPanel")]
    [InlineData("wanyiwanBtn", "UIInstructionsPanel")]
    [InlineData("kaoyikaoBtn", "UILessionsPanel")]
    [InlineData("tangguo", "UILeaderboard")]
    [InlineData("bookShelfBtn", "bookShelf")]
    [InlineData("shiwan", "Mall")]
    public void AHubButtonsAnimationEventOpensItsPart(string button, string opened)
    {
        EnterHub();
        GameObject go = HubButton(button);
        go.GetComponent<ClickButtom>();
        Tap(go.transform);
        Assert.True(go.GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).IsName("buttonAnimation"));
        go.SendMessage("OnPlayFinish");
        Type panel = typeof(UIMainPanel).Assembly.GetType(opened);
        TestHost.RunUntil(() => panel != null ? UnityEngine.Object.FindObjectOfType(panel) != null : Application.loadedLevelName == opened, 300);
    }

    /// <summary>A finger's tap at a screen point, as the touch screen gives it.</summary>
    static void TouchTap(Vector2 at)
    {
        Input.SetTouches(new Touch { fingerId = 0, position = at, phase = TouchPhase.Began });
        Host.Step();
        Input.SetTouches(new Touch { fingerId = 0, position = at, phase = TouchPhase.Ended });
        Host.Step();
        Input.SetTouches();
        Host.Step();
    }

    static readonly Vector2 ScreenCentre = new Vector2(Screen.width / 2, Screen.height / 2);

    /// <summary>A tappable part of the hub's scene (art): a collider with the tag, straight ahead of the 3D camera.</summary>
    static GameObject ScenePart(string path, string tag)
    {
        GameObject part = RegisterManager.Instance._scene.transform.Find(path).gameObject;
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
        TouchTap(ScreenCentre);
        Assert.True(door.GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).IsName("kai"));
        Assert.True(Pet().GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).IsName("mogufang"));
        Pet().SendMessage("OnEnterMofufang");
        TestHost.RunUntil(() => Application.loadedLevelName == "cceat", 5);
    }
}

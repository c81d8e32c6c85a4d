using System;
using System.IO;
using System.Linq;
using EasyAR;
using UnityEngine;
using Xunit;
using Xunit.Abstractions;

public class EasyARTests : IDisposable
{
    public void Dispose() { GameManager.assetType = AssetType.NONE; GameManager._isAnyUIshow = false; }
    readonly ITestOutputHelper output;
    public EasyARTests(ITestOutputHelper o) { output = o; }

    static void Downloaded(params string[] files)
    {
        foreach (string file in files)
        {
            string from = Path.Combine(AppContext.BaseDirectory, "files", "HiCC", "Android", file);
            string to = Path.Combine(TestHost.ResFolder, file);
            Directory.CreateDirectory(Path.GetDirectoryName(to));
            if (File.Exists(from)) File.Copy(from, to); else File.WriteAllBytes(to, new byte[0]);
        }
    }

    void Log() { Host.LogHandler = (t, m) => { if (t != LogType.Log) output.WriteLine(t + " " + m); }; }

    [Fact]
    public void Scan()
    {
        TestHost.Reset(); Log();
        Downloaded("uiprefabs/home/UIScannerCodePanel.assetbundle");
        Application.LoadLevel("BarCodeScanner");
        TestHost.RunUntil(() => UIScannerCodePanel.Instance != null, 50);
        output.WriteLine("listeners " + AugmenterBaseBehaviour.ReportText("ABC123"));
        TestHost.RunUntil(() => TestHost.Tip() != null, 300);
        output.WriteLine("tip " + TestHost.Tip());
    }

    [Fact]
    public void Fruits()
    {
        TestHost.Reset(); Log();
        GameManager.assetType = AssetType.MAGICFRUITSENGLISH;
        Downloaded("uiprefabs/game/mainPanel.assetbundle", "uiprefabs/game/gameAtlas.assetbundle", "uiprefabs/game/cardLinkPanel.assetbundle", "uiprefabs/game/gestureGuidePanel.assetbundle",
            "MagicFruitsEnglish/targets.json", "MagicFruitsEnglish/Sound.assetbundle", "MagicFruitsEnglish/a.assetbundle", "MagicFruitsEnglish/pingguo.assetbundle", "MagicFruitsEnglish/WORD_a.assetbundle");
        Application.LoadLevel("MagicFruitsEnglish");
        TestHost.RunUntil(() => ImageTrackerBaseBehaviour.IsLoaded("zhusun"), 50);
        Host.Step();
        output.WriteLine("found " + ImageTrackerBaseBehaviour.ReportFound("a"));
        TestHost.RunUntil(() => GameManager._currObject != null, 50);
        output.WriteLine("obj " + GameManager._currObject + " parent " + GameManager._currObject.transform.parent.name);
        Input.SetTouches(new Touch { fingerId = 0, position = new Vector2(100, 100), phase = TouchPhase.Began });
        Host.Step();
        Input.SetTouches(new Touch { fingerId = 0, position = new Vector2(100, 100), phase = TouchPhase.Ended });
        Host.Step();
        for (int i = 0; i < 60; i++) Host.Step();
        foreach (Transform t in GameManager._currObject.GetComponentsInChildren<Transform>(true)) output.WriteLine(" - " + t.name + " " + t.gameObject.activeSelf + " " + t.localScale);
    }

    [Fact]
    public void Qtz()
    {
        TestHost.Reset(); Log();
        Downloaded("QiTianZhen/targets.json", "QiTianZhen/res/Model.assetbundle", "QiTianZhen/res/Window.assetbundle", "QiTianZhen/res/Music.assetbundle", "QiTianZhen/res/Explosion.assetbundle", "QiTianZhen/res/shanka_animal/laohu.assetbundle");
        Application.LoadLevel("QiTianZhen");
        TestHost.RunUntil(() => ImageTrackerBaseBehaviour.IsLoaded("helanfengche"), 50);
        Host.Step();
        output.WriteLine("found " + ImageTrackerBaseBehaviour.ReportFound("laohu"));
        TestHost.RunUntil(() => LANNOTROGameManager.Instance.GetCurrentModel() != null, 50);
        output.WriteLine("model " + LANNOTROGameManager.Instance.GetCurrentModel() + " " + UnityEngine.Object.FindObjectOfType<QTZUIManager>().LbName.text);
    }
}

// Helpers of the tests: the server stand-in once per run, a fresh engine and data folder per test,
// and the start as the program joins it (the example's scene-start and prefab hooks).
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public static class TestHost
{
    static TestHost()
    {
        Environment.SetEnvironmentVariable("APP_SERVER", "http://127.0.0.1");
        StubServer.AppServer.Start(Path.Combine(AppContext.BaseDirectory, "files"), 8080, 8081, 8085, 80, 443);
    }

    static List<(FieldInfo field, object value)> initialStatics;

    /// <summary>A fresh engine on a new data folder (or the given one, for a second run), and the app's static
    /// fields as a fresh process has them.</summary>
    public static string Reset(string dataFolder = null)
    {
        dataFolder = dataFolder ?? Path.Combine(Path.GetTempPath(), "cc-test-" + Guid.NewGuid().ToString("N"));
        Host.Reset(dataFolder);
        if (initialStatics == null)
            initialStatics = typeof(GameManager).Assembly.GetTypes()
                .Where(t => t.Namespace == null && !t.Name.StartsWith("<") && !t.ContainsGenericParameters)
                .SelectMany(t => t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                .Where(f => !f.IsLiteral && !f.IsInitOnly)
                .Select(f => (f, Copy(f.GetValue(null)))).ToList();
        foreach (var (field, value) in initialStatics) field.SetValue(null, Copy(value));
        Host.SceneStart = Scenes.Start;
        Prefabs.Install();
        Host.LogHandler = (type, message) => { };
        return dataFolder;
    }

    static object Copy(object value)
    {
        if (value is Array array) return array.Clone();
        if (value is ICollection && value.GetType().IsGenericType) return Activator.CreateInstance(value.GetType(), value);
        return value;
    }

    /// <summary>Starts the app and runs frames until the condition holds; fails if it never does.</summary>
    public static void StartUntil(Func<bool> condition, int maxFrames = 3000)
    {
        Host.LoadFirstScene(Scenes.First);
        RunUntil(condition, maxFrames);
    }

    public static void RunUntil(Func<bool> condition, int maxFrames = 3000)
    {
        Assert.True(Host.RunUntil(condition, maxFrames), "condition not reached in " + maxFrames + " frames, scene \"" + Application.loadedLevelName + "\"");
    }

    public static string ResFolder { get { return Path.Combine(Application.persistentDataPath, "HiCC", "Res"); } }

    /// <summary>After Reset: the base resources and a book's files as the first run and the shelf's download leave
    /// them (the download scene, where the shelf's tap sends a new user; the book's scene is not made), then a fresh
    /// start on that data folder.</summary>
    public static void Download(AssetType book, string scene)
    {
        StartUntil(() => UIGuidePanel.Instance != null);
        GameManager.assetType = book;
        Host.SceneStart = s => { if (s != scene) Scenes.Start(s); };
        Application.LoadLevel(SceneName.DownLoad);
        RunUntil(() => Application.loadedLevelName == scene);
        Reset(Host.DataRoot);
    }

    /// <summary>The text of the tip panel that UIManager shows, or null.</summary>
    public static string Tip()
    {
        GameObject tip = GameObject.Find("UI Root/tipPanel(Clone)");
        return tip == null ? null : tip.transform.Find("text").GetComponent<UILabel>().text;
    }
}

// The program's start: splash, the app-version check, the base resource update, the main scene's
// guide and login panels, and the rules they rest on.
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public class StartTests
{
    static string[] ServerList()
    {
        // Reads the served version list and keeps only lines with a comma; each such line is a
        // resource path and its version, split on ',' with the path at [0].
        return File.ReadAllLines(Path.Combine(AppContext.BaseDirectory, "files", "HiCC", "Android", "version.txt"))
            .Where(l => l.Contains(',')).ToArray();
    }

    static void FirstRun()
    {
        // Starts the app on the data folder the last Reset chose and runs frames until the guide
        // panel exists.
        TestHost.StartUntil(() => UIGuidePanel.Instance != null);
    }

    static void TapGuideRegister()
    {
        Transform button = UIGuidePanel.Instance.transform.Find("Scroll View/Grid/three/registerBtn");
        button.gameObject.AddComponent<BoxCollider>();
        // Waits at most 5 frames for the panel to attach its click handler, so the notify on the
        // next line is not sent before a handler is there.
        TestHost.RunUntil(() => UIEventListener.Get(button.gameObject).onClick != null, 5);
        UICamera.Notify(button.gameObject, "OnClick", null);
    }

    [Fact]
    public void FirstRunDownloadsTheBaseResourcesAndShowsTheGuide()
    {
        TestHost.Reset();
        FirstRun();
        Assert.Equal("main", Application.loadedLevelName);
        foreach (string line in ServerList())
            Assert.True(File.Exists(Path.Combine(TestHost.ResFolder, line.Split(',')[0])), line);
        // The local version.txt must hold the served entries in the same order; blank local lines
        // are ignored, since the served list is already filtered to comma lines.
        Assert.Equal(ServerList(), File.ReadAllLines(Path.Combine(TestHost.ResFolder, "version.txt")).Where(l => l.Length > 0));
        // The update records the day as a short date string, the same format the due-day theory
        // writes back.
        Assert.Equal(DateTime.Now.ToShortDateString(), PlayerPrefs.GetString(Constance.RecordUpdateDay));
        Assert.NotNull(GameManager.CCObj);
    }

    [Fact]
    public void TheGuidesRegisterButtonStoresHideGuideAndShowsTheLogin()
    {
        TestHost.Reset();
        FirstRun();
        TapGuideRegister();
        TestHost.RunUntil(() => UILoginPanel._instance != null);
        Assert.Equal("1", PlayerPrefs.GetString(Constance.HideGuide));
        Assert.True(UIGuidePanel.Instance == null);
    }

    [Fact]
    public void SecondRunTheSameDaySkipsTheUpdateAndShowsTheLogin()
    {
        string data = TestHost.Reset();
        FirstRun();
        TapGuideRegister();
        TestHost.RunUntil(() => UILoginPanel._instance != null);

        TestHost.Reset(data);
        // Both flags are or-ed in every frame, so a ResUpdate or a download scene that shows up
        // only briefly still counts.
        bool updated = false, downloadScene = false;
        TestHost.StartUntil(() =>
        {
            updated |= UnityEngine.Object.FindObjectOfType<ResUpdate>() != null;
            downloadScene |= Application.loadedLevelName == "download";
            return UILoginPanel._instance != null;
        });
        Assert.False(updated || downloadScene);
        Assert.Equal("main", Application.loadedLevelName);
    }

    [Theory]
    [InlineData(-1, true)]
    [InlineData(1, true)]
    [InlineData(0, false)]
    public void AnUpdateIsDueOnADayOtherThanTheLastUpdate(int daysFromToday, bool due)
    {
        string data = TestHost.Reset();
        FirstRun();
        PlayerPrefs.SetString(Constance.RecordUpdateDay, DateTime.Now.AddDays(daysFromToday).ToShortDateString());

        TestHost.Reset(data);
        bool updated = false;
        TestHost.StartUntil(() =>
        {
            updated |= UnityEngine.Object.FindObjectOfType<ResUpdate>() != null;
            return UIGuidePanel.Instance != null;
        });
        Assert.Equal(due, updated);
    }

    [Fact]
    public void TheUpdateFetchesOnlyFilesWhoseVersionChanged()
    {
        string data = TestHost.Reset();
        FirstRun();
        string versions = Path.Combine(TestHost.ResFolder, "version.txt");
        string changed = "CC/CC.assetbundle", same = "changjing/changjing.assetbundle";
        // Sets the CC bundle's local version from 1 to 0 and deletes the file; the changjing
        // bundle is deleted with its version left as served.
        File.WriteAllText(versions, File.ReadAllText(versions).Replace(changed + ",1", changed + ",0"));
        File.Delete(Path.Combine(TestHost.ResFolder, changed));
        File.Delete(Path.Combine(TestHost.ResFolder, same));
        // Clearing the recorded day makes the second start run the update even though it is the
        // same day.
        PlayerPrefs.DeleteKey(Constance.RecordUpdateDay);

        TestHost.Reset(data);
        TestHost.StartUntil(() => UIGuidePanel.Instance != null);
        Assert.True(File.Exists(Path.Combine(TestHost.ResFolder, changed)));
        // A file whose version still matches is not fetched again, even though it is missing on
        // disk.
        Assert.False(File.Exists(Path.Combine(TestHost.ResFolder, same)));
        Assert.Contains(changed + ",1", File.ReadAllLines(versions));
    }

    [Fact]
    public void OfflineOnFirstInstallTheAppAsksForTheNetwork()
    {
        TestHost.Reset();
        // Set after Reset and before the start, so the first launch already finds no network.
        Application.internetReachability = NetworkReachability.NotReachable;
        TestHost.StartUntil(() => TestHost.Tip() != null, 300);
        Assert.Equal("请打开网络后再试", TestHost.Tip());
        Assert.Equal("splash", Application.loadedLevelName);
    }

    [Fact]
    public void WithTheServerDownTheUpdateTellsToOpenTheNetwork()
    {
        TestHost.Reset();
        Environment.SetEnvironmentVariable("APP_SERVER", "http://127.0.0.2");
        try
        {
            TestHost.StartUntil(() => TestHost.Tip() != null, 300);
        }
        finally
        {
            // The finally restores the address set in TestHost's static constructor, so later
            // tests reach the served files even when this one fails.
            Environment.SetEnvironmentVariable("APP_SERVER", "http://127.0.0.1");
        }
        Assert.Equal("请打开网络", TestHost.Tip());
        Assert.False(File.Exists(Path.Combine(TestHost.ResFolder, "version.txt")));
    }

    [Fact]
    public void UpkPacksUnpackTheirFilesAndSkipPathsOutsideTheFolder()
    {
        string dir = TestHost.Reset();
        // outDir ends in '/', since the asserts below join paths to it by plain concatenation.
        string pack = Path.Combine(dir, "pack.upk"), outDir = Path.Combine(dir, "out") + "/";
        var files = new[] { ("a/one.txt", "first"), ("../escape.txt", "bad"), ("two.txt", "second") };
        using (var w = new BinaryWriter(File.Create(pack)))
        {
            var paths = files.Select(f => System.Text.Encoding.UTF8.GetBytes(f.Item1)).ToArray();
            // The pack holds an int count, then per file four ints (index, data start, size, path
            // length) and the path bytes, then all contents. Data starts at 4 + the sum of (16 +
            // path length): paths of 9, 13 and 7 bytes give 4 + 25 + 29 + 23 = 81, so 'first' sits
            // at 81, 'bad' at 86 and 'second' at 89.
            int start = 4 + paths.Sum(p => 16 + p.Length);
            w.Write(files.Length);
            for (int i = 0; i < files.Length; i++)
            {
                int size = System.Text.Encoding.UTF8.GetByteCount(files[i].Item2);
                w.Write(i); w.Write(start); w.Write(size); w.Write(paths[i].Length); w.Write(paths[i]);
                start += size;
            }
            foreach (var f in files) w.Write(System.Text.Encoding.UTF8.GetBytes(f.Item2));
        }
        UPKExtra.ExtraUPK(pack, outDir, null);
        Assert.Equal("first", File.ReadAllText(outDir + "a/one.txt"));
        Assert.Equal("second", File.ReadAllText(outDir + "two.txt"));
        // The ../ entry would land in the parent of outDir; it must not be written there, while
        // the entries around it still unpack.
        Assert.False(File.Exists(Path.Combine(dir, "escape.txt")));
    }
}

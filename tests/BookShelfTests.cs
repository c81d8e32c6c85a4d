// The bookshelf and each book's download (ResUpdate for a book's folder, the download prompt, the stall
// panel), the animal-pack list sync, the model pose store and the debug scripts.
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;

/// <summary>
/// xUnit builds a new instance of this class for each test and disposes it afterwards, so Dispose
/// runs after every test. That clears the two GameManager statics the tests change before the next
/// test's reset.
/// </summary>
public class BookShelfTests : IDisposable
{
    /// <summary>The app's statics that a book's tap or the back button set, back as a new start has them.</summary>
    public void Dispose()
    {
        GameManager.assetType = AssetType.NONE;
        GameManager.isWanYiWan = false;
    }

    /// <summary>
    /// These are the first row's two slots. The tests below expect the first unlocked book in the
    /// first slot and the second in the next, so MagicZoo lands in book1 and MagicDinosaur in
    /// book2.
    /// </summary>
    const string Slot1 = "Scroll View/row1/book1", Slot2 = "Scroll View/row1/book2";

    /// <summary>The start's first run (the base resources), then the given books unlocked, past the first install.</summary>
    static void FirstRun(params string[] unlocked)
    {
        TestHost.Reset();
        TestHost.StartUntil(() => UIGuidePanel.Instance != null);
        PlayerPrefs.SetInt(Constance.isFristInstall, 1);
        // Each key set to 1 unlocks one book. Called with no keys, the shelf has nothing to show,
        // which the empty-shelf Mall row relies on.
        foreach (string key in unlocked)
            PlayerPrefs.SetInt(key, 1);
    }

    /// <summary>Loads the bookshelf scene. Its panel's prefab is art (missing), so the test gives the
    /// blank panel what the prefab holds before it starts: the buttons and, under "Scroll View", a first
    /// child and five rows of two hidden book slots.</summary>
    static Transform OpenShelf()
    {
        Application.LoadLevel(SceneName.BookShelft);
        TestHost.RunUntil(() => Object.FindObjectOfType<UIBookShelfPanel>() != null);
        Transform panel = Object.FindObjectOfType<UIBookShelfPanel>().transform;
        // These lookups run before the panel's start so the host gives the panel these children.
        // Their results are not kept.
        panel.Find("backBtn");
        panel.Find("unlockBtn");
        // The loop covers rows 0 through 5 inclusive, so six rows, with two slots in each.
        for (int row = 0; row <= 5; row++)
            foreach (string slot in new[] { "book1", "book2" })
            {
                GameObject book = panel.Find("Scroll View/row" + row + "/" + slot).gameObject;
                // The sprite name is cleared so the later sprite-name asserts only see what the
                // panel itself assigns.
                book.GetComponent<UISprite>().spriteName = "";
                // The slot is hidden so that activeSelf afterwards tells which slots the panel
                // filled.
                book.SetActive(false);
            }
        panel.Find("Scroll View/row1/Nullproduct").gameObject.SetActive(false);
        // Waits, within the limit of 5, until the back button has a click handler. That shows the
        // panel's start has wired its buttons.
        TestHost.RunUntil(() => UIEventListener.Get(panel.Find("backBtn").gameObject).onClick != null, 5);
        return panel;
    }

    static void Tap(Transform button)
    {
        // A click sent before the handler is attached would be lost, so the tap waits for it
        // first. The click then goes through UICamera.Notify as an OnClick message.
        TestHost.RunUntil(() => UIEventListener.Get(button.gameObject).onClick != null, 5);
        UICamera.Notify(button.gameObject, "OnClick", null);
    }

    static Transform Prompt()
    {
        // Returns once a UIDownLoadPanel exists, so callers can look up its yes and no buttons.
        TestHost.RunUntil(() => Object.FindObjectOfType<UIDownLoadPanel>() != null);
        return Object.FindObjectOfType<UIDownLoadPanel>().transform;
    }

    static string Book(string folder, string file = "")
    {
        // With the default empty file name the result is the book's folder itself.
        return Path.Combine(TestHost.ResFolder, folder, file);
    }

    [Fact]
    public void TheShelfShowsTheUnlockedBooksMarksThoseNotDownloadedAndBackGoesToMain()
    {
        // Three books are unlocked but only MagicZoo is marked downloaded. That lets one run check
        // a downloaded slot, a not-downloaded slot and a book left off the shelf.
        FirstRun(Constance.MagicZoo_UnLock, Constance.MagicDinosaur_UnLock, Constance.RainDrop_Unlock);
        PlayerPrefs.SetInt(Constance.MagicZoo_FinishDownload, 1);
        Transform panel = OpenShelf();
        UISprite zoo = panel.Find(Slot1).GetComponent<UISprite>(), dinosaur = panel.Find(Slot2).GetComponent<UISprite>();
        // The download marker is added to the dinosaur slot as a child, so the asserts wait until
        // it appears.
        TestHost.RunUntil(() => dinosaur.transform.childCount > 0);

        Assert.Equal(new[] { "magiczoo", "magicdinosaur" }, new[] { zoo.spriteName, dinosaur.spriteName });
        Assert.True(zoo.gameObject.activeSelf && dinosaur.gameObject.activeSelf);
        Assert.Equal(Color.white, zoo.color);
        Assert.Equal(0, zoo.transform.childCount);
        Assert.Equal("downloadBtn(Clone)", dinosaur.transform.GetChild(0).name);
        // A not-downloaded book is tinted, while the downloaded one keeps plain white.
        Assert.NotEqual(Color.white, dinosaur.color);
        Assert.False(panel.Find("Scroll View/row2/book1").gameObject.activeSelf); // RainDrop is not shelved on Android

        Tap(panel.Find("backBtn"));
        TestHost.RunUntil(() => Application.loadedLevelName == SceneName.Main);
        // Back to Main sets this flag; Dispose clears it again.
        Assert.True(GameManager.isWanYiWan);
    }

    [Fact]
    public void TappingABookOnlineDownloadsItsFilesAfterThePromptAndOpensItsScene()
    {
        FirstRun(Constance.MagicFruitsEnglish_Unlock);
        Tap(OpenShelf().Find(Slot1));
        Tap(Prompt().Find("yesBtn"));
        TestHost.RunUntil(() => Application.loadedLevelName == SceneName.MagicFruitsEnglish);

        // This is the server's copy of the book's list. The saved list must match it line for
        // line.
        string[] list = File.ReadAllLines(Path.Combine(AppContext.BaseDirectory, "files/HiCC/Android/MagicFruitsEnglish/version.txt"));
        Assert.Equal(list, File.ReadAllLines(Book("MagicFruitsEnglish", "version.txt")));
        // The first comma-separated field of each line is a file name. Lines starting with
        // "targets" are checked separately below.
        foreach (string line in list.Where(l => !l.StartsWith("targets")))
            Assert.True(File.Exists(Book("MagicFruitsEnglish", line.Split(',')[0])), line);
        // The server's targets.json.txt is stored as targets.json, where the book reads it.
        Assert.True(File.Exists(Book("MagicFruitsEnglish", "targets.json")));
        Assert.False(File.Exists(Book("MagicFruitsEnglish", "targets.json.txt")));
        Assert.Equal(1, PlayerPrefs.GetInt(Constance.MagicFruitsEnglish_FinishDownload));

        // Nothing changed on the server: the book's scene opens at once.
        bool prompted = false;
        Tap(OpenShelf().Find(Slot1));
        TestHost.RunUntil(() =>
        {
            prompted |= Object.FindObjectOfType<UIDownLoadPanel>() != null;
            return Application.loadedLevelName == SceneName.MagicFruitsEnglish;
        });
        Assert.False(prompted);
    }

    [Theory]
    [InlineData("MagicFruitsEnglish", 1, "MagicFruitsEnglish")]
    [InlineData("MagicFruitsEnglish", 0, "bookShelf")]
    [InlineData("MagicMat", 1, "recognition")]
    [InlineData("MagicMat", 0, "bookShelf")]
    public void NoOnTheDownloadPromptOpensTheBookOnlyIfItWasDownloaded(string book, int downloaded, string scene)
    {
        FirstRun(book == "MagicMat" ? Constance.MagicMat_UnLock : Constance.MagicFruitsEnglish_Unlock);
        // Rows set the flag to 1 or 0, so "No" either opens the book or stays on the shelf.
        PlayerPrefs.SetInt(book + "_FinishDownload", downloaded);
        Tap(OpenShelf().Find(Slot1));
        Transform prompt = Prompt();
        Tap(prompt.Find("noBtn"));
        // Unity's == is true for a destroyed object, so the wait ends when the prompt is closed or
        // the scene changes.
        TestHost.RunUntil(() => prompt == null || Application.loadedLevelName != SceneName.BookShelft);
        Assert.Equal(scene, Application.loadedLevelName);
        // With no version.txt, no download ran after "No".
        Assert.False(File.Exists(Book(book, "version.txt")));
    }

    [Theory]
    [InlineData(1, "recognition", null)]
    [InlineData(0, "bookShelf", "请打开网络再试")]
    public void OfflineATappedBookOpensIfDownloadedElseTellsToOpenTheNetwork(int downloaded, string scene, string tip)
    {
        FirstRun(Constance.MagicZoo_UnLock);
        PlayerPrefs.SetInt(Constance.MagicZoo_FinishDownload, downloaded);
        Transform panel = OpenShelf();
        // Going offline after the shelf has opened lets the shelf load as usual. Only the tap sees
        // no network.
        Application.internetReachability = NetworkReachability.NotReachable;
        Tap(panel.Find(Slot1));
        TestHost.RunUntil(() => TestHost.Tip() != null || Application.loadedLevelName != SceneName.BookShelft, 30);
        Assert.Equal(scene, Application.loadedLevelName);
        // In the downloaded row no tip is shown, so the expected value is null.
        Assert.Equal(tip, TestHost.Tip());
        // Offline, the tap never creates a ResUpdate, whichever row runs.
        Assert.Null(Object.FindObjectOfType<ResUpdate>());
    }

    /// <summary>A server on 127.0.0.3 whose book lists one UPK pack and holds the pack until released.</summary>
    sealed class StallingServer : IDisposable
    {
        /// <summary>
        /// Requests reach this listener; the event below holds the pack's answer until Release or
        /// Dispose.
        /// </summary>
        readonly HttpListener listener = new HttpListener();
        readonly ManualResetEventSlim released = new ManualResetEventSlim();

        public StallingServer()
        {
            // A single prefix, so every request to this host and port comes to this listener.
            listener.Prefixes.Add("http://127.0.0.3:8085/");
            listener.Start();
            // Each request is answered on a pool thread. That way a pack request held at the gate
            // does not block the list request behind it.
            new Thread(() =>
            {
                // GetContext throws once the listener is closed, which ends this loop.
                try { while (true) { HttpListenerContext c = listener.GetContext(); ThreadPool.QueueUserWorkItem(_ => Answer(c)); } }
                catch (Exception) { } // closed
            }) { IsBackground = true }.Start();
        }

        void Answer(HttpListenerContext c)
        {
            // Every request except the pack gets this list: one entry, pack.zip, with version 1.
            byte[] body = Encoding.UTF8.GetBytes("pack.zip,1\n");
            if (c.Request.Url.AbsolutePath.EndsWith("pack.zip"))
            {
                // Pack requests block here until Release or Dispose sets the event.
                released.Wait();
                byte[] path = Encoding.UTF8.GetBytes("res/a.txt"), data = Encoding.UTF8.GetBytes("unpacked");
                var pack = new MemoryStream();
                var w = new BinaryWriter(pack);
                // BinaryWriter writes each int as four little-endian bytes. The pack holds 1, 0,
                // then 20 plus the path length (29 for the 9-byte "res/a.txt"), the data length,
                // the path length, the path bytes and the data bytes.
                w.Write(1); w.Write(0); w.Write(20 + path.Length); w.Write(data.Length); w.Write(path.Length); w.Write(path); w.Write(data);
                body = pack.ToArray();
            }
            try { c.Response.OutputStream.Write(body, 0, body.Length); c.Response.Close(); }
            catch (Exception) { } // the listener was closed
        }

        public void Release() { released.Set(); }
        /// <summary>
        /// The event is set before the listener closes, so a handler still waiting wakes and its
        /// write fails into the catch.
        /// </summary>
        public void Dispose() { released.Set(); listener.Close(); }
    }

    [Theory]
    [InlineData(true)]
    [InlineData(false)]
    public void AStalledDownloadShowsTheErrorPanelWhoseRetryResumesItOrTheStopButtonSkipsIt(bool retry)
    {
        FirstRun(Constance.MagicZoo_UnLock);
        Transform panel = OpenShelf();
        using (var server = new StallingServer())
        {
            // The app reads its server from APP_SERVER. The finally block puts back the value the
            // other tests use.
            Environment.SetEnvironmentVariable("APP_SERVER", "http://127.0.0.3");
            try
            {
                Tap(panel.Find(Slot1));
                Tap(Prompt().Find("yesBtn"));
                TestHost.RunUntil(() => Application.loadedLevelName == SceneName.DownLoad);
                Time.timeScale = 100; // the 60 s without progress pass in a few frames
                TestHost.RunUntil(() => GameObject.Find("UI Root/UINetWordErrorPanel(Clone)") != null);
                Time.timeScale = 1;
                // The pack is released before the button is tapped, so a retry gets the full pack.
                server.Release();
                Tap(retry ? GameObject.Find("UI Root/UINetWordErrorPanel(Clone)/retryBtn").transform : GameObject.Find("UI Root/stopBtn").transform);
                TestHost.RunUntil(() => Application.loadedLevelName != SceneName.DownLoad);
            }
            finally
            {
                Environment.SetEnvironmentVariable("APP_SERVER", "http://127.0.0.1");
            }
        }
        Assert.Equal(retry ? "recognition" : "bookShelf", Application.loadedLevelName);
        // Only the retry row unpacks res/a.txt with its content, and in neither row is the
        // downloaded pack.zip left on disk.
        Assert.Equal(retry, File.Exists(Book("MagicZoo", "res/a.txt")) && File.ReadAllText(Book("MagicZoo", "res/a.txt")) == "unpacked");
        Assert.False(File.Exists(Book("MagicZoo", "pack.zip")));
        Assert.Equal(retry ? 1 : 0, PlayerPrefs.GetInt(Constance.MagicZoo_FinishDownload));
        // version.txt is written only when the download completes, so it exists only in the retry
        // row.
        Assert.Equal(retry, File.Exists(Book("MagicZoo", "version.txt")));
    }

    [Fact]
    public void TheUnlockButtonAsksToLogInWhenLoggedOut()
    {
        FirstRun(Constance.MagicZoo_UnLock);
        Tap(OpenShelf().Find("unlockBtn"));
        TestHost.RunUntil(() => Object.FindObjectOfType<UILoginPopupPanel>() != null);
        Assert.Equal(SceneName.BookShelft, Application.loadedLevelName);
    }

    [Theory]
    [InlineData("unlockBtn", true, "BarCodeScanner", null)]
    [InlineData("unlockBtn", false, "bookShelf", "当前状态未联网无法使用!")]
    [InlineData("Scroll View/row1/Nullproduct", true, "Mall", null)]
    public void TheUnlockButtonLoggedInOpensTheScannerAndTheEmptyShelfOpensTheMall(string button, bool online, string scene, string tip)
    {
        FirstRun();
        // A stored "1" under isLogin counts as logged in, so the unlock button skips the login
        // popup.
        PlayerPrefs.SetString("isLogin", "1");
        Transform panel = OpenShelf();
        if (!online)
            Application.internetReachability = NetworkReachability.NotReachable;
        Tap(panel.Find(button));
        // The wait ends on a tip or a scene change, with a limit of 30.
        TestHost.RunUntil(() => TestHost.Tip() != null || Application.loadedLevelName != SceneName.BookShelft, 30);
        Assert.Equal(scene, Application.loadedLevelName);
        Assert.Equal(tip, TestHost.Tip());
        Assert.Null(Object.FindObjectOfType<UILoginPopupPanel>());
    }

    [Fact]
    public void TheEmptySceneGoesOnToRainDrop()
    {
        TestHost.Reset();
        Application.LoadLevel(SceneName.Empty);
        TestHost.RunUntil(() => Application.loadedLevelName == SceneName.RainDrop, 60);
    }

    [Fact]
    public void TheAnimalPackSyncListsThePacksChangedOrMissingLocally()
    {
        TestHost.Reset();
        // An empty object with this name exists before the sync component starts.
        new GameObject("GameManager");
        Directory.CreateDirectory(Path.GetDirectoryName(ManagerXML.configfilePath));
        // The local file lists two packs, land and sky, each at version 1.
        File.WriteAllText(ManagerXML.configfilePath, "<Files><File AnimalVersion=\"land\" versionID=\"1\" DownUrl=\"l\" />"
            + "<File AnimalVersion=\"sky\" versionID=\"1\" DownUrl=\"s\" /></Files>");
        new GameObject("loadConfigFile").AddComponent<loadConfigFile>();
        // Waits until the sync has built its download list.
        TestHost.RunUntil(() => ManagerXML._instanceManagerXML != null && ManagerXML._instanceManagerXML.downlist.Count > 0);

        string pack = "http://192.168.190.246/android/{0}.assetbundle";
        // The list is land, dinosaur, insect and ocean, in that order. Sky, which the file lists,
        // is not in it; land, which it also lists, is.
        Assert.Equal(new[] { "land", "dinosaur", "insect", "ocean" }.Select(p => string.Format(pack, p)), ManagerXML._instanceManagerXML.downlist);
        // downfileList maps a pack's name to its URL.
        Assert.Equal(string.Format(pack, "land"), ManagerXML.downfileList["land"]);
    }

    [Fact]
    public void AModelPoseIsCreatedUpdatedAndReadByNameAndId()
    {
        TestHost.Reset();
        // The book name picks the pose file, here magiczoomy.xml. It is deleted first so the test
        // starts without saved poses.
        my_xml.BookName = "magiczoo";
        File.Delete(FenlelixGameManager.transformSavePath + "magiczoomy.xml");
        Transform model = new GameObject("laohu").transform;
        model.localPosition = new Vector3(1, 2, 3);
        model.localScale = new Vector3(2, 2, 2);
        // The same model is saved under ids 0 and 1. Saving id 0 again after the move replaces its
        // entry and leaves id 1 as it was.
        my_xml.createXml(model, 0);
        my_xml.createXml(model, 1);
        model.localPosition = new Vector3(4, 5, 6);
        my_xml.createXml(model, 0);

        // The result is position, rotation and scale in that order; the rotation stays zero since
        // it was never set.
        Assert.Equal(new[] { new Vector3(4, 5, 6), Vector3.zero, new Vector3(2, 2, 2) }, my_xml.getTransformByName("laohu", 0));
        Assert.Equal(new Vector3(1, 2, 3), my_xml.getTransformByName("laohu", 1)[0]);
        // An unknown name gives an empty result rather than null.
        Assert.Empty(my_xml.getTransformByName("zhu", 0));
    }

    [Fact]
    public void TheQueueDownloaderFetchesTheQueuedFiles()
    {
        TestHost.Reset();
        httpDownFile._needDownFile.Add("version.txt");
        new GameObject("httpDownFile").AddComponent<httpDownFile>().downFile();
        // SpinWait polls wall time, up to 10 s, because the queue empties on other threads and not
        // over frames.
        Assert.True(SpinWait.SpinUntil(() => httpDownFile._needDownFile.Count == 0, 10000)); // on the helper's threads
        // HttpHelper saves under the data folder by the whole URL it was given.
        string saved = Application.persistentDataPath + "/https://203.0.113.10/App/IOS/version.txt";
        Assert.Equal(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "files", "App", "IOS", "version.txt")), File.ReadAllText(saved));
    }

    [Fact]
    public void TheDebugBundleLoaderShowsTheRegisterPanels()
    {
        FirstRun();
        // The component alone loads the bundles; the test only waits for the panels it creates
        // under UI Root.
        new GameObject("testloadAB").AddComponent<testloadAB>();
        TestHost.RunUntil(() => GameObject.Find("UI Root/findPassWord(Clone)") != null);
        Assert.NotNull(GameObject.Find("UI Root/register(Clone)").GetComponent<register>());
        Assert.NotNull(GameObject.Find("UI Root/loginPanel(Clone)"));
    }

    [Fact]
    public void EscapeOnTheStatScreenGoesToMain()
    {
        TestHost.Reset();
        new GameObject("testStatcmac").AddComponent<testStatcmac>();
        Input.PressKey(KeyCode.Escape);
        // One frame with Escape held lets the component see the key before it is released.
        Host.Step();
        Input.ReleaseKey(KeyCode.Escape);
        TestHost.RunUntil(() => Application.loadedLevelName == SceneName.Main, 5);
        Assert.True(GameManager.isWanYiWan);
    }
}

// The host's part of each scene: the engine would load these objects from the scene files, which are
// not written. Only the root objects the code finds by name and the scene's entry scripts are made.
using UnityEngine;

/// <summary>
/// Each case builds its scene's root objects in order. Under Unity's rules AddComponent runs a
/// script's Awake at once, so objects a script looks up by name or tag are created before that
/// script is added. Each helper below makes a new object on every call, so calling one twice in a
/// case gives two objects of that name.
/// </summary>
public static class Scenes
{
    /// <summary>The first scene in the build.</summary>
    public const string First = "splash";

    /// <summary>The scene-start hook: makes the named scene's objects and entry scripts.</summary>
    public static void Start(string scene)
    {
        // Names match case-sensitively; a scene name with no case makes no objects at all.
        switch (scene)
        {
            // The UI root, the main camera and the GameManager come before Startup, so they
            // already exist when Startup is added.
            case "splash":
                UiRoot();
                Cameras();
                Manager();
                new GameObject("Startup").AddComponent<Startup>();
                break;
            case "download":
                GameObject root = UiRoot();
                // stopBtn sits under the UI root and gets a BoxCollider, which gives the UI
                // camera's raycast something to hit.
                GameObject stop = new GameObject("stopBtn");
                stop.transform.parent = root.transform;
                stop.AddComponent<BoxCollider>();
                Cameras();
                Manager();
                new GameObject("ResUpdate").AddComponent<ResUpdate>();
                break;
            case "main":
                UiRoot();
                Cameras();
                // An empty object whose only purpose is to be found by its name.
                new GameObject("lihePosition");
                // SoundManage and RegisterManager go on the same object as the GameManager script,
                // so a GetComponent on that object reaches all three.
                GameObject manager = Manager();
                manager.AddComponent<SoundManage>();
                manager.AddComponent<RegisterManager>();
                Entry<TipsManager>("TipsManager");
                // The three recognizers and the handler script share one object, so the handler
                // can reach the recognizers beside it.
                GameObject gestures = new GameObject("FigerGestures_event");
                gestures.AddComponent<TapRecognizer>();
                gestures.AddComponent<DragRecognizer>();
                gestures.AddComponent<SwipeRecognizer>();
                gestures.AddComponent<FigerGestures_event>();
                break;
            case "cceat":
                // This scene has no UI root or cameras, only the manager with sound and its entry
                // script.
                Manager().AddComponent<SoundManage>();
                Entry<CCEat>("CCEat");
                break;
            case "dial":
                Manager().AddComponent<SoundManage>();
                Entry<Dial>("Dial");
                break;
            case "paopao":
                UiRoot();
                Manager().AddComponent<SoundManage>();
                new GameObject("LoadBubblePanel").AddComponent<LoadBubblePanel>();
                break;
            case "arleyuan":
                UiRoot();
                // The EasyAR object is a child of an "easyar" root and starts inactive, so it does
                // nothing until something activates it.
                GameObject parkEasyAR = new GameObject("EasyAR");
                parkEasyAR.transform.parent = new GameObject("easyar").transform;
                parkEasyAR.SetActive(false);
                Manager().AddComponent<SoundManage>();
                // Entry returns the script, so its carousel fields can be filled in right after.
                UIARLeYuanPanel park = Entry<UIARLeYuanPanel>("UIARLeYuanPanel");
                // The carousel is one hierarchy: the scroll view (with its panel) holds the grid, which is centred on.
                Transform view = park.transform.Find("Scroll View");
                // The panel is added to the scroll view's object before the UIScrollView, so the
                // scroll view finds a panel beside it when added.
                view.gameObject.AddComponent<UIPanel>();
                park.m_UIScrollView = view.gameObject.AddComponent<UIScrollView>();
                // Grid is looked up under the scroll view, and the centring component goes on the
                // grid's own object.
                park.m_UIGrid = view.Find("Grid").gameObject.AddComponent<UIGrid>();
                park.m_CenterOnChild = park.m_UIGrid.gameObject.AddComponent<UICenterOnChild>();
                break;
            case "Mall":
                Entry<UIMallPanel>("UIMallPanel");
                break;
            case "GalsaRio":
                // UiRoot must come before Hud: Hud finds "UI Root" by name to parent the HUD.
                UiRoot();
                Cameras();
                new GameObject("bj").AddComponent<UITexture>();
                new GameObject("videoGo");
                Hud().AddComponent<GalsaRioGameMainUI>();
                new GameObject("EasyAR").AddComponent<GalsaRioInitEasyAR>();
                break;
            case "RainDrop":
                UiRoot();
                Cameras();
                new GameObject("bj").AddComponent<UITexture>();
                GameObject videoGo = new GameObject("VideoGo");
                // All four recognizers and RainDropGestureOperation share VideoGo, the object the
                // HUD gets as ui.VideoGo.
                foreach (System.Type recognizer in new[] { typeof(TapRecognizer), typeof(DragRecognizer), typeof(PinchRecognizer), typeof(SwipeRecognizer) })
                    videoGo.AddComponent(recognizer);
                videoGo.AddComponent<RainDropGestureOperation>();
                GameObject video = new GameObject("VideoPlayer");
                video.transform.parent = videoGo.transform;
                video.AddComponent<EasyAR.VideoPlayerBehaviour>();
                video.AddComponent<RainDropVideoController>();
                GameObject hud = Hud();
                // The HUD's child objects are looked up by name and stored on the UI script, so
                // they are in place before the script needs them.
                RainDropGameMainUI ui = hud.AddComponent<RainDropGameMainUI>();
                ui.Watch = hud.transform.Find("watch").gameObject;
                ui.Listen = hud.transform.Find("listen").gameObject;
                ui.RealityPanel = hud.transform.Find("reality").gameObject;
                ui.VideoGo = videoGo.transform;
                GameObject easyAR = new GameObject("EasyAR");
                // EasyAR starts inactive; its CameraDevice child is added below it.
                easyAR.SetActive(false);
                easyAR.AddComponent<RainyInitEasyAR>();
                GameObject cameraDevice = new GameObject("CameraDevice");
                cameraDevice.transform.parent = easyAR.transform;
                cameraDevice.AddComponent<EasyAR.CameraDeviceBehaviour>();
                GameObject start = new GameObject("StartRainDrop");
                start.SetActive(false);
                StartRainDrop startRainDrop = start.AddComponent<StartRainDrop>();
                startRainDrop.EasyAR = easyAR;
                startRainDrop.VideoPlayer = video.GetComponent<EasyAR.VideoPlayerBehaviour>();
                start.SetActive(true);
                break;
            case "bookShelf":
                UiRoot();
                Manager().AddComponent<SoundManage>();
                new GameObject("bookShelfStarup").AddComponent<bookShelfStarup>();
                break;
            case "empty":
                new GameObject("EmptyScene").AddComponent<EmptyScene>();
                break;
            case "recognition":
            case "magicDinosaur":
            case "AR":
            {
                // The UI root is kept because only the "AR" scene needs it, to parent the loading
                // bar.
                GameObject uiRoot = UiRoot();
                Metaio();
                // One GameManager carries the shared script and then the scene's own logic, picked
                // by scene name.
                GameObject book = Manager();
                book.AddComponent<ShareGame>();
                if (scene == "recognition") book.AddComponent<GameLogic>();
                else if (scene == "magicDinosaur") book.AddComponent<MagicDinosaurGameLogic>();
                else LoadingBar(book.AddComponent<LoadingAssetBundle>(), uiRoot);
                break;
            }
            // Models and its cube objects are empty objects found by name. GameManager here is a
            // bare object with ShareGame, not the Manager() object with an AudioSource.
            case "Coloring3D":
                UiRoot();
                Cameras();
                Named("Models", "modelmask", "cube1", "cube2", "cube3", "cube4");
                new GameObject("Directional Light").AddComponent<Light>();
                new GameObject("GameManager").AddComponent<ShareGame>();
                new GameObject("FenlelixGameLogic").AddComponent<FenlelixGameLogic>();
                break;
            case "CloudAR":
                UiRoot();
                Cameras();
                Named("LostModels", "cube1", "cube2", "cube3", "cube4");
                new GameObject("Directional Light").AddComponent<Light>();
                // The camera, tracker, cloud recognizer and CloudARRecognizer share one object;
                // CloudARRecognizer finds the recognizer and tracker with FindObjectOfType, so
                // they must exist in the scene.
                GameObject cloudEasyAR = new GameObject("EasyAR");
                cloudEasyAR.AddComponent<EasyAR.CameraDeviceBehaviour>();
                cloudEasyAR.AddComponent<EasyAR.ImageTrackerBehaviour>();
                cloudEasyAR.AddComponent<EasyAR.CloudRecognizerBehaviour>();
                cloudEasyAR.AddComponent<CloudARRecognizer>();
                GameObject cloudAR = new GameObject("CloudARLogic");
                cloudAR.AddComponent<AudioSource>();
                cloudAR.AddComponent<CloudARLogic>();
                cloudAR.AddComponent<CloudARPlaySound>();
                new GameObject("SceneMgr").AddComponent<SceneMgr>();
                break;
            case "loading":
                new GameObject("Loading").AddComponent<Loading>();
                break;
            case "BarCodeScanner":
                UiRoot();
                new GameObject("EasyAR").AddComponent<EasyAR.EasyARBehaviour>();
                GameObject scanner = new GameObject("BarCodeScanner");
                scanner.AddComponent<BarCodeScannerStarup>();
                scanner.AddComponent<ARIsEasyBehaviour>();
                break;
            case "MagicFruitsEnglish":
                UiRoot();
                Cameras();
                new GameObject("EasyAR").AddComponent<initEasyAR>();
                new GameObject("GameManager").AddComponent<MagicFruitsEnglishGameLogic>();
                break;
            case "QiTianZhen":
                UiRoot();
                Cameras();
                // These two scripts are added through Host.AddScript, as in Entry, rather than
                // plain AddComponent.
                Host.AddScript<LANNOTROGameManager>(new GameObject("GameManager"));
                Host.AddScript<QTZUIManager>(new GameObject("QTZUIManager"));
                new GameObject("EasyAR").AddComponent<LANNOTROInitEasyAR>();
                break;
            case "ThreeCountry":
                UiRoot();
                Cameras();
                foreach (string name in new[] { "mask", "mask1", "Model", "Lpos", "Rpos", "CardPlane", "videoGo", "GoParent" })
                    new GameObject(name);
                new GameObject("targetTex").AddComponent<UITexture>();
                new GameObject("SanGuoUI").AddComponent<SanGuoUI>();
                GameObject threeCountry = new GameObject("ThreeCountry");
                threeCountry.AddComponent<AudioSource>();
                threeCountry.AddComponent<GuoBaoFightController>();
                threeCountry.AddComponent<GuoBaoLoadConfig>();
                threeCountry.AddComponent<EasyAR.VideoPlayerBehaviour>().EnableAutoPlay = true; // nothing in code plays the opened video
                threeCountry.AddComponent<GameAnimationController>()._modelPos = GameObject.Find("Model");
                threeCountry.AddComponent<StartGuoBaoARGame>();
                threeCountry.AddComponent<GuoBaoARInitAR>();
                break;
        }
    }

    /// <summary>
    /// An entry script on its scene object. That object and what it holds are the scene's art, missing
    /// here: a blank placeholder that grows the children and components the script asks of it; the script
    /// comes with its inspector references.
    /// </summary>
    static T Entry<T>(string name) where T : Component
    {
        // Unity's Instantiate names the copy with a "(Clone)" suffix, so the name is set back;
        // other code finds the object by that name.
        GameObject go = (GameObject)Object.Instantiate(Host.Placeholder(name, null));
        go.name = name;
        return Host.AddScript<T>(go);
    }

    /// <summary>
    /// Each call makes a new "UI Root" holding a child "Camera" that carries both a Camera and
    /// NGUI's UICamera, which turns input on colliders into UI events.
    /// </summary>
    static GameObject UiRoot()
    {
        GameObject root = new GameObject("UI Root");
        root.AddComponent<UIRoot>();
        GameObject camera = new GameObject("Camera");
        camera.transform.parent = root.transform;
        camera.AddComponent<Camera>();
        camera.AddComponent<UICamera>();
        return root;
    }

    /// <summary>A book's HUD panel under "UI Root": its buttons and textures are art, so it is a blank placeholder that grows them.</summary>
    static GameObject Hud()
    {
        // If no "UI Root" exists, GameObject.Find returns null and .transform throws; every caller
        // calls UiRoot first.
        GameObject hud = (GameObject)Object.Instantiate(Host.Placeholder("GameMainUI", typeof(GameObject)));
        hud.transform.parent = GameObject.Find("UI Root").transform;
        return hud;
    }

    static void Cameras()
    {
        GameObject camera = new GameObject("3DCamera");
        // The MainCamera tag makes this the camera that Camera.main returns.
        camera.tag = "MainCamera";
        camera.AddComponent<Camera>();
        camera.AddComponent<AudioSource>();
    }

    // The metaio scenes: their camera (found by name; the main camera) and the trackers the models go under.
    static void Metaio()
    {
        // The metaio scenes use this camera, tagged as main, instead of the one Cameras makes.
        GameObject camera = new GameObject("MonoCamera");
        camera.tag = "MainCamera";
        camera.AddComponent<Camera>();
        GameObject trackers = new GameObject("metaioTrackerMangaer");
        // Makes three trackers, metaioTracker1 to metaioTracker3, under one parent object.
        for (int i = 1; i <= 3; i++)
        {
            GameObject tracker = new GameObject("metaioTracker" + i);
            tracker.transform.parent = trackers.transform;
            tracker.AddComponent<metaio.metaioTracker>();
        }
    }

    // The AR loading scene's bar (starting empty) and background, which the script's inspector fields point at.
    static void LoadingBar(LoadingAssetBundle loading, GameObject root)
    {
        // The bar and background are made here and placed on the script's fields under the UI
        // root. The bar starts at 0 so it shows as empty before any progress.
        loading._progressBar = new GameObject("progressBar").AddComponent<UIProgressBar>();
        loading._progressBar.value = 0;
        loading._progressBar.transform.parent = root.transform;
        loading.bg = new GameObject("bg").AddComponent<UITexture>();
        loading.bg.transform.parent = root.transform;
    }

    /// <summary>
    /// Each name becomes an empty root object with no components.
    /// </summary>
    static void Named(params string[] names)
    {
        foreach (string name in names)
            new GameObject(name);
    }

    static GameObject Manager()
    {
        // Every call makes a new GameManager with an AudioSource. Callers add their scene's
        // scripts to the returned object.
        GameObject manager = new GameObject("GameManager");
        manager.AddComponent<AudioSource>();
        manager.AddComponent<GameManager>();
        return manager;
    }
}

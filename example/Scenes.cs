// The host's part of each scene: the engine would load these objects from the scene files, which are
// not written. Only the root objects the code finds by name and the scene's entry scripts are made.
using UnityEngine;

public static class Scenes
{
    /// <summary>The first scene in the build.</summary>
    public const string First = "splash";

    /// <summary>The scene-start hook: makes the named scene's objects and entry scripts.</summary>
    public static void Start(string scene)
    {
        switch (scene)
        {
            case "splash":
                UiRoot();
                Cameras();
                Manager();
                new GameObject("Startup").AddComponent<Startup>();
                break;
            case "download":
                GameObject root = UiRoot();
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
                new GameObject("lihePosition");
                GameObject manager = Manager();
                manager.AddComponent<SoundManage>();
                manager.AddComponent<RegisterManager>();
                break;
            case "ThreeCountry":
                UiRoot();
                Cameras();
                foreach (string name in new[] { "mask", "mask1", "Model", "Lpos", "Rpos", "CardPlane", "videoGo", "GoParent" })
                    new GameObject(name);
                new GameObject("targetTex").AddComponent<UITexture>();
                new GameObject("SanGuoUI").AddComponent<SanGuoUI>();
                GameObject book = new GameObject("ThreeCountry");
                book.AddComponent<AudioSource>();
                book.AddComponent<GuoBaoFightController>();
                book.AddComponent<GuoBaoLoadConfig>();
                book.AddComponent<EasyAR.VideoPlayerBehaviour>().EnableAutoPlay = true; // nothing in code plays the opened video
                book.AddComponent<GameAnimationController>()._modelPos = GameObject.Find("Model");
                book.AddComponent<StartGuoBaoARGame>();
                book.AddComponent<GuoBaoARInitAR>();
                break;
        }
    }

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

    static void Cameras()
    {
        GameObject camera = new GameObject("3DCamera");
        camera.tag = "MainCamera";
        camera.AddComponent<Camera>();
        camera.AddComponent<AudioSource>();
    }

    static GameObject Manager()
    {
        GameObject manager = new GameObject("GameManager");
        manager.AddComponent<AudioSource>();
        manager.AddComponent<GameManager>();
        return manager;
    }
}

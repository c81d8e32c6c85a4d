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
                Prefab("TipsManager").AddComponent<TipsManager>();
                break;
            case "Mall":
                Prefab("UIMallPanel").AddComponent<UIMallPanel>();
                break;
        }
    }

    /// <summary>A scene object whose art is missing: a placeholder that grows the children its scripts find.</summary>
    static GameObject Prefab(string name)
    {
        GameObject go = (GameObject)Object.Instantiate(Host.Placeholder(name, typeof(GameObject)));
        go.name = name;
        return go;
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

/*
 * Loads asset bundle files from persistentDataPath and counts references to them. MyAssetBundleMgr
 * is a lazily created singleton on the main camera. It holds three dictionaries keyed by bundle
 * name: loaded bundles, their reference counts, and downloads in progress. MyAssetBundle.Load does
 * one of three things: returns a loaded instance and raises its count, joins a running download by
 * queuing its callback, or starts a WWW coroutine on the manager. When a download finishes, the
 * bundle moves into the loaded dictionary with its accumulated count, and all queued callbacks run
 * once. Unload frees a bundle at count zero, and destroying the manager unloads all loaded
 * bundles.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;

public class MyAssetBundleMgr : MonoBehaviour {

    public Dictionary<string, MyAssetBundle> AlreadyHadAssetBundle_DC = new Dictionary<string, MyAssetBundle>();
    /// <summary>
    /// Holds one count per bundle name. It starts at the number of Load calls made before the
    /// download finished.
    /// </summary>
    public Dictionary<string, int> ReferenceCount_DC = new Dictionary<string, int>();
    internal Dictionary<string, MyAssetBundle> Loading_DC = new Dictionary<string, MyAssetBundle>();

    private static MyAssetBundleMgr _inst;
    public static MyAssetBundleMgr init()
    {
        if (_inst == null)
        {
            
            // Needs Camera.main to exist.
            _inst =Camera.main. gameObject.AddComponent<MyAssetBundleMgr>();
            
        }
        return _inst;
    }

    

    void OnDestroy()
    {
        StopAllCoroutines();

        ReleaseAll();

        // Clearing _inst lets the next init() create a fresh manager.
        _inst = null;
    }

    public void ReleaseAll()
    {
        IEnumerator<MyAssetBundle> itor = AlreadyHadAssetBundle_DC.Values.GetEnumerator();

        while (itor.MoveNext())
        {
            // Unloads each loaded bundle but leaves the dictionaries untouched.
            itor.Current.Destroy();
        }
    }
}

public class MyAssetBundle
{
    string _assetBundleName;
    AssetBundle _assetBundle;

    MyAssetBundle(string assetName)
    {
        this._assetBundleName = assetName;
    }

    /// <summary>
    /// 加载资源
    /// </summary>
    /// <param name="path"></param>
    /// <param name="callback"></param>
    public static void Load(string path, Action<MyAssetBundle> callback)
    {
        // Every call creates a new instance. If the name is already loaded or loading, this
        // instance is dropped and the existing one serves the callback.
        MyAssetBundle temp = new MyAssetBundle(path);

        temp.register(path, callback);
    }

    event Action<MyAssetBundle> _callback;
    /// <summary>
    /// Starts at 1 for the Load that began the download. Two more Loads during the download raise
    /// it to 3, and that value is stored in ReferenceCount_DC.
    /// </summary>
    int _refCount = 1;

    void register(string path, Action<MyAssetBundle> callback)
    {
        if (MyAssetBundleMgr.init().AlreadyHadAssetBundle_DC.ContainsKey(_assetBundleName))
        {
            MyAssetBundleMgr.init().ReferenceCount_DC[_assetBundleName]++;
            if (callback != null)
            {
                // When the bundle is already loaded, the callback runs synchronously, inside Load.
                callback(MyAssetBundleMgr.init().AlreadyHadAssetBundle_DC[path]);
            }
            return;
        }
        //就算该资源已经下载但是在下载过程中此时进入该if语句也要返回，如果为null就会进去在次加载资源，导致资源错乱
        else
        {
            MyAssetBundle pending;
            if (MyAssetBundleMgr.init().Loading_DC.TryGetValue(_assetBundleName, out pending))
            {
                // A Load made while the same name is still downloading joins that download.
                pending._refCount++;
                if (callback != null)
                {
                    pending._callback += callback;
                }
                return;
            }

            if (callback != null)
            {
                _callback += callback;
            }

            path = "file:///" + Application.persistentDataPath + "/HiCC/Res/QiTianZhen/res/" + path + ".assetbundle";

            MyAssetBundleMgr.init().Loading_DC.Add(_assetBundleName, this);
            // The coroutine runs on the manager because MyAssetBundle is not a MonoBehaviour.
            MyAssetBundleMgr.init().StartCoroutine(loadAsset(path));
        }
    }

    IEnumerator loadAsset(string path)
    {
        WWW load = new WWW(path);

        yield return load;

        loadIt(load.assetBundle);

        // The entry leaves Loading_DC before it enters the loaded dictionary, so any later Load
        // finds it already loaded.
        MyAssetBundleMgr.init().Loading_DC.Remove(_assetBundleName);
        MyAssetBundleMgr.init().AlreadyHadAssetBundle_DC.Add(_assetBundleName, this);
        MyAssetBundleMgr.init().ReferenceCount_DC.Add(_assetBundleName, _refCount);
        if (_callback != null)
        {
            _callback(this);
            // Clearing the event makes queued callbacks run only once.
            _callback = null;
        }
    }

    void loadIt(AssetBundle ab)
    {
        try
        {
            this._assetBundle = ab;
        }
        catch (Exception)
        {            
            MyDebug.LogError("load asset ERROR!!! {0}", _assetBundleName);
        }
    }

    public T Load<T>(string name) where T : UnityEngine.Object
    {
        // When the lookup fails, the cast of null returns null.
        return (T)Load(name, typeof(T));
    }

    public UnityEngine.Object Load(string name, Type type)
    {
        try
        {
            // Any exception from the lookup is logged, and null is returned.
            return this._assetBundle.Load(name, type);
        }
        catch (Exception)
        {
            MyDebug.LogError("load error:" + _assetBundleName + " resName:" + name + " type:" + type.ToString());
        }

        return null;
    }

    public void Unload()
    {
        if (MyAssetBundleMgr.init() == null)
            return;

        MyAssetBundleMgr.init().ReferenceCount_DC[_assetBundleName]--;

        // At zero or below, both entries are removed. Unload(false) frees the bundle but keeps
        // assets already loaded from it.
        if (MyAssetBundleMgr.init().ReferenceCount_DC[_assetBundleName] <= 0)
        {
            MyAssetBundleMgr.init().AlreadyHadAssetBundle_DC.Remove(this._assetBundleName);
            MyAssetBundleMgr.init().ReferenceCount_DC.Remove(this._assetBundleName);
            if (this._assetBundle != null)
            {
                this._assetBundle.Unload(false);
            }
        }
    }

    public void Destroy()
    {
        if (MyAssetBundleMgr.init().AlreadyHadAssetBundle_DC.ContainsKey(this._assetBundleName))
        {

            this._assetBundle.Unload(false);           

        }
    }
}

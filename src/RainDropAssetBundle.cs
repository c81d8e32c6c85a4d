/*
 * Loads asset bundles from the app's persistent data folder with WWW and shares them through the
 * RainDropAssetBundleMgr singleton. That singleton keeps three maps: bundles still downloading,
 * cached bundles, and their reference counts. Load first returns a cached bundle and counts one
 * more owner. Failing that, it joins a running download by queuing its callback. Only otherwise
 * does it start a download coroutine on the manager. When the download ends, the bundle moves from
 * the loading map to the cache, and each queued callback receives it once.
 */
using UnityEngine;
using System;
using System.Collections;


/// <summary>
/// assetbundle 加载
/// </summary>
public class RainDropAssetBundle
{
    //ab名
    string _assetBundleName;

    //ab包
    AssetBundle _assetBundle;

    // Owners of this bundle: its first Load and each Load made while its download was running.
    int _refCount = 1;


    /// <summary>
    /// The constructor is private, so every instance goes through Load and register. The name is
    /// the path given to Load and is the key in all three manager maps.
    /// </summary>
    private RainDropAssetBundle(string assetName)
    {
        _assetBundleName = assetName;
    }




    /// <summary>
    /// ab加载完成后的回调
    /// </summary>
    event Action<RainDropAssetBundle> _callback;

    /// <summary>
    /// 静态加载 传参为 bundle 路径名字 回调
    /// </summary>
    /// <param name="path"></param>
    /// <param name="callback"></param>
    public static void Load(string path, Action<RainDropAssetBundle> callback)
    {
        RainDropAssetBundle b = new RainDropAssetBundle(path);
        b.register(path, callback);
    }




    /// <summary>
    /// 加载时要处理的 
    /// </summary>
    /// <param name="path"></param>
    /// <param name="callback"></param>
    void register(string path, Action<RainDropAssetBundle> callback)
    {

        // On a cache hit the callback runs before Load returns, unlike the download paths below.
        if (RainDropAssetBundleMgr.init().AlreadyHadAssetBundle_DC.ContainsKey(_assetBundleName))
        {
            RainDropAssetBundleMgr.init().ReferenceCount_DC[_assetBundleName]++;
            if (callback != null)
            {
                callback(RainDropAssetBundleMgr.init().AlreadyHadAssetBundle_DC[path]);
            }
            return;
        }

        RainDropAssetBundle pending;
        if (RainDropAssetBundleMgr.init().Loading_DC.TryGetValue(_assetBundleName, out pending))
        {
            // A Load of a name that is still downloading adds an owner and queues its callback on
            // the first instance; the new instance is not kept.
            pending._refCount++;
            if (callback != null)
            {
                pending._callback += callback;
            }
            return;
        }
        // The instance is registered before the coroutine starts, so a Load made in the meantime
        // joins it instead of downloading again.
        RainDropAssetBundleMgr.init().Loading_DC.Add(_assetBundleName, this);

        if (callback != null)
        {
            _callback += callback;
        }

        path = "file:///" + Application.persistentDataPath + "/HiCC/Res/RainDrop/res/" + path + ".assetbundle";

        RainDropAssetBundleMgr.init().StartCoroutine(loadAsset(path));

    }




    IEnumerator loadAsset(string path)
    {
        WWW load = new WWW(path);

        yield return load;
        RainDropAssetBundleMgr.init().Loading_DC.Remove(_assetBundleName);
        loadIt(load.assetBundle);

        // The bundle joins the cache only after the download has finished, counted once for each
        // owner.
        RainDropAssetBundleMgr.init().AlreadyHadAssetBundle_DC.Add(_assetBundleName, this);
        RainDropAssetBundleMgr.init().ReferenceCount_DC.Add(_assetBundleName, _refCount);


        if (_callback != null)
        {
            _callback(this);
            // Clearing the event after the callbacks run means they can fire only once.
            _callback = null;
        }





    }

    /// <summary>
    /// 保存加载完成的bundle 包
    /// </summary>
    /// <param name="ab"></param>
    void loadIt(AssetBundle ab)
    {
        try
        {
            _assetBundle = ab;
        }
        catch (System.Exception ex)
        {
            MyDebug.LogError("load asset ERROR!!! {0}", _assetBundleName);
        }
    }

    /// <summary>
    /// 按名字从Assetbundle读取资源对象，范型
    /// </summary>
    /// <typeparam name="T"></typeparam>
    /// <param name="name"></param>
    /// <returns></returns>    
    public T Load<T>(string name) where T : UnityEngine.Object
    {
        return (T)Load(name, typeof(T));
    }

    /// <summary>
    /// 按名字从Assetbundle读取资源对象，带类型信息
    /// </summary>
    /// <param name="name"></param>
    /// <param name="type"></param>
    /// <returns></returns>
    public UnityEngine.Object Load(string name, System.Type type)
    {
        try
        {
            // Any exception here, such as from a bundle that did not download, is logged and null
            // is returned.
            return _assetBundle.Load(name, type);
        }
        catch (System.Exception ex)
        {
            MyDebug.LogError("load error:" + _assetBundleName + " resName:" + name + " type:" + type.ToString());
        }
        return null;
    }



    /// <summary>
    /// 卸载bundle
    /// </summary>
    public void Unload()
    {


        if (RainDropAssetBundleMgr.init() == null) //解决加载模型中退出应用报错问题
            return;



        // Each Unload drops one owner. When the count reaches zero, the bundle leaves the cache
        // and is unloaded with false, which keeps objects already loaded from it.
        RainDropAssetBundleMgr.init().ReferenceCount_DC[_assetBundleName]--;
        if (RainDropAssetBundleMgr.init().ReferenceCount_DC[_assetBundleName] <= 0)
        {


            RainDropAssetBundleMgr.init().AlreadyHadAssetBundle_DC.Remove(_assetBundleName);
            RainDropAssetBundleMgr.init().ReferenceCount_DC.Remove(_assetBundleName);
          
                if (_assetBundle != null)
                {
                    _assetBundle.Unload(false);
                }
          
        }
    }
    /// <summary>
    /// 销毁bundle
    /// </summary>
    public void Destroy()
    {
        if (RainDropAssetBundleMgr.init().AlreadyHadAssetBundle_DC.ContainsKey(_assetBundleName))
        {
            // This unloads the bundle without touching the maps or counts; the manager calls it
            // for every cached bundle when the manager is destroyed.
            _assetBundle.Unload(false);
        }
    }




}

using UnityEngine;
using System.Collections;
using System.Collections.Generic;


/// <summary>
/// AssetBundle 管理类
/// assetbundle单例
/// assetbundle定义
/// </summary>
public class RainDropAssetBundleMgr : MonoBehaviour
{


    private static RainDropAssetBundleMgr _inst;

    /// <summary>
    /// 保存以及加载的bundle都有那些，需要使用时，先判断是否已经加载
    /// </summary>
    public  Dictionary<string, RainDropAssetBundle> AlreadyHadAssetBundle_DC = new Dictionary<string, RainDropAssetBundle>();

    /// <summary>
    /// 引用计数，当count<=0时，删除ab
    /// </summary>
    public Dictionary<string, int> ReferenceCount_DC = new Dictionary<string, int>();

    // Bundles whose download is still running, by name.
    internal Dictionary<string, RainDropAssetBundle> Loading_DC = new Dictionary<string, RainDropAssetBundle>();




    /// <summary>
    /// 初始化
    /// </summary>
    /// <returns></returns>
    public static RainDropAssetBundleMgr init()
    {
        // Lazily attaches the single manager to the main camera, so a camera tagged MainCamera
        // must exist before the first call.
        if (_inst == null)
        {

            _inst = Camera.main.gameObject.AddComponent<RainDropAssetBundleMgr>();
        }
        return _inst;
    }

    /// <summary>
    /// When the camera object goes away, every cached bundle is unloaded, and clearing _inst lets
    /// the next init() create a fresh manager.
    /// </summary>
    void OnDestroy()
    {
        StopAllCoroutines();
        ReleaseAll();
        _inst = null;
    }




    /// <summary>
    /// 释放掉所有已经加载的assetbundle
    /// </summary>
    public void ReleaseAll()
    {
        IEnumerator<RainDropAssetBundle> it = AlreadyHadAssetBundle_DC.Values.GetEnumerator();
        while (it.MoveNext())
        {
            it.Current.Destroy();
        }
    }
}

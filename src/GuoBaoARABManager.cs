/*
 * Loads asset bundles for UI panels and models on one lazily created GameObject and reports each
 * result only through the static baseLoad4assets event, so callers subscribe first and match
 * results by name and state. A SERVER panel load checks reachability, downloads an outer bundle,
 * XORs the bytes of its TextAsset into an inner bundle, loads that from memory and saves the
 * decoded bytes to a file. A LOCAL load reads a file and loads it directly. A failed load ends its
 * coroutine and raises no event.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using System.IO;

public class GuoBaoARABManager : MonoBehaviour
{
    private static GuoBaoARABManager _instance;

    public static event baseLoad4Assets baseLoad4assets;
    /// <summary>
    /// Creates the holder GameObject on the first call and returns the same component afterwards;
    /// the coroutines below run on that object.
    /// </summary>
    public static GuoBaoARABManager getInstance()
    {
        if (_instance == null)
        {
            GameObject gameobj = new GameObject("GuoBaoARABManager");
            _instance = gameobj.AddComponent<GuoBaoARABManager>();
        }
        return _instance;
    }

    public void loadUIPanel(string pname, GuoBaoARGameLogic.ResourcePathState state)
    {
        StartCoroutine(loadUIResouces(pname, state));

    }

    IEnumerator loadUIResouces(string panelName, GuoBaoARGameLogic.ResourcePathState state)
    {
        if (state.Equals(GuoBaoARGameLogic.ResourcePathState.SERVER))
        {
            // With no reachability the load ends quietly and no event fires; carrier data and
            // local-area networks both continue.
            GuoBaoARABUtils.NETWORKSTATE netState = GuoBaoARABUtils.ChectNetWorkState();
            switch (netState)
            {
                case GuoBaoARABUtils.NETWORKSTATE.NOTREACH:
                    yield break;
                case GuoBaoARABUtils.NETWORKSTATE.VIACARRIERDATA:
                    break;
                case GuoBaoARABUtils.NETWORKSTATE.VIALOCALAREA:
                    break;
            }

            string path = GuoBaoARABUtils.getServerAssetBundleReadPath(panelName);
            WWW m_Download = new WWW(path);
            //加载资源
            if (!m_Download.isDone)
            {
                yield return 0;
            }
            yield return m_Download;

            if (m_Download.error != null)
            {
                Debug.LogError("Warning error:" + m_Download.error);
                yield break;
            }

            // The outer bundle must hold a TextAsset named exactly panelName; Unload(false) frees
            // the outer bundle but keeps txt usable.
            TextAsset txt = m_Download.assetBundle.Load(panelName, typeof(TextAsset)) as TextAsset;
            byte[] data = txt.bytes;
            m_Download.assetBundle.Unload(false);

            byte[] decryptedData = Decryption(data);

            // The decoded bytes are both loaded and written to disk. The LOCAL branch below loads
            // its file without Decryption, so any file it reads must already hold decoded bundle
            // data.
            StartCoroutine(LoadBundle(decryptedData, panelName, state));
            SaveBundleToLocal(decryptedData, GuoBaoARABUtils.getAssetBundleWritePath(panelName));
        }
        else if (state.Equals(GuoBaoARGameLogic.ResourcePathState.LOCAL))
        {
            string path = GuoBaoARABUtils.getAssetBundleReadPath(panelName);
            WWW m_Download = new WWW(path);
            //加载资源
            if (!m_Download.isDone)
            {
                yield return 0;
            }
            yield return m_Download;
            if (m_Download.error != null)
            {
                // Unlike the server branch, a local read failure is not logged.
                yield break;
            }
            StartCoroutine(LoadBundle(m_Download.bytes, panelName, state));

        }
    }

    public void LoadModel(string path, string modelName, GuoBaoARGameLogic.ResourcePathState state)
    {
        StartCoroutine(LoadModelResource(path, modelName, state));
    }

    IEnumerator LoadModelResource(string path, string modelName, GuoBaoARGameLogic.ResourcePathState state)
    {
        WWW downloader = new WWW(path);

        if (!downloader.isDone)
        {
            yield return 0;
        }
        yield return downloader;

        if (downloader.error != null)
        {
            yield break;
        }

        TextAsset txt = downloader.assetBundle.Load(modelName, typeof(TextAsset)) as TextAsset;
        byte[] data = txt.bytes;

        byte[] decryptedData = Decryption(data);

        StartCoroutine(LoadBundle(decryptedData, modelName, state));

    }

    /// <summary>
    /// Works on a copy, so the caller's array is left unchanged; applying the same XOR twice
    /// restores the input.
    /// </summary>
    private byte[] Decryption(byte[] data)
    {
        byte[] decryptedDatas = new byte[data.Length];
        for (int i = 0; i < data.Length; i++)
        {
            decryptedDatas[i] = data[i];
        }
        string key = "YOUR_BUNDLE_KEY";
        packXor(decryptedDatas, decryptedDatas.Length, key);

        return decryptedDatas;
    }

    /// <summary>
    /// XORs each byte in place with the low byte of key character i modulo the key length; with a
    /// three-character key, bytes 0 to 5 use characters 0, 1, 2, 0, 1, 2.
    /// </summary>
    static void packXor(byte[] _data, int _len, string _pstr)
    {
        int i = 0;
        int j = 0;
        int len = _len;
        int plen = 0;
        plen = _pstr.Length;
        for (i = 0; i < len; ++i)
        {
            if (j >= plen) j = 0;
            _data[i] ^= (byte)_pstr[j++];
        }
    }

    IEnumerator LoadBundle(byte[] decryptedData, string pname, GuoBaoARGameLogic.ResourcePathState state)
    {
        AssetBundleCreateRequest acr = AssetBundle.CreateFromMemory(decryptedData);

        yield return acr;
        AssetBundle bundle = acr.assetBundle;

        // The name and state are passed back unchanged so a handler can tell which request
        // finished.
        if (baseLoad4assets != null)
        {
            baseLoad4assets(bundle, pname, state);

        }
    }

    public void SaveBundleToLocal(byte[] decryptedData, string path)
    {
        StartCoroutine(SaveLocalAssetBundle(decryptedData, path));
    }

    IEnumerator SaveLocalAssetBundle(byte[] decryptedData, string path)
    {
        Stream sw = null;
        // FileInfo.Create creates or overwrites the file and throws if its directory does not
        // exist; all bytes are written before the coroutine's only yield.
        FileInfo file = new FileInfo(path);
        sw = file.Create();
        sw.Write(decryptedData, 0, decryptedData.Length);
        sw.Close();
        sw.Dispose();
        yield return 0;
    }


    public delegate void baseLoad4Assets(AssetBundle obj, string name, GuoBaoARGameLogic.ResourcePathState state);
}

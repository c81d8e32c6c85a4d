/*
 * Downloads a queue of files one after another into the persistent data folder. downFile starts a
 * thread for the head of the static _needDownFile list. When HttpHelper reports completion,
 * myFunciton1 removes that entry and starts the next, until the list is empty.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Threading;
using UnityEngine.UI;

public class httpDownFile : MonoBehaviour
{

    /// <summary>
    /// Shared queue in which entry 0 is the file being downloaded; it must be filled before
    /// downFile runs.
    /// </summary>
    public static List<string> _needDownFile = new List<string>();


    public Text _text;
    string rootPath;

    // Use this for initialization
    void Awake()
    {
        rootPath = Application.persistentDataPath;

        // Network state is only logged here; downloads still start when the device is offline.
        if (Application.internetReachability == NetworkReachability.NotReachable)
        {
            Debug.Log("NotReachable");
        }
        else if (Application.internetReachability == NetworkReachability.ReachableViaCarrierDataNetwork)
        {
            Debug.Log("ReachableViaCarrierDataNetwork");
        }
        else if (Application.internetReachability == NetworkReachability.ReachableViaLocalAreaNetwork)
        {
            Debug.Log("ReachableViaLocalAreaNetwork");
        }       
    }

    // MyDelegate

    private void myFunciton1(string s)
    {
       
        Debug.Log(s + "  count :" + _needDownFile.Count);

        // Removes the finished head; this runs on an HttpHelper callback thread, not Unity's main
        // thread.
        _needDownFile.RemoveAt(0);
       
        if (_needDownFile.Count == 0)
        {
            Debug.Log("下载完成---------");
            if (s.Equals("version.txt"))
            {
                Debug.Log("123123");
            }
        }
        else
        {
            downFile();
        }
    }
    public void downFile()
    {
        ParameterizedThreadStart _file = new ParameterizedThreadStart(DownAsset);
        Thread thread = new Thread(_file);
        // An empty queue makes this index throw.
        thread.Start(_needDownFile[0]);
    }
    //异步下载file
    private void DownAsset(object file)
    {
        HttpHelper downfile = new HttpHelper(rootPath);
        downfile.myDelegate += new HttpHelper.MyDelegate(myFunciton1);
        downfile.downLoadProgress += new HttpHelper.DownloadPorgress(downloadProgress);
        // Each queued name is appended to a fixed server base path before going to HttpHelper.
        downfile.AsyDownLoad("https://203.0.113.10/App/IOS/" + file);
    }
    private void downloadProgress(string arge1)
    {
        Debug.Log("downloadProgress---->:" + arge1);
    }
}

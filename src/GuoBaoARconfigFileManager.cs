/*
 * Works out which resource files need downloading by comparing a version list from a server with
 * one stored on the device. getConfigResult starts a coroutine chain: the server file is fetched
 * unless the network is unreachable, then the local file is read. CompareVersion then lists each
 * key that is new or has a different version and raises the static getResult event with that list.
 * After the caller has handled the downloads, UpdateLocalVersionFile overwrites the local file
 * with the server list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using UnityEngine;
using System.Collections;
using System.IO;

public class GuoBaoARconfigFileManager : MonoBehaviour
{

    /// <summary>
    /// Subscribers receive the _needDownFiles list itself, not a copy, each time CompareVersion
    /// finishes.
    /// </summary>
    public delegate void baseLoadConfig(List<string> result);
    public static event baseLoadConfig getResult;

    //是否需要更新本地文件
    bool _needUpdateLocalVersionFile = false;
	bool _isServerDone =false;
	bool _isLocalDone =false;
	//本地更新文件列表
	[HideInInspector]
	public Dictionary<string,string> _localResVersion = new Dictionary<string, string>();
	//远程服务器的更新文件列表
	[HideInInspector]
	public Dictionary<string,string> _serverResVersion = new Dictionary<string, string>();
    //获取本地或者远程文件中不同的版本列表
    List<string> _needDownFiles = new List<string>();
    public enum  PathType
    {
        SERVER,
        LOCAL
    }

    /// <summary>
    /// Set only by getInstance, which on its first call makes a host GameObject and adds this
    /// component to it; later calls return the same component.
    /// </summary>
    private static GuoBaoARconfigFileManager _instance;
    private GuoBaoARconfigFileManager() { }

    /// <summary>
    /// Starts the load and returns at once; the result arrives later through getResult.
    /// </summary>
    public void getConfigResult()
    {
        loadConfigFileFromServer("http://203.0.113.10:8085/test/Android/GuoBaoARconfig.txt");
      
    }

	public static GuoBaoARconfigFileManager getInstance()
	{
		if(_instance == null)
		{
            GameObject go = new GameObject("GuoBaoARconfigFileManager");
            _instance = go.AddComponent<GuoBaoARconfigFileManager>();
		}
		return _instance;
	}

	public void loadConfigFileFromServer(string serverPath)
	{

        StartCoroutine(getConfigFile(serverPath, PathType.SERVER));
	}

	IEnumerator getConfigFile(string path ,PathType type) 
	{
        Debug.Log("" + type + "getConfigFile------" + path);

        if (type.Equals(PathType.SERVER))
        {
            GuoBaoARABUtils.NETWORKSTATE nstate = GuoBaoARABUtils.ChectNetWorkState();
            switch (nstate)
            {
                // With no network the server step is skipped and _serverResVersion stays empty, so
                // the comparison reports no files.
                case GuoBaoARABUtils.NETWORKSTATE.NOTREACH://网络不可达  就加载本地文件
                    StartCoroutine(getConfigFile(GuoBaoARABUtils.getConfigFileReadPath(), PathType.LOCAL));//加载本地文件
                    yield break;
                case GuoBaoARABUtils.NETWORKSTATE.VIACARRIERDATA:
                    break;
                case GuoBaoARABUtils.NETWORKSTATE.VIALOCALAREA:
                    //无提示
                    break;
            }
           

            WWW downloader = new WWW(path);
            if (!downloader.isDone)
            {
                yield return 0;
            }
            yield return downloader;
            // On a download error the local file is still read, but with an empty server list
            // nothing is listed for download.
            if (downloader.error != null)
            {
                Debug.Log("Warning error:" + downloader.error + "---" + type);
                //远程文件错了  加载本地的配置文件即可
                StartCoroutine(getConfigFile(GuoBaoARABUtils.getConfigFileReadPath(), PathType.LOCAL));//加载本地文件
                yield break;
            }

            Debug.Log("data ==" + downloader.text);
          
            ParseVersionFile(downloader.text.ToString(), _serverResVersion);
            //下载远程文件成功  在加载本地文件 
            StartCoroutine(getConfigFile(GuoBaoARABUtils.getConfigFileReadPath(), PathType.LOCAL));//加载本地文件
        }
        else if (type.Equals(PathType.LOCAL))
        {
            StartCoroutine(getLocalConfigFile(path));
         
        }
    }

    private IEnumerator getLocalConfigFile(string path)
    {
        
        // With no local file the local list stays empty, so every server key is listed for
        // download.
        if (!File.Exists(path))
        {
            Debug.Log(" 本地配置文件不存在");
            CompareVersion();
            yield break;
        }

        WWW downloader = new WWW("file:///" + path);
        if (!downloader.isDone)
        {
            yield return 0;
        }
        yield return downloader;
        // A read error ends the chain here: CompareVersion is not called and getResult is not
        // raised.
        if (downloader.error != null)
        {
            Debug.Log("Warning error:" + downloader.error);
            yield break;
        }

        Debug.Log("data ==" + downloader.text);
       
        ParseVersionFile(downloader.text.ToString(), _localResVersion);
        //加载本地文件成功 进行文件比对
        CompareVersion();

    }


    /*配置文件解析*/
    public void ParseVersionFile(string text,Dictionary<string,string> dic)
	{
		// Example: "a.ab,3\nb.ab,1\n" splits into "a.ab,3", "b.ab,1" and a trailing empty string,
		// which is skipped, giving {a.ab:"3", b.ab:"1"}. A repeated key makes Add throw, and a
		// non-empty line without a comma throws on infos[1].
		string[] temp = text.Split("\n".ToCharArray());
		foreach(string info in temp)
		{
			if(info.Length > 0)
			{
				string[] infos = info.Split(',');
				dic.Add(infos[0],infos[1]);
			}
		}
	}

    /// <summary>
    /// 加载完成本地文件与服务器文件 进行文件比对 获得需要下载的文件
    /// </summary>
    private void CompareVersion()
    {
        // An empty server list leaves _needDownFiles and the update flag as they were, but the
        // event is still raised.
        if (_serverResVersion.Count == 0)//远程文件无内容
        {
        }
        else 
        {
            foreach (KeyValuePair<string, string> kp in _serverResVersion)
            {
                string key = kp.Key;
                string value = kp.Value;
                // Example: server {a:"2", b:"1"} and local {a:"1"} list a, because its version
                // string differs, and b, because it is missing locally.
                if (_localResVersion.Count == 0)
                {
                    _needDownFiles.Add(key);//没有对应的内容本地没有  需要下载
                }
                else if (!_localResVersion.ContainsKey(key))
                {
                    _needDownFiles.Add(key);
                }
                else
                {
                    string localversion;
                    _localResVersion.TryGetValue(key, out localversion);
                    if (!value.Equals(localversion))
                    {
                        _needDownFiles.Add(key);
                    }
                }
            }
            _needUpdateLocalVersionFile = _needDownFiles.Count > 0 ? true : false;
        }

        //通知下载文件
        if (getResult != null)
        {
            getResult(_needDownFiles);
        }
    }
    //文件对比完成更新本地文件
	public void UpdateLocalVersionFile()
	{
        Debug.Log("更新本地配置文件....");
		// True only when a comparison has listed at least one file. The rewritten file then holds
		// exactly the server list, in the same "name,version" line format that ParseVersionFile
		// reads.
		if(_needUpdateLocalVersionFile)
		{
            Debug.Log("需要更新本地配置文件。。。。");
			StringBuilder sb = new StringBuilder();
			foreach(KeyValuePair<string,string > kp in _serverResVersion)
			{
				sb.Append(kp.Key).Append(",").Append(kp.Value).Append("\n");
			}

			FileStream fs = new FileStream(GuoBaoARABUtils.getConfigFielWritePath(),FileMode.Create);//创建一个文件流
			byte[] bt = Encoding.UTF8.GetBytes(sb.ToString());
			fs.Write(bt,0,bt.Length);//写入
            fs.Flush();
            fs.Close();

		}
	}
}

/*
 * Fetches a server configuration XML when the object starts and hands its text to ManagerXML. A
 * second coroutine then runs the comparison of server and local configuration. On a request error
 * it only logs and stops, so no comparison runs.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// 加载配置文件
/// </summary>
public class loadConfigFile : SingletonMonoBase<loadConfigFile> {
    public static string serverConfigURL = "http://192.168.190.246/android/AnimalVersion.xml";
    private List<string> downloadFiles = new List<string>();

    void Start()
    {
        StartCoroutine(loadConfig());
    }

    IEnumerator loadConfig()
    {
        WWW config = new WWW(serverConfigURL);
        // Resumes once the request has finished or failed; the error check that follows decides
        // the outcome.
        yield return config;

        if (config.isDone)
        {
            if (config.error != null)
            {
                Debug.Log(config.error);
                // A connection failure to the host also logs a separate server-connection message.
                if (config.error.Equals("couldn't connect to host"))
                    Debug.Log("服务器连接失败");
                yield break;
            }
            //存储服务器配置文件到本地
            ManagerXML.OnInstance().ReadServerXMLFile(config.text);
            // The comparison starts only after the server file has been read, then the request is
            // disposed.
            StartCoroutine(OnCompareXML());
            config.Dispose();
            config = null;
        }
        else
        {
            Debug.Log("config error");
            config = null;
        }

    }

    IEnumerator OnCompareXML()
    {
        Debug.Log("onCompareXML.........");
        List<string> updateList = ManagerXML.OnInstance().compareConfig();
        yield return 0;
    }
}

/*
 * Sets up the AR scene. Awake initializes and builds EasyAR, shows the loading panel, creates one
 * GalsaRioImageTarget per valid entry of targets.json under a shared parent, and starts reading
 * the clip time list into GalsaRioGameManager.VideoTimeDictionary. TotalNum is set before any
 * target loads, so each target's load callback can report progress. Pausing the app pauses the
 * engine, and resuming restarts it after one second.
 */
using UnityEngine;
using System.Collections;
using System.Linq;

public class GalsaRioInitEasyAR : MonoBehaviour
{

    EasyAR.ImageTrackerBaseBehaviour _GuoBaoARTracker;

    GameObject _targetsParent;

    string key = "YOUR_EASYAR_LICENSE_KEY";
    void Awake()
    {
        EasyAR.ARBuilder.Instance.InitializeEasyAR(key);
        EasyAR.ARBuilder.Instance.EasyBuild();

        _targetsParent = new GameObject("_targetParent");

		// The loading panel opens at 50; GalsaRioImageTarget.OnTargetLoad updates it and hides it.
		UILoadingPanel.OnInstance().OnShow(50);

        // Targets are created before the time list is read, and the list arrives asynchronously.
        InitImageTargets();
        InitVideoTime();


    }

    void InitImageTargets()
    {

        _GuoBaoARTracker = FindObjectOfType<EasyAR.ImageTrackerBaseBehaviour>();

        GalsaRioImageTarget imageTarget;
        var beh = EasyAR.ImageTarget.LoadListFromJsonFile(Application.persistentDataPath + "/HiCC/Res/GalsaRio/targets.json", EasyAR.StorageType.DATAROOT);

        // Counts only the valid entries, matching the targets created below.
        GalsaRioGameManager.TotalNum = (from t in beh where t.IsValid select t).OfType<EasyAR.ImageTarget>().Count();

        // Each target object is named after its entry, bound to the scene's tracker, and then set
        // up with the entry's data.
        foreach (var target in (from t in beh where t.IsValid select t).OfType<EasyAR.ImageTarget>())
        {
            CreatTarget(target.Name, out imageTarget);

            imageTarget.Bind(_GuoBaoARTracker);

            imageTarget.SetupWithTarget(target);


        }

        imageTarget = null;
    }

    void CreatTarget(string targetName, out GalsaRioImageTarget targetBehaviour)
    {
        // Parented under _targetParent at the local origin; the added component subscribes to its
        // target events in its own Start.
        GameObject target = new GameObject(targetName);
        target.transform.parent = _targetsParent.transform;
        target.transform.localPosition = Vector3.zero;

        targetBehaviour = target.AddComponent<GalsaRioImageTarget>();
    }

    void Start()
    {

    }


    void OnDestroy()
    {
		// Static counters and lookups outlive the scene, so they are reset for the next load.
		GalsaRioGameManager.CurrNum = 0;
		GalsaRioGameManager.TotalNum = 0;
        GalsaRioGameManager.lastTarget = string.Empty;
        GalsaRioGameManager.VideoTimeDictionary.Clear();
    }

    void Update()
    {

    }

    void OnApplicationPause(bool pause)
    {
        if (pause)
        {
            EasyAR.Engine.Pause();
        }
        else
        {
            // Resuming waits one second in a coroutine before restarting the engine.
            StartCoroutine(startTracker());
        }
    }

    IEnumerator startTracker()
    {

        yield return new WaitForSeconds(1);
        EasyAR.Engine.Resume();
    }

    void InitVideoTime()
    {
        // GalsaRioImageTarget later splits each value on '_' into clip name, start and end.
        StartCoroutine(DownLoad(fileUrl + Application.persistentDataPath + "/HiCC/Res/GalsaRio/videotimelist.txt", (WWW download) =>
        {
            // One "name value" pair per line, split on a single space. A blank or one-word line
            // is skipped, and a repeated name throws in Add. A trailing '\r' from Windows line endings
            // stays in the value.
            string[] arr = download.text.Split('\n');


            for (int i = 0; i < arr.Length; i++)
            {
                string[] ss = arr[i].Split(' ');
                if (ss.Length < 2)
                    continue;

                GalsaRioGameManager.VideoTimeDictionary.Add(ss[0], ss[1]);
                Debug.Log(ss[0] + "====================" + ss[1]);
            }

        }));
    }



    #region Download

    string fileUrl = "file:///";
    public delegate void HandleFinishDownload(WWW www);
    IEnumerator DownLoad(string url, HandleFinishDownload finishFun)
    {
        Log.Debug("url------------>" + url);
        WWW www = new WWW(url);
        while (!www.isDone)
        {
            Log.Debug("progress---------->" + www.progress + "--------------");

            yield return null;
        }



        yield return www;

        // Unlike the other download helpers, a failure here shows one of two three-second text
        // tips. Which one depends on whether the error text matches one of two connection
        // messages.
        if (www.error == null)
        {
            if (null != finishFun)
            {
                finishFun(www);
            }
        }
        else
        {
            Log.Debug("www.error-----" + www.error);
            if (www.error.Equals("couldn't connect to host") || www.error.Equals("Recv failure: Connection was aborted"))
            {
                UIManager.getInstance().showTextTips("请打开网络", 3.0f);
            }
            else
            {
                UIManager.getInstance().showTextTips("网络信号差", 3.0f);
            }
        }
        www.Dispose();
    }
    #endregion

}

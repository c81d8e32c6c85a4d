/*
 * Handles one tracked image whose name selects a page. When a new page is found, it loads the
 * page's background and destroys the previous clip object. For pages listed in the time list, it
 * then instantiates a video clip, points it at a local mp4, stores the start and end times in
 * GalsaRioGameManager, and broadcasts whether a clip is shown. Load events drive the loading panel
 * and keep tracking stopped until every target has loaded.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class GalsaRioImageTarget : EasyAR.ImageTargetBehaviour
{

    UITexture _texture;
    UITexture _borderTexture;

    GalsaRioGameMainUI _gameMainUi;

    void Start()
    {
        TargetFound += OnTargetFound;
        TargetLost += OnTargetLost;
        TargetLoad += OnTargetLoad;
        TargetUnload += OnTargetUnload;

        // Shared background widget that SetTexture fills for the current page.
        _texture = GameObject.Find("bj").GetComponent<UITexture>();

        _gameMainUi = FindObjectOfType<GalsaRioGameMainUI>();

    }


    void OnTargetFound(EasyAR.ImageTargetBaseBehaviour target)
    {
        GalsaRioGameManager.isLost = false ;
        Debug.Log("Found:" + target.Name);

        string id = target.gameObject.name;
        // The trimmed name is the key for the time list and for lastTarget.
        string targetName = Target.Name.Replace("'s", string.Empty);

        // Finding the same page again keeps the clip that is already playing.
        if (GalsaRioGameManager.lastTarget == targetName)
        {
            return;
        }

        SetTexture(targetName);
        if (GalsaRioGameManager._currShowModel != null)
        {
            Destroy(GalsaRioGameManager._currShowModel);
            Resources.UnloadUnusedAssets();
        }

        GalsaRioGameManager.lastTarget = targetName;

        string url;
        GameObject go;

        // Names are split on '_'; a name without '_' makes temp[1] throw.
        string[] temp = targetName.Split('_');

        // Covers and endpapers broadcast false and show no clip; the previous clip has already
        // been destroyed above.
        if (temp[1] == "fengmian" || temp[1] == "feiye")
        {
            Messenger.Broadcast<bool>(GalsaRioConst.TARGETFOUND, false);
            return;
        }
        string value;
        GalsaRioGameManager.VideoTimeDictionary.TryGetValue(targetName, out value);
        Debug.Log("++++++++" + value);
        // A missing time entry, such as before the time list finishes loading, returns without a
        // broadcast. lastTarget is already set, so the same page is not retried until another page
        // has been found.
        if (string.IsNullOrEmpty(value))
        {
            return;
        }

        // The value reads clip_start_end: for example, v01_5000_12000 plays v01.mp4 from 5000 to
        // 12000, and the controller may divide both by 1000.
        string[] arr = value.Split('_');


        // The first two characters of the page name select the border image.
        string borderName = targetName.Substring(0, 2);
        _gameMainUi.SetBorderTexture(Application.persistentDataPath + "/HiCC/Res/GalsaRio/" + borderName + "kuang.png");

        go = GameObject.Instantiate(Resources.Load("HaiLunvideo")) as GameObject;

        EasyAR.VideoPlayerBehaviour _player = go.GetComponent<EasyAR.VideoPlayerBehaviour>();
        // The clip's controller plays it when ready and pauses it at the page's end time.
        if (go.GetComponent<GalsaRioVideoController>() == null) go.AddComponent<GalsaRioVideoController>();
        _player.Path = Application.persistentDataPath + "/HiCC/Res/GalsaRio/" + arr[0] + ".mp4";

        Debug.Log(arr[1]);
        Debug.Log(arr[2]);

        // int.Parse throws if either time field is not an integer, which leaves the clip object
        // created but not opened.
        GalsaRioGameManager.videoStartTime = int.Parse(arr[1]);
        GalsaRioGameManager.videoEndTime = int.Parse(arr[2]);

        GalsaRioGameManager.videoStartTime = GalsaRioGameManager.videoStartTime;
        GalsaRioGameManager.videoEndTime = GalsaRioGameManager.videoEndTime;

        // Open starts loading; the controller's ready handler plays and seeks once the clip is
        // ready.
        _player.Open();


        Messenger.Broadcast<bool>(GalsaRioConst.TARGETFOUND, true);
        if (go != null)
        {
            GalsaRioGameManager._currShowModel = go;
            var videoGo = GameObject.Find("videoGo");
            go.transform.parent = videoGo.transform;
            go.transform.localPosition = new Vector3(0.08f, 0f, 1.07f);
            go.transform.localEulerAngles = new Vector3(0, 0, -180f);
            go.transform.localScale = new Vector3(0.7f, 1f, 0.7f);

        }

    }

    void OnTargetLost(EasyAR.ImageTargetBaseBehaviour target)
    {
    }


    void OnTargetLoad(EasyAR.ImageTargetBaseBehaviour target, EasyAR.ImageTrackerBaseBehaviour tracker, bool status)
    {
		// Post-increment: num is the count before this load. With four targets the panel shows 0,
		// 25, 50 and 75, and the fourth load hides it and restarts tracking.
		int num = GalsaRioGameManager.CurrNum ++;
		
		UILoadingPanel.OnInstance().OnShowToPer(num*100 / GalsaRioGameManager.TotalNum);

		// Tracking stays stopped after every load except the last.
		tracker.StopTrack();

		if (GalsaRioGameManager.CurrNum >= GalsaRioGameManager.TotalNum)
		{
			UILoadingPanel.OnInstance().OnHide();
			
			tracker.StartTrack();
		}
    }


    void OnTargetUnload(EasyAR.ImageTargetBaseBehaviour target, EasyAR.ImageTrackerBaseBehaviour tracker, bool status)
    {
    }


    void SetTexture(string targetName)
    {
        string borderName = targetName.Substring(0, 2);
        string[] temp = targetName.Split('_');

        // Covers use a per-page picture. Pages with prefix 3A1 to 3A4 use a png background for
        // their prefix, and all others use a jpg.
        if (temp[1] == "fengmian")
        {
            StartCoroutine(DownLoad(fileUrl + Application.persistentDataPath + "/HiCC/Res/GalsaRio/" + targetName + "pic.jpg", (WWW download) =>
            {
                _texture.mainTexture = download.texture;

            }));
        }
        else if(temp[0]== "3A1"||temp[0]== "3A2"||temp[0]== "3A3"||temp[0]== "3A4")
		{
			StartCoroutine(DownLoad(fileUrl + Application.persistentDataPath + "/HiCC/Res/GalsaRio/" +  temp[0] + "_bgpic.png" , (WWW download) =>
			{
				_texture.mainTexture = download.texture;
			
			}));
		}else
		{
			StartCoroutine(DownLoad(fileUrl + Application.persistentDataPath + "/HiCC/Res/GalsaRio/" +  temp[0] + "_bgpic.jpg" , (WWW download) =>
			{
				_texture.mainTexture = download.texture;
			
			}));
		}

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
            }
        }
        www.Dispose();
    }
    #endregion
}

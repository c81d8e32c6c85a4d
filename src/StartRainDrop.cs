/*
 * Responds to recognized AR image targets. Awake builds the AR setup, hides the video player and
 * caches the background texture. Each Found call normalizes the target name, skips repeats of the
 * last target and swaps the background. Most targets then open a video whose file and start and
 * end times come from the game manager.
 */
using System;
using System.IO;
using UnityEngine;
using EasyAR;

public class StartRainDrop : MonoBehaviour {
    public GameObject EasyAR;

    public VideoPlayerBehaviour VideoPlayer;

    private static StartRainDrop _inst;

    /// <summary>
    /// Found in the scene on first access and cached after that.
    /// </summary>
    public static StartRainDrop Instance {
        get {
            if (_inst == null) {
                _inst = FindObjectOfType<StartRainDrop>();
            }
            return _inst;
        }
    }

    private RainyInitEasyAR _initAr;
    private UITexture _texture;
    
    void Awake() {
        _initAr = EasyAR.GetComponent<RainyInitEasyAR>();
        EasyAR.SetActive(true);
        _initAr.BuildEasyAR();
        VideoPlayer.gameObject.SetActive(false);
        _texture = GameObject.Find("bj").GetComponent<UITexture>();
    }

    public void Found(string name) {
        Debug.Log(name);
        RainyDropGameManager.Inst.isLost = false;
        RainyDropGameManager.Inst.isStaticAnimal = false;
        var tmp = name;
        // Replace strips every "_b" in the name, not only the suffix; "x_page_b" becomes "x_page",
        // and any "'s" is removed next.
        if (tmp.EndsWith("_b"))
        {
            tmp = name.Replace("_b", String.Empty);
        }
        var targetName = tmp.Replace("'s", String.Empty);
     
        // A repeated detection of the same target leaves the current video playing.
        if (RainyDropGameManager.Inst.lastTarget == targetName) {
            return;  
        }

        if (VideoPlayer != null) {
            VideoPlayer.Close();
            RainyDropGameManager.Inst._currShowModel = null;
            Resources.UnloadUnusedAssets();
        }

        SetTexture(targetName);

        RainyDropGameManager.Inst.lastTarget = targetName;

        // The second underscore-separated part picks the page type, so target names need at least
        // one underscore.
        var strArray = targetName.Split('_');
        if (strArray[1] == "fengmian" || strArray[1] == "feiye") {
            Messenger.Broadcast("targetFound", false);
            VideoPlayer.gameObject.SetActive(false);
            return;
        }

        VideoPlayer.gameObject.SetActive(true);


        // The stored value has the form file_start_end; "clip_3_10" opens clip.mp4 with start 3
        // and end 10.
        var time = RainyDropGameManager.Inst.VideoTimeDictionary[targetName];
        var strings = time.Split('_');
        RainyDropGameManager.Inst.videoStartTime = int.Parse(strings[1]);
        RainyDropGameManager.Inst.videoEndTime = int.Parse(strings[2]);

        VideoPlayer.Path = Application.persistentDataPath + "/HiCC/Res/RainDrop/" + strings[0] + ".mp4";
        VideoPlayer.Open();

        Messenger.Broadcast("targetFound", true);

        VideoPlayer.transform.localPosition = new Vector3(0, 0.1f, 1.4f);
        VideoPlayer.transform.localEulerAngles = new Vector3(0, 0, -180);
        VideoPlayer.transform.localScale = new Vector3(0.85f, 1, 0.778f);
        RainyDropGameManager.Inst._currShowModel = VideoPlayer.gameObject;
    }

    private void SetTexture(string targetName) {
        var arr = targetName.Split('_');
        // Targets of type "fengmian" load a texture named after the full target name; all others
        // load the first name part plus "_bg" from the "pic" bundle.
        if (arr[1] == "fengmian") {
            RainDropAssetBundle.Load("pic", ab => { _texture.mainTexture = ab.Load<Texture>(targetName); });
        }
        else {
            RainDropAssetBundle.Load("pic", ab => { _texture.mainTexture = ab.Load<Texture>(arr[0] + "_bg"); });
        }
    }
}

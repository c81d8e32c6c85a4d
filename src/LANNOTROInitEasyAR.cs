/*
 * Starts the EasyAR engine, creates an empty "Targets" root object, and in Start builds one
 * tracked object per image target. Targets are read from a JSON file under persistentDataPath.
 * Each target becomes a child of that root and is bound to the scene's ImageTrackerBehaviour.
 * Awake has to run before Start, because the target objects are parented under the root it
 * creates. When the app is paused the engine pauses, and on resume it restarts after a one-second
 * delay.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using EasyAR;

public class LANNOTROInitEasyAR : MonoBehaviour {

    private GameObject _targetsParent;
    private ImageTrackerBehaviour _tracker;

    void Awake()
    {
        ARBuilder.Instance.InitializeEasyAR("EASYAR_APP_KEY_PLACEHOLDER");
        // A failed build is only logged, and startup continues.
        if(!ARBuilder.Instance.EasyBuild()) { Debug.LogError("fail to build AR"); }

        _targetsParent = new GameObject("Targets");
        _targetsParent.transform.localPosition = Vector3.zero;
    }

    void Start()
    {
        UILoadingPanel.OnInstance().OnShow(0);
        initImageTargets();
        //添加多点触控
        LANNOTROGameManager.Instance.AddGesture();
        UnityEngine.Screen.sleepTimeout = SleepTimeout.NeverSleep;
    }

    private void initImageTargets()
    {
        // This single tracker is bound to every target created below.
        _tracker = FindObjectOfType<ImageTrackerBehaviour>();
        //添加物体跟踪限制
        MyDebug.Log(("result ===" + _tracker.StopTrack()));
        MyDebug.Log(Application.persistentDataPath);
        List<Target> targetList = new List<Target>();
        targetList = ImageTarget.LoadListFromJsonFile(Application.persistentDataPath+"/HiCC/Res/QiTianZhen/targets.json", StorageType.Automatic);
        MyDebug.Log("targetList-----------------------" + targetList.Count);
        // TotalNum counts every entry in the file, including entries skipped below. For example, 5
        // entries with one invalid give TotalNum 5 but only 4 objects.
        LANNOTROGameManager.Instance.TotalNum = targetList.Count;
        foreach (var i in targetList.Where(t => t.IsValid).OfType<ImageTarget>())
        {
            LANNOTROEasyImageTargetBehaviour item;
            // creatTarget parents the new object under _targetsParent, which Awake created.
            creatTarget(i.Name, out item);
            item.Bind(_tracker);
            item.SetupWithTarget(i);
        }
    }

    private void creatTarget(string targetName, out LANNOTROEasyImageTargetBehaviour targetBehaviour)
    {
        GameObject go = new GameObject(targetName);
        go.transform.parent = _targetsParent.transform;
        go.transform.localPosition = Vector3.zero;
        targetBehaviour = go.AddComponent<LANNOTROEasyImageTargetBehaviour>();
    }
    void OnApplicationPause(bool pause)
    {
        if (pause) { Engine.Pause(); }
        else { StartCoroutine(startTracker()); }
    }

    IEnumerator startTracker()
    {
        yield return new WaitForSeconds(1);
        // Resume happens one second after the app returns from pause.
        Engine.Resume();
    }

}

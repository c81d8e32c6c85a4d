/*
 * Sets up EasyAR image tracking: Awake initializes and builds the engine and creates an empty
 * "targets" root, then Start loads image targets from a JSON file under the persistent data
 * directory and adds one child object per valid target, bound to the scene's tracker. Awake must
 * run before Start, because every target object is parented under that root. Pausing the app
 * pauses the engine, and resuming restarts it after a one-second delay.
 */
using UnityEngine;
using System;
using System.Collections;
using EasyAR;
using System.Collections.Generic;
using System.Linq;

public class initEasyAR : MonoBehaviour
{
    private GameObject _targetsParent;
    private ImageTrackerBehaviour _tracker;
    void Awake()
    {
        EasyAR.ARBuilder.Instance.InitializeEasyAR("YOUR_EASYAR_LICENSE_KEY");
        EasyAR.ARBuilder.Instance.EasyBuild();

        _targetsParent = new GameObject("targets");
        _targetsParent.transform.localPosition = Vector3.zero;
    }

    private void InitImageTargets()
    {
        // Gives null when no ImageTrackerBehaviour exists, and the StopTrack call below would then
        // throw, so the scene must contain one.
        _tracker = FindObjectOfType<ImageTrackerBehaviour>();
        EasyImageTargetBehaviour targetBehaviour;

        bool r = _tracker.StopTrack();
        Debug.Log("result ===" + r);

        Log.Debug(Application.persistentDataPath);
        List<Target> targetList = new List<Target>();

        targetList = ImageTarget.LoadListFromJsonFile(Application.persistentDataPath + "/HiCC/Res/MagicFruitsEnglish/targets.json", StorageType.Absolute);

        Debug.Log("targetList-----------------------" + targetList.Count);
        // Entries that are not valid or are not ImageTarget instances are skipped without creating
        // an object.
        foreach (ImageTarget target in targetList.Where(t => t.IsValid).OfType<ImageTarget>())
        {
            CreatTarget(target.Name, out targetBehaviour);
            targetBehaviour.Bind(_tracker);
            targetBehaviour.SetupWithTarget(target);
        }
        targetBehaviour = null;
    }

    private void CreatTarget(string targetName, out EasyImageTargetBehaviour targetBehaviour)
    {
        GameObject targetObj = new GameObject(targetName);
        targetObj.transform.parent = _targetsParent.transform;
        targetObj.transform.localPosition = Vector3.zero;
        targetBehaviour = targetObj.AddComponent<EasyImageTargetBehaviour>();
    }

    void Start()
    {
        InitImageTargets();
    }

    void Update()
    {
    }

    void OnApplicationPause(bool pause)
    {
        if (pause)
        {
            Engine.Pause();
        }
        else
        {
            StartCoroutine(startTracker());
        }
    }

    IEnumerator startTracker()
    {
        yield return new WaitForSeconds(1);
        Engine.Resume();
    }
}

/*
 * Starts EasyAR with the front camera and builds one RainyDropImageTarget for each valid image
 * target listed in a JSON file. It also fills RainyDropGameManager.VideoTimeDictionary from a text
 * asset bundle. BuildEasyAR is the entry point. The script pauses the engine while the app is
 * paused, resumes it one second after the app returns, and clears the game manager singleton when
 * destroyed.
 */
using UnityEngine;
using System.Collections;
using EasyAR;
using System.Linq;
using System.Collections.Generic;

public class RainyInitEasyAR : MonoBehaviour {

    private ImageTrackerBaseBehaviour _GuoBaoARTracker;

    private GameObject _targetsParent;

    private CameraDeviceBehaviour _cd;

    /// <summary>
    /// easyAR秘钥
    /// </summary>
    private string key = "YOUR_EASYAR_KEY";
    

    private List<Target> targetList;

    /// <summary>
    /// qidonge
    /// </summary>
    public void BuildEasyAR()
    {
         _cd = transform.FindChild("CameraDevice").GetComponent<CameraDeviceBehaviour>();
         _cd.CameraDeviceType = CameraDevice.Device.Front;
        ARBuilder.Instance.InitializeEasyAR(key);
        ARBuilder.Instance.EasyBuild();
        // Targets load before the video time list; both read from under
        // persistentDataPath/HiCC/Res/RainDrop.
        InitImageTargets("targets.json");

       
        InitVideoTime();
    }
    /// <summary>
    /// <para>重载1  可以传入来自不同路径的识别图片  构建相应物体</para>  
    /// <para>目前使用的重载</para>  
    /// </summary>
    /// <param name="path"></param>
    public void InitImageTargets(string path)
    {
        UILoadingPanel.OnInstance().OnShow(50);
        path = Application.persistentDataPath + "/HiCC/Res/RainDrop/" + path;
        Debug.Log(path);
        // Calling this again replaces all targets, because the old parent and its children are
        // destroyed first.
        if (_targetsParent != null)
        {
            Destroy(_targetsParent);
            _targetsParent = null;
        }
        targetList = new List<Target>();
        Resources.UnloadUnusedAssets();
        _targetsParent = new GameObject("_targetParent");

       
        _GuoBaoARTracker = FindObjectOfType<ImageTrackerBaseBehaviour>();


        targetList = ImageTarget.LoadListFromJsonFile(path, StorageType.Absolute);
        // TotalNum is set before any target loads, because RainyDropImageTarget compares its load
        // count against it.
        RainyDropGameManager.Inst.TotalNum = targetList.Where(t => t.IsValid).OfType<ImageTarget>().Count();
        Debug.Log(RainyDropGameManager.Inst.TotalNum);
        foreach (ImageTarget target in targetList.Where(t => t.IsValid).OfType<ImageTarget>())
        {
            
            RainyDropImageTarget imageTarget;

            CreatTarget(target.Name, out imageTarget);
            // Every valid image target is bound to the single tracker found above before being set
            // up.
            imageTarget.Bind(_GuoBaoARTracker);
            imageTarget.SetupWithTarget(target);

        }

    }
    /// <summary>
    /// 创建 image时使用的组件，挂在父物体上。
    /// </summary>
    /// <param name="targetName"></param>
    /// <param name="targetBehaviour"></param>
    void CreatTarget(string targetName, out RainyDropImageTarget targetBehaviour)
    {
        GameObject obj = new GameObject(targetName);
        obj.transform.parent = _targetsParent.transform;
        obj.transform.localPosition = Vector3.zero;
        targetBehaviour = obj.AddComponent<RainyDropImageTarget>();
    }
    void Start()
    {

    }

	void  OnDestroy ()
	{
        RainyDropGameManager.Inst.Destory();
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
    void  InitVideoTime(){
        RainDropAssetBundle.Load("videotimelist",delegate(RainDropAssetBundle ab){

            TextAsset txt= ab.Load<TextAsset>("videotimelist");
            // Each line is a name and a value separated by a space, for example "p1 10" maps p1 to
            // the string "10". Lines with fewer than two parts are skipped, and a repeated name
            // makes Add throw.
            string[] content =txt.text.Split('\n');
            for (int i = 0; i < content.Length; i++)
            {
                string[] line = content[i].Split(' ');
                if (line.Length < 2)
                    continue;
                RainyDropGameManager.Inst.VideoTimeDictionary.Add(line[0], line[1]);
            }

        });

    }
}

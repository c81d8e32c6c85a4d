/*
 * Sets up EasyAR when the object wakes, reads a list of image targets from a JSON file under the
 * persistent data path, and creates one child GameObject with a fenlelix_imageTarget component for
 * each target, bound to the scene's image tracker. Alongside that, coroutines load the main UI
 * panel from two asset bundles and fill the static sound dictionary from a sound bundle.
 * FenlelixGameManager.loadResouresFinish is set once that sound load has finished. The static
 * _DictSounds and _objDict are read by FenlelixNameUtils, so sounds can only be found after
 * loadingSounds has added them. releaseAssetBunle empties _objDict and asks Unity to unload
 * unreferenced assets.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using EasyAR;
using LitJson;


/// <summary>
/// Builds EasyAR image targets from a JSON list, then loads the main UI panel and all sounds. The
/// static dictionaries are shared with FenlelixNameUtils.
/// </summary>
public class FenlelixGameLogic : MonoBehaviour
{
    /// <summary>
    /// Holds every target behaviour built by CreatImageTarget, with no duplicate entries; it is
    /// filled one per frame, so it stays incomplete until that coroutine ends.
    /// </summary>
    public List<ImageTargetBehaviour> _imageTargets = new List<ImageTargetBehaviour>();
    /// <summary>
    /// Common parent for all created target objects; made in Awake before the coroutine that
    /// parents targets to it starts.
    /// </summary>
    private GameObject _targetsParent;
    private UIManager _uiManager;
    /// <summary>
    /// Read by getLastTargetName; nothing in this class assigns it, so it stays null unless it is
    /// set from outside.
    /// </summary>
    internal ImageTargetBehaviour _lastTarget;
    /// <summary>
    /// Holds the bundle loaded by loadingAssetBunle while its prefabs are copied into _objDict.
    /// </summary>
    private AssetBundle _bundle;
    /// <summary>
    /// Clips keyed by asset name; the dictionary is static, so entries outlive any one instance,
    /// and a later load keeps the first clip under a name and logs the duplicate.
    /// </summary>
    public static Dictionary<string, UnityEngine.AudioClip> _DictSounds = new Dictionary<string, AudioClip>();
    /// <summary>
    /// Prefabs keyed by "fenlelix_" plus a name; FenlelixNameUtils.getSoundRes also reads this
    /// dictionary and casts its entries to AudioClip.
    /// </summary>
    public static Dictionary<string, UnityEngine.Object> _objDict = new Dictionary<string, Object>();

    void Awake()
    {
        ARBuilder.Instance.InitializeEasyAR("YOUR_EASYAR_APP_KEY");
        ARBuilder.Instance.EasyBuild();
        // The tracker is looked up only after EasyAR setup, and this one tracker is passed to
        // every target in CreatImageTarget.
        ImageTrackerBaseBehaviour tracker = GameObject.FindObjectOfType<ImageTrackerBaseBehaviour>();

        string jsonFileName = string.Empty;
        jsonFileName = "targets1.json";
        Debug.Log("jsonFileName"+jsonFileName);
        List<Target> targets = null;
        if (jsonFileName != null)
        {
            // The full path is the persistent data path, the fixed MagicFenleLix folder and the
            // name, e.g. .../HiCC/Res/MagicFenleLix/targets1.json.
            targets = ImageTarget.LoadListFromJsonFile(Application.persistentDataPath + "/HiCC/Res/MagicFenleLix/" + jsonFileName, StorageType.Absolute);//所有图片卡片的数据类
        }
        // Created before the coroutines start, because CreatTarget parents every target object to
        // it.
        _targetsParent = new GameObject();
        _targetsParent.transform.localPosition = Vector3.zero;
        _uiManager = UIManager.getInstance();
        Debug.Log("targetscount " + targets.Count);
        // The three coroutines run side by side and Awake returns before any of them finishes;
        // loadingSounds marks the resources loaded when its sounds are in.
        StartCoroutine(CreatImageTarget(targets, tracker));
        StartCoroutine(loadingMainUI());
        Debug.Log("loadingSounds........ Begin");
        StartCoroutine(loadingSounds());
        Debug.Log("loadingSounds........ end");
        my_xml.BookName = "fenlelix";//指定当前书本，用于模型明细界面跳转
    }

    /// <summary>
    /// Waits one frame before each non-null target, so N targets take at least N frames; null
    /// entries are skipped with no wait. Each target gets its own GameObject, is bound to the
    /// tracker and then set up with its data.
    /// </summary>
    private IEnumerator CreatImageTarget(List<Target> targets,ImageTrackerBaseBehaviour _tracker)
    {
        if (targets != null)
        {
            // The loop variable is typed ImageTarget, so each element of the Target list is cast
            // to it.
            foreach (ImageTarget target in targets)
            {
                if(target == null)
                {
                    Debug.Log("target 为空");
                    continue;
                }
                yield return new WaitForEndOfFrame();
                fenlelix_imageTarget targetBehaviour;
                CreatTarget((target).Name, out targetBehaviour);
                targetBehaviour.Bind(_tracker);
                targetBehaviour.SetupWithTarget(target);
                // Each iteration makes a new object, so this check only matters if the same
                // behaviour could come back twice.
                if (!_imageTargets.Contains(targetBehaviour))
                {
                    _imageTargets.Add(targetBehaviour);
                }
                targetBehaviour = null;
            }
        }
        else {
            Debug.Log("targets 为空");
        }
        yield return 0;
    }

    private void CreatTarget(string targetName, out fenlelix_imageTarget targetBehaviour)
    {
        // The GameObject carries the target's name and sits at its parent's origin.
        GameObject target = new GameObject(targetName);
        target.transform.parent = _targetsParent.transform;
        target.transform.localPosition = Vector3.zero;
        targetBehaviour = target.AddComponent<fenlelix_imageTarget>();
    }

    void Start()
    {
        
    }

    private void Update()
    {

    }
    private void OnEnable()
    {

    }

   
    private void Disable()
    {
        
    }

    /// <summary>
    /// 获取上一个识别到的目标的名称
    /// </summary>
    public string getLastTargetName() {
        // Returns null until _lastTarget has been set.
        if(_lastTarget != null)
        {
            return _lastTarget.Target.Name;
        }
        return null;
    }

    /// <summary>
    /// 根据书本类型获取对应的json数据文件名称
    /// </summary>
    private string getFileNameByBookType(BookType type) {
        // BookType.None maps to an empty string, and a value not listed keeps null.
        string FileName = null;
        switch (type)
        {
            case BookType.None:
                FileName = string.Empty;
                break;
            case BookType.LandAnimal:
                FileName = "LandAnimal.json";
                break;
            case BookType.MarineAnimals:
                FileName = "MarineAnimals.json";
                break;
            case BookType.Fruit:
                FileName = "Fruit.json";
                break;
            case BookType.Vehicle:
                FileName = "Vehicle.json";
                break;
            case BookType.Free:
                FileName = "Free.json";
                break;
        }
        return FileName;
    }

    public void releaseAssetBunle()
    {
        if (_objDict != null || _objDict.Count != 0)
        {
            // Clearing the static dictionary drops its references, so UnloadUnusedAssets can free
            // those prefabs.
            _objDict.Clear();
        }
        Resources.UnloadUnusedAssets();//只要没被引用，不会卸载所有应用的asset
       
    }

    /// <summary>
    /// 加载资源文件的主界面
    /// </summary>
    public IEnumerator loadingMainUI() {
		// Loads the atlas bundle first and starts the panel bundle load only inside its callback,
		// so the panel is built after GameManager.ARColorAtlas is set. The inner StartCoroutine is
		// not yielded on, so this coroutine can reach UnloadUnusedAssets before the panel exists.
		yield return StartCoroutine(ComUtil.LoadResoures(Util.DataPath + "uiprefabs/game/ARColorAtlas.assetbundle", delegate(WWW loadFile) {
			GameManager.ARColorAtlas = loadFile.assetBundle;
			StartCoroutine(ComUtil.LoadResoures(Util.DataPath + "uiprefabs/game/UIFenlelixMainPanel.assetbundle", delegate(WWW loadFile1) {
				AssetBundle bundle = loadFile1.assetBundle;
				// Loads the prefab by name, instantiates it, adds FenlelixMainScenesLogic and
				// parents it under the object named UI Root.
				GameObject prefab = bundle.Load("UIFenlelixMainPanel", typeof(GameObject)) as GameObject;
				GameObject uitutleMainPanel = GameObject.Instantiate(prefab) as GameObject;
				uitutleMainPanel.AddComponent<FenlelixMainScenesLogic>();
				Util.SetTransform(uitutleMainPanel, GameObject.Find("UI Root"));
				// Unload(false) frees the bundle's own data but keeps the instantiated panel and
				// the assets already loaded from it.
				bundle.Unload(false);
			}));
		}));
		Resources.UnloadUnusedAssets ();//只要没被引用，不会卸载所有应用的asset
    }

    /// <summary>
    /// 加载所有声音资源
    /// </summary>
    public IEnumerator loadingSounds()
    {
        // Adds every object in the sound bundle under its asset name; a name that is already
        // present is logged and skipped, so the first clip wins.
        yield return StartCoroutine(FenlelixGameManager.DownLoad(Util.DataPath + "MagicFenleLix/fenlelixSounds.assetbundle",delegate(WWW loadFile) {
            AssetBundle bundle = loadFile.assetBundle;
            Object[] objs = bundle.LoadAll();
            foreach (Object obj in objs)
            {
                if (_DictSounds.ContainsKey(obj.name))
                {
                    Debug.LogError(obj.name + "已经存在......");
                    continue;
                }
                // An asset that is not an AudioClip is stored as a null value under its name.
                _DictSounds.Add(obj.name, obj as AudioClip);
            }
            bundle.Unload(false);
            Debug.Log("+++end+++++++++++++");
        }
        ));
        // Set only after the DownLoad coroutine has finished.
        FenlelixGameManager.loadResouresFinish = true;
    }

    /// <summary>
    /// 加载AB包的资源（弃用）
    /// </summary>
    public IEnumerator loadingAssetBunle(List<Target> targetlist)
    {
        // Loads the first entry of Constance._DownLandFileList from LOCAL_RES_PATH through a file
        // URL. It then copies one prefab per target, named "fenlelix_" plus the target name, and a
        // fixed set of scene prefabs into _objDict.
        if (_objDict != null || _objDict.Count != 0)
        {
            _objDict.Clear();
        }
            // Overwrites the shared static path before building the URL.
            ResUpdate.LOCAL_RES_PATH = Application.persistentDataPath + "/Res/";

        Debug.Log("Constance._DownLandFileList[0] ------------>" + Constance._DownLandFileList[0]);

        WWW asset = new WWW("file:///" + ResUpdate.LOCAL_RES_PATH + Constance._DownLandFileList[0]);
        yield return asset;
        if (asset.error == null)
        {
            _bundle = asset.assetBundle;

            Log.Debug("loadingAssetBunle............." + _bundle.name);
            Debug.Log("start loading AssetBunle.............");
            UnityEngine.Object obj = null;

            for (int i = 0; i < targetlist.Count; i++)
            {
                Log.Debug(targetlist[i].Name);
                // Prefabs are stored under "fenlelix_" plus the target name. Missing ones are
                // skipped, one per frame.
                obj = _bundle.Load("fenlelix_" + targetlist[i].Name, typeof(GameObject));//读取目标物品
                if (obj != null)
                {
                    // Add throws on a duplicate key, so two targets with the same name would stop
                    // this coroutine at the second one.
                    _objDict.Add("fenlelix_" + targetlist[i].Name, obj);
                }
                yield return new WaitForEndOfFrame();
            }

            // Scene prefabs; most are keyed by the same names that getScenesByName returns and
            // that setSizeByName places.
            obj = _bundle.Load("fenlelix_shui", typeof(GameObject));
            if (obj != null)
            {
                _objDict.Add("fenlelix_shui", obj);
            }
            obj = _bundle.Load("fenlelix_animal_changjing", typeof(GameObject));
            if (obj != null)
            {
                _objDict.Add("fenlelix_animal_changjing", obj);
            }
            obj = _bundle.Load("fenlelix_feijichangjing", typeof(GameObject));
            if (obj != null)
            {
                _objDict.Add("fenlelix_feijichangjing", obj);
            }
            obj = _bundle.Load("fenlelix_zhishengfeiji_changjing", typeof(GameObject));
            if (obj != null)
            {
                _objDict.Add("fenlelix_zhishengfeiji_changjing", obj);
            }
            obj = _bundle.Load("fenlelix_gonglu", typeof(GameObject));
            if (obj != null)
            {
                _objDict.Add("fenlelix_gonglu", obj);
            }
            obj = _bundle.Load("fenlelix_changjing_motuoche", typeof(GameObject));
            if (obj != null)
            {
                _objDict.Add("fenlelix_changjing_motuoche", obj);
            }
            obj = _bundle.Load("fenlelix_fruit_dimian", typeof(GameObject));
            if (obj != null)
            {
                _objDict.Add("fenlelix_fruit_dimian", obj);
            }
            obj = _bundle.Load("fenlelix_pingguo_changjing", typeof(GameObject));
            if (obj != null)
            {
                _objDict.Add("fenlelix_pingguo_changjing", obj);
            }
            obj = _bundle.Load("fenlelix_fruit_caiban", typeof(GameObject));
            if (obj != null)
            {
                _objDict.Add("fenlelix_fruit_caiban", obj);
            }
            obj = _bundle.Load("fenlelix_lajiao_dimian", typeof(GameObject));
            if (obj != null)
            {
                _objDict.Add("fenlelix_lajiao_dimian", obj);
            }
            FenlelixGameManager.loadResouresFinish = true;
            Debug.Log("loading AssetBunle to _objDict............." + _objDict.Count);
            // The bundle is unloaded only on the success path, after every load above.
            _bundle.Unload(false);

        }
        else
        {
            // Set on the error path as well, so the flag reports that loading is over, not that it
            // succeeded.
            FenlelixGameManager.loadResouresFinish = true;
            Debug.Log("asset" + asset.ToString());
        }
    }
}

/*
 * Sets up EasyAR when the object wakes: it passes the key to the engine, runs the build call, then
 * loads a list of image targets from a JSON file under the persistent data path. Each valid image
 * target whose name contains "Game_" gets a game component, chosen by exact name, on a new object
 * under the SanGuoUI object. Every other target gets a GuoBaoARImageTargetBehavior on a new object
 * under a generated parent. Both kinds are bound to the scene's ImageTrackerBaseBehaviour first
 * and then set up with their target.
 */
using UnityEngine;
using System.Collections;
using EasyAR;
using System.Collections.Generic;
using System.Linq;
public class GuoBaoARInitAR : MonoBehaviour
{
    /// <summary>
    /// The one tracker every created target is bound to. It is found in InitImageTargets; if the
    /// scene has none it is null, and null is then passed to every Bind call.
    /// </summary>
    private ImageTrackerBaseBehaviour _GuoBaoARTracker;
    /// <summary>
    /// Parent for the objects of non-game targets, created in Awake at the world origin before any
    /// target is made.
    /// </summary>
    private GameObject _targetsParent;
    GuoBaoVideoTargetBehavior target;
    /// <summary>
    /// Looked up once in Awake; FindObjectOfType returns null when the scene has no
    /// RealityPlaneBehaviour.
    /// </summary>
    RealityPlaneBehaviour _realityPlane;
    //种子口令
    string key = "YOUR_EASYAR_KEY";   //替换成自己在www.easyar.com中申请的KEY

    /// <summary>
    /// Parent for every object made by addGameImageTarget. It is found by the name "SanGuoUI", so
    /// without such an object it is null, and the first matching game target throws when its parent
    /// is set.
    /// </summary>
    GameObject _sanGuoGameUI;
    /// <summary>
    /// The steps run in this order because InitImageTargets needs both _targetsParent and
    /// _sanGuoGameUI to be set before it creates any child objects.
    /// </summary>
    void Awake()
    {
        //初始化
        ARBuilder.Instance.InitializeEasyAR(key);
        ARBuilder.Instance.EasyBuild();

        _targetsParent = new GameObject("_targetParent");
        //查找场景中的SanGuoUI
        _sanGuoGameUI = GameObject.Find("SanGuoUI");
        _realityPlane = FindObjectOfType<RealityPlaneBehaviour>();
        //添加AR识别图组件
        InitImageTargets(Application.persistentDataPath + "/HiCC/Res/ThreeCountry/targets.json");

    }

    //初始化图片组件
    private void InitImageTargets(string path)
    {
        // Looked up here, not in a field initialiser, so it is read after the two EasyAR calls in
        // Awake have run.
        _GuoBaoARTracker = FindObjectOfType<ImageTrackerBaseBehaviour>();

        // One out variable reused for each non-game target; CreatTarget assigns a fresh behaviour
        // before each Bind, so no behaviour is bound twice.
        GuoBaoARImageTargetBehavior targetBehavior;
        //将json字符串中的值实例化成object类型
        List<Target> targets = ImageTarget.LoadListFromJsonFile(path, StorageType.Absolute);

        // Only entries whose IsValid is true and that are ImageTarget instances pass. Any other
        // entry in the JSON list is skipped without a message.
        foreach (var imageTarget in targets.Where(t => t.IsValid).OfType<ImageTarget>())
        {

            // Any name containing "Game_" takes this branch, for example "bookOne_Game_A". A name
            // of that kind that matches no case in addGameImageTarget gets no object at all, and
            // it gets no model either.
            if (imageTarget.Name.Contains("Game_"))
            {
                //实例化游戏组件
                addGameImageTarget(imageTarget.Name, _GuoBaoARTracker, imageTarget);
            }
            else
            {
                //实例化模型 
                CreatTarget(imageTarget.Name, out targetBehavior);
                // Bind to the tracker comes before SetupWithTarget, the same order the game branch
                // uses.
                targetBehavior.Bind(_GuoBaoARTracker);
                targetBehavior.SetupWithTarget(imageTarget);
            }
        }
        targetBehavior = null;
    }

    /// <summary>
    /// Makes an empty object named after the target under _targetsParent and hands back its new
    /// GuoBaoARImageTargetBehavior; binding and setup are left to the caller.
    /// </summary>
    private void CreatTarget(string targetName, out GuoBaoARImageTargetBehavior targetBehaviour)
    {
        //动态添加 目标物体
        GameObject target = new GameObject(targetName);
      
        // The parent is set first so the zero position that follows is relative to _targetsParent.
        target.transform.parent = _targetsParent.transform;
        target.transform.localPosition = Vector3.zero;
        //targetBehavior 设置为target的附加目标组件
        targetBehaviour = target.AddComponent<GuoBaoARImageTargetBehavior>();
    }


    void Start()
    {
    }


    void OnDestory()
    {
  
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    /// <summary>
    /// 遍历图片组件添加动画物体
    /// </summary>
    void addGameImageTarget(string Name, ImageTrackerBaseBehaviour imageTracker, ImageTarget imageTarget)
    {
        // Names are matched exactly and case-sensitively against sixteen cases, four per book.
        // Each case makes an object named after the target under _sanGuoGameUI, adds one game
        // component, binds it to imageTracker and sets it up with imageTarget. A name that matches
        // no case does nothing. To add a game, add a case with the same four steps.
        switch (Name)
        {
            case "bookOne_Game_A":
                GameObject GameOne1 = new GameObject(Name);//创建游戏物体
                // Game objects go under the UI object rather than _targetsParent, and zero local
                // position places them at that object's origin.
                GameOne1.transform.parent = _sanGuoGameUI.transform;
                GameOne1.transform.localPosition = Vector3.zero;
                ChooseWeapon chooWeapon = GameOne1.AddComponent<ChooseWeapon>();//附加游戏模式脚本ChooseWeapon
                chooWeapon.Bind(imageTracker);
                chooWeapon.SetupWithTarget(imageTarget);//绑定脚本
                break;
            case "bookOne_Game_B":
                GameObject GameOne2 = new GameObject(Name);
                GameOne2.transform.parent = _sanGuoGameUI.transform;
                GameOne2.transform.localPosition = Vector3.zero;
                ChooseWater chooWater = GameOne2.AddComponent<ChooseWater>();
                chooWater.Bind(imageTracker);
                chooWater.SetupWithTarget(imageTarget);
                break;
            case "bookOne_Game_C":
                GameObject GameOne3 = new GameObject(Name);
                GameOne3.transform.parent = _sanGuoGameUI.transform;
                GameOne3.transform.localPosition = Vector3.zero;
                DragBookOne DraBookOne = GameOne3.AddComponent<DragBookOne>();
                DraBookOne.Bind(imageTracker);
                DraBookOne.SetupWithTarget(imageTarget);
                break;
            case "bookOne_Game_D":
                GameObject GameOne4 = new GameObject(Name);
                GameOne4.transform.parent = _sanGuoGameUI.transform;
                GameOne4.transform.localPosition = Vector3.zero;
                ChooseSoldier chooseSolider = GameOne4.AddComponent<ChooseSoldier>();
                chooseSolider.Bind(imageTracker);
                chooseSolider.SetupWithTarget(imageTarget);
                break;
            case "bookTwo_Game_A":
                GameObject GameTwo1 = new GameObject(Name);
                GameTwo1.transform.parent = _sanGuoGameUI.transform;
                GameTwo1.transform.localPosition = Vector3.zero;
                DragBookTwo DraBokTwo = GameTwo1.AddComponent<DragBookTwo>();
                DraBokTwo.Bind(imageTracker);
                DraBokTwo.SetupWithTarget(imageTarget);
                break;
            case "bookTwo_Game_B":
                GameObject GameTwo2 = new GameObject(Name);
                GameTwo2.transform.parent = _sanGuoGameUI.transform;
                GameTwo2.transform.localPosition = Vector3.zero;
                ChooseJigsaw chooseJigSaw = GameTwo2.AddComponent<ChooseJigsaw>();
                chooseJigSaw.Bind(imageTracker);
                chooseJigSaw.SetupWithTarget(imageTarget);
                break;
            case "bookTwo_Game_C":
                GameObject GameTwo3 = new GameObject(Name);
                GameTwo3.transform.parent = _sanGuoGameUI.transform;
                GameTwo3.transform.localPosition = Vector3.zero;
                DragBookWord DragBookWor = GameTwo3.AddComponent<DragBookWord>();
                DragBookWor.Bind(imageTracker);
                DragBookWor.SetupWithTarget(imageTarget);
                break;
            case "bookTwo_Game_D":
                GameObject GameTwo4 = new GameObject(Name);
                GameTwo4.transform.parent = _sanGuoGameUI.transform;
                GameTwo4.transform.localPosition = Vector3.zero;
                ChooseBlock chooseBlock = GameTwo4.AddComponent<ChooseBlock>();
                chooseBlock.Bind(imageTracker);
                chooseBlock.SetupWithTarget(imageTarget);
                break;
            case "bookThree_Game_A":
                GameObject GameThree1 = new GameObject(Name);
                GameThree1.transform.parent = _sanGuoGameUI.transform;
                GameThree1.transform.localPosition = Vector3.zero;
                DragBookNumber DragBookNumb = GameThree1.AddComponent<DragBookNumber>();
                DragBookNumb.Bind(imageTracker);
                DragBookNumb.SetupWithTarget(imageTarget);
                break;
            case "bookThree_Game_B":
                GameObject GameThree2 = new GameObject(Name);
                GameThree2.transform.parent = _sanGuoGameUI.transform;
                GameThree2.transform.localPosition = Vector3.zero;
                ChooseTool chooTool = GameThree2.AddComponent<ChooseTool>();
                chooTool.Bind(imageTracker);
                chooTool.SetupWithTarget(imageTarget);
                break;
            case "bookThree_Game_C":
                GameObject GameThree3 = new GameObject(Name);
                GameThree3.transform.parent = _sanGuoGameUI.transform;
                GameThree3.transform.localPosition = Vector3.zero;
                ChooseShadow chooShadow = GameThree3.AddComponent<ChooseShadow>();
                chooShadow.Bind(imageTracker);
                chooShadow.SetupWithTarget(imageTarget);
                break;
            case "bookThree_Game_D":
                GameObject GameThree4 = new GameObject(Name);
                GameThree4.transform.parent = _sanGuoGameUI.transform;
                GameThree4.transform.localPosition = Vector3.zero;
                ChooseRiver chooRiver = GameThree4.AddComponent<ChooseRiver>();
                chooRiver.Bind(imageTracker);
                chooRiver.SetupWithTarget(imageTarget);
                break;
            case "bookFour_Game_A":
                GameObject GameFour1 = new GameObject(Name);
                GameFour1.transform.parent = _sanGuoGameUI.transform;
                GameFour1.transform.localPosition = Vector3.zero;
                ChooseFire chooFire = GameFour1.AddComponent<ChooseFire>();
                chooFire.Bind(imageTracker);
                chooFire.SetupWithTarget(imageTarget);
                break;
            case "bookFour_Game_B":
                GameObject GameFour2 = new GameObject(Name);
                GameFour2.transform.parent = _sanGuoGameUI.transform;
                GameFour2.transform.localPosition = Vector3.zero;
                ChooseNumber chooseNumber = GameFour2.AddComponent<ChooseNumber>();
                chooseNumber.Bind(imageTracker);
                chooseNumber.SetupWithTarget(imageTarget);
                break;
            case "bookFour_Game_C":
                GameObject GameFour3 = new GameObject(Name);
                GameFour3.transform.parent = _sanGuoGameUI.transform;
                GameFour3.transform.localPosition = Vector3.zero;
                DragAnimalsToImage animal = GameFour3.AddComponent<DragAnimalsToImage>();
                animal.Bind(imageTracker);
                animal.SetupWithTarget(imageTarget);
                break;
            case "bookFour_Game_D":
                GameObject GameFour4 = new GameObject(Name);
                GameFour4.transform.parent = _sanGuoGameUI.transform;
                GameFour4.transform.localPosition = Vector3.zero;
                DragDrum dragDrum = GameFour4.AddComponent<DragDrum>();
                dragDrum.Bind(imageTracker);
                dragDrum.SetupWithTarget(imageTarget);
                break;
          
        }
    }

    void OnApplicationPause(bool pause)
    {

    }

    /// <summary>
    /// Waits one second, then resumes the EasyAR engine; as a coroutine it runs only when started
    /// with StartCoroutine.
    /// </summary>
    IEnumerator startTracker()
    {
        // WaitForSeconds counts scaled time, so a Time.timeScale of zero would hold back the
        // resume.
        yield return new WaitForSeconds(1f);
        Engine.Resume();
    }
}

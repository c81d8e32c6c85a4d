/*
 * Builds the game's main scene and its menu panel. Awake places the scene model and the player
 * character. Each comes from a prefab already cached on GameManager, or else from an asset bundle
 * that is loaded, instantiated and then cached for later visits. Start finds the named child
 * buttons and wires their click handlers, starts the menu music and shows the candy count. When
 * the user is logged in, it also asks the server for purchases and stores unlock flags in
 * PlayerPrefs. The instances are registered on RegisterManager so OnDestroy can remove them, and
 * the UIMgr load callbacks hide this panel when another UI opens.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using LitJson;
using UnityEngine;

/// <summary>
/// 游戏主场景界面类.
/// </summary>
public class UIMainPanel : SingletonMonoBase<UIMainPanel>, IResLoadListener,UIMgr.ILoadUIListener
{

    /// <summary>
    /// Label under the "tangguo" button, found in Start; it is null before Start runs, which is why
    /// the candy methods check it first.
    /// </summary>
    private UILabel candyCount;
    public static UIMainPanel _instance;
    private TweenPosition tweenPosition;
    
    /// <summary>
    /// Child object names looked up in Start. Handlers are matched by index, so the order matters:
    /// 0 settings, 1 OnClickCloudAR, 2 bookshelf, 3 kaoyikao, 4 candy, 5 mall. Reordering entries
    /// attaches the wrong handlers.
    /// </summary>
    private List<string> mNameList = new List<string> 
    {
        "shezhi","wanyiwanBtn","bookShelfBtn","kaoyikaoBtn","tangguo","shiwan"
    };

    /// <summary>
    /// Filled by ComUtil.GetTransformInChild in Start with the children whose names appear in
    /// mNameList.
    /// </summary>
    private List<Transform> mTransformList = new List<Transform>();


    /// <summary>
    /// Places the scene first, then the player. A cached prefab is instantiated at once; otherwise
    /// the bundle load is asynchronous, so RegisterManager._scene and _player stay unset until the
    /// load callback runs.
    /// </summary>
    public void Awake()
    {

        if (GameManager.chengjing != null)
        {
            GameObject go = (GameObject)Instantiate(GameManager.chengjing);

            go.transform.localPosition = Vector3.zero;
            go.transform.localScale = Vector3.one;

            RegisterManager.Instance._scene = go;
        }
        else
        {
            StartCoroutine(ComUtil.LoadResoures(Util.DataPath + "changjing/changjing.assetbundle",
                (loadFile) =>
                {
                    AssetBundle ab = loadFile.assetBundle;
                    UnityEngine.Object obj = ab.Load("changjing", typeof(GameObject));
                    GameObject go = (GameObject)Instantiate(obj);

                    go.transform.localPosition = Vector3.zero;
                    go.transform.localScale = Vector3.one;
                    // The prefab is cached, not the instance, so later Awake calls take the
                    // synchronous branch until OnbookShelfBtn clears the cache.
                    GameManager.chengjing = obj;

                    RegisterManager.Instance._scene = go;
                    // Unload(false) frees the bundle's file data but keeps loaded objects, so the
                    // cached prefab stays usable.
                    ab.Unload(false);
                }));
            
        }
        if (GameManager.CCObj != null)
        {
            GameObject go = (GameObject)Instantiate(GameManager.CCObj);
            // The player appears directly at the origin only when isWanYiWan is true and
            // isFenlelixKaoKaoNi is false. In every other case it starts 2 units up, slides down
            // over 1 second and plays the entrance particle. OnKaoyikaoBtn sets
            // isFenlelixKaoKaoNi, so the next visit uses the drop-in.
            if (GameManager.isWanYiWan&& !GameManager.isFenlelixKaoKaoNi)
            {
                go.transform.localPosition = Vector3.zero;
            }
            else
            {
                go.transform.localPosition = new Vector3(0, 2, 0);
                TweenPosition.Begin(go, 1.0f, Vector3.zero);
                StartCoroutine(loadParticle());
            }
            go.transform.localScale = Vector3.one;
            // daoju and PlayAnimal go on the first child, so the CC prefab must have at least one
            // child or GetChild(0) throws.
            go.AddComponent<PlayerController>();
            go.transform.GetChild(0).gameObject.AddComponent<daoju>();
            go.transform.GetChild(0).gameObject.AddComponent<PlayAnimal>();

            RegisterManager.Instance._player = go;
        }
        else
        {
            // Mirrors the cached branch above; changes to placement or components need to be made
            // in both places.
            StartCoroutine(ComUtil.LoadResoures(Util.DataPath + "CC/CC.assetbundle",
                (loadFile) =>
                {
                    AssetBundle ab = loadFile.assetBundle;
                    UnityEngine.Object obj = ab.Load("CC", typeof(GameObject));
                    GameObject go = (GameObject)Instantiate(obj);
                    if (GameManager.isWanYiWan && !GameManager.isFenlelixKaoKaoNi)
                    {
                        go.transform.localPosition = Vector3.zero;
                    }
                    else
                    { 
                        go.transform.localPosition = new Vector3(0, 2, 0);
                        TweenPosition.Begin(go, 1.0f, Vector3.zero);
                        StartCoroutine(loadParticle());
                    }
                    go.transform.localScale = Vector3.one;
                    go.AddComponent<PlayerController>();
                    go.transform.GetChild(0).gameObject.AddComponent<daoju>();
                    go.transform.GetChild(0).gameObject.AddComponent<PlayAnimal>();

                    RegisterManager.Instance._player = go;
                    GameManager.CCObj = obj;
                    ab.Unload(false);
                }));

         }
    }

   

    private void Start()
    {
        ComUtil.GetTransformInChild(mNameList, transform, ref mTransformList);
        // A found transform whose name matches no entry gets no handler; a name missing from the
        // hierarchy is simply absent from mTransformList.
        for (int i = 0; i < mTransformList.Count; i++)
        {
            if (mNameList[0].Equals(mTransformList[i].name))
            {
                UIEventListener.Get(mTransformList[i].gameObject).onClick = OnSetting;
            }
            else if (mNameList[1].Equals(mTransformList[i].name))
            {
                UIEventListener.Get(mTransformList[i].gameObject).onClick = OnClickCloudAR;
            }
            else if (mNameList[2].Equals(mTransformList[i].name))
            {
                UIEventListener.Get(mTransformList[i].gameObject).onClick = OnbookShelfBtn;
            }
            else if (mNameList[3].Equals(mTransformList[i].name))
            {
                UIEventListener.Get(mTransformList[i].gameObject).onClick = OnKaoyikaoBtn;
            }
            else if (mNameList[4].Equals(mTransformList[i].name))
            {
                UIEventListener.Get(mTransformList[i].gameObject).onClick = OnCandy;
                // The count text is the "Label" child of the candy button, and candyCount stays
                // null if it is not found.
                candyCount = mTransformList[i].FindChild("Label").GetComponent<UILabel>();
                Debug.Log(candyCount);
            }
            else if (mNameList[5].Equals(mTransformList[i].name))
            {
                UIEventListener.Get(mTransformList[i].gameObject).onClick = OnMallBtn;
            }
        }
       
        // Music plays on the AudioSource of the object named "3DCamera"; if that object or
        // component is missing, this line throws.
        AudioSource bg = GameObject.Find("3DCamera").GetComponent<AudioSource>();
        bg.clip = Resources.Load("UISounds/mainSounds/UISound/Menu_CJ", typeof(AudioClip)) as AudioClip;
        bg.Play();

        // This refresh runs after candyCount is assigned. The earlier call from OnEnable can run
        // before Start, while the label is still null.
        this.OnSetCandy();

        // Purchases are fetched only when the "isLogin" preference is exactly "1".
        if (PlayerPrefs.GetString("isLogin").Equals("1"))
        {
            StartCoroutine(ConnectionToolPro.OnGetPurchaseItem(Constance.GETPURCHASEITEM,
                PlayerPrefs.GetString(Constance.TELEPHONE), OnGetPurchItem));
            
        }

    }

    /// <summary>
    /// On a transport error, nothing changes. On a response whose "id" is "100", each purchaseitem
    /// entry's itemType string code sets one unlock key to 1. Unknown codes are ignored, and no
    /// flag is cleared here, so unlocks only accumulate.
    /// </summary>
    private void OnGetPurchItem(WWW data)
    {
        if (data.error != null)
        {
            return;
        }
        JsonData jd = JsonMapper.ToObject(data.text);
        Log.Debug(data.text);
        if (jd["id"].ToString().Equals("100"))
        {
            for (int i = 0; i < jd["purchaseitem"].Count; i++)
            {
                if (jd["purchaseitem"][i]["itemType"].Equals("6"))
                {
                    PlayerPrefs.SetInt(Constance.FenleLix_UnLock, 1);
                }
                else if (jd["purchaseitem"][i]["itemType"].Equals("7"))
                {
                    PlayerPrefs.SetInt(Constance.MagicMat_UnLock, 1);
                }
                else if (jd["purchaseitem"][i]["itemType"].Equals("1"))
                {
                    PlayerPrefs.SetInt(Constance.MagicZoo_UnLock, 1);
                }
                else if (jd["purchaseitem"][i]["itemType"].Equals("2"))
                {
                    PlayerPrefs.SetInt(Constance.MagicDinosaur_UnLock, 1);
                }
                else if (jd["purchaseitem"][i]["itemType"].Equals("4"))
                {
                    PlayerPrefs.SetInt(Constance.MagicFruitsEnglish_Unlock, 1);
                }
                else if (jd["purchaseitem"][i]["itemType"].Equals("8"))
                {
                    PlayerPrefs.SetInt(Constance.QiTianZhen_Unlock, 1);
                }
                else if (jd["purchaseitem"][i]["itemType"].Equals("9"))
                {
                    PlayerPrefs.SetInt(Constance.RainDrop_Unlock, 1);
                }
                else if (jd["purchaseitem"][i]["itemType"].Equals("10"))
                {
                    PlayerPrefs.SetInt(Constance.GalsaRio_Unlock, 1);
                }
            }
        }
    }

    /// <summary>
    /// Only plays the press animation; any further action is left to the animation or other
    /// listeners.
    /// </summary>
    private void OnMallBtn(GameObject go)
    {
        go.GetComponent<Animator>().Play("buttonAnimation");
    }

    /// <summary>
    /// Loads the Window bundle, instantiates it at the origin and unloads the bundle data. Because
    /// of yield return StartCoroutine, the coroutine ends only after the load finishes.
    /// </summary>
    private IEnumerator startLoad()
    {
        Log.Debug("load------------------------1");

        yield return StartCoroutine(ComUtil.LoadResoures(Util.DataPath + "QiTianZhen/res/Window.assetbundle",
            (loadFile) =>
            {
                AssetBundle ab = loadFile.assetBundle;
                UnityEngine.Object obj = ab.Load("Window", typeof(GameObject));
                GameObject go = (GameObject)Instantiate(obj);

                go.transform.localPosition = Vector3.zero;
                go.transform.localScale = Vector3.one;
                ab.Unload(false);
                Log.Debug("load------------------------1.1");
            }));
    }

    /// <summary>
    /// Spawns the player's entrance particle from its bundle and plays the "chuansong_black" sound
    /// at the same moment.
    /// </summary>
    private IEnumerator loadParticle()
    {
        yield return StartCoroutine(ComUtil.LoadResoures(Util.DataPath + "/daoju/CC_Enter_Particle.assetbundle",
            (loadFile) =>
            {
                AssetBundle ab = loadFile.assetBundle;
                UnityEngine.Object obj = ab.Load("CC_Enter_Particle", typeof(GameObject));
                GameObject go = (GameObject)Instantiate(obj);
                SingletonMonoBase<SoundManage>.Instance.OnPlaySound("chuansong_black",null);
                ab.Unload(false);
            }));
    }

    /// <summary>
    /// Without network it shows a 3-second tip and returns before the press animation, so the
    /// button does nothing else.
    /// </summary>
    private void OnClickCloudAR(GameObject go)
    {
        if (!Util.NetAvailable)
        {
            UIManager.getInstance().showTextTips("当前状态未联网无法使用!",3.0f,0f);
            return;
        }
		PlayerController.Instance.OnDestoryShiWuXiangXiangKuang();
        go.GetComponent<Animator>().Play("buttonAnimation");
        
        
    }

    /// <summary>
    /// Removes the scene and player instances registered in Awake. The prefabs cached on
    /// GameManager survive, so the next Awake reuses them.
    /// </summary>
    public void OnDestroy()
    {
        Log.Debug("Ondestory...................");
        if (RegisterManager.Instance!=null)
        {
            Destroy(RegisterManager.Instance._player);
            
        }
        if (RegisterManager.Instance != null)
        {
            Destroy(RegisterManager.Instance._scene);
        }
    }

    /// <summary>
    /// Downloads a version text and takes its first comma-separated field as the resource name. It
    /// then runs loadab and loadchangjing one after the other. On a download error it only logs.
    /// </summary>
    public IEnumerator loadStreamAsset()
    {

        WWW loadfile = new WWW("http://203.0.113.10:8085/HiCC/Android/version.txt");
        yield return loadfile;

        if (loadfile.isDone && string.IsNullOrEmpty(loadfile.error) )
        {
            string[] strversion = loadfile.text.Split(',');
            string name = strversion[0];
            Log.Debug(name);
            yield return StartCoroutine(loadab(name));
            yield return StartCoroutine(loadchangjing());
        }
        else
        {
            Log.Debug(loadfile.error);
        }
    }

    /// <summary>
    /// Loads the scene bundle from the local Res/CC folder and places it at the origin. Unlike
    /// Awake, it neither registers nor caches the result.
    /// </summary>
    private IEnumerator loadchangjing()
    {
        WWW loadfile = new WWW("file:///" + Application.persistentDataPath + "/Res/CC/changjing.assetbundle");

        yield return loadfile;
        if (loadfile.isDone && string.IsNullOrEmpty(loadfile.error))
        {
            AssetBundle ab = loadfile.assetBundle;
            UnityEngine.Object obj = ab.Load("changjing", typeof(GameObject));
            GameObject go = (GameObject)Instantiate(obj);

            go.transform.localPosition = Vector3.zero;
            go.transform.localScale = Vector3.one;
            ab.Unload(false);
        }
        else
        {
            Log.Debug(loadfile.error);
        }
    }

    /// <summary>
    /// Instantiates the player from the local CC bundle with a 1.5-second drop-in and a particle
    /// from Resources. It then writes the bundle's bytes to a file derived from name. The first '/'
    /// segment becomes a folder under Res and the last segment the file name. For example,
    /// "CC/CC.assetbundle" gives folder "CC" and file "CC.assetbundle", while a name without '/'
    /// uses the whole name for both.
    /// </summary>
    private IEnumerator loadab(string name)
    {
        WWW loadfile = new WWW("file:///" + Application.persistentDataPath + "/Res/CC/CC.assetbundle");

        yield return loadfile;
        if (loadfile.isDone && string.IsNullOrEmpty(loadfile.error))
        {
            AssetBundle ab = loadfile.assetBundle;
            UnityEngine.Object obj = ab.Load("CC",typeof(GameObject));
            GameObject go = (GameObject)Instantiate((GameObject)obj);
            GameObject go1 = (GameObject)Instantiate(Resources.Load("daoju/CC_Enter_Particle"));
            go.transform.localPosition = new Vector3(0, 2, 0);
            TweenPosition.Begin(go, 1.5f, Vector3.zero);
            go.transform.localScale = Vector3.one;
            go.AddComponent<PlayerController>();
            go.transform.GetChild(0).gameObject.AddComponent<daoju>();
            go.transform.GetChild(0).gameObject.AddComponent<PlayAnimal>();

            string[] str = name.Split('/');
            Log.Debug(str[0]);
            string strname = str[str.Length - 1];
            Log.Debug(strname);
            string resRoot = Path.GetFullPath(Application.persistentDataPath + @"/Res/");
            string path = Application.persistentDataPath + @"/Res/" + str[0] + @"/qq/123/45345/456456/";
            string filePath = Path.GetFullPath(path + strname);
            // GetFullPath resolves segments such as "..", so both the folder and the file must
            // resolve strictly inside Res. Otherwise only a log entry is written.
            if (IsInsideFolder(resRoot, Path.GetFullPath(path)) && IsInsideFolder(resRoot, filePath))
            {
                if (!Directory.Exists(path))
                {
                    Directory.CreateDirectory(path);
                }
                Log.Debug(path);
                // FileMode.Create overwrites an existing file of the same name.
                FileStream fs = new FileStream(filePath, FileMode.Create);
                fs.Write(loadfile.bytes, 0, loadfile.bytes.Length);
                fs.Flush();
                fs.Close();
            }
            else
            {
                Log.Debug("invalid resource name: " + name);
            }
            // The bundle is unloaded only after its bytes have been written, since the write reads
            // loadfile.bytes.
            ab.Unload(false);

        }
        else
        {
            Log.Debug(loadfile.error);
        }
    }
    
    /// <summary>
    /// Ensures root ends with a separator before the prefix test, so "/data/Res" does not match
    /// "/data/ResX/a". The comparison is ordinal and case-sensitive. The path must also be longer
    /// than the root, so "/data/Res/" itself returns false while "/data/Res/CC/" returns true.
    /// </summary>
    private static bool IsInsideFolder(string root, string fullPath)
    {
        string rootWithSep = root.EndsWith(Path.DirectorySeparatorChar.ToString()) || root.EndsWith(Path.AltDirectorySeparatorChar.ToString())
            ? root
            : root + Path.DirectorySeparatorChar;
        return fullPath.StartsWith(rootWithSep, StringComparison.Ordinal) && fullPath.Length > rootWithSep.Length;
    }

    private void OnKaoyikaoBtn(GameObject go)
    {
        // This flag makes the next Awake use the drop-in entrance instead of placing the player
        // directly.
        GameManager.isFenlelixKaoKaoNi = true;
        PlayerController.Instance.OnDestoryShiWuXiangXiangKuang();
        go.GetComponent<Animator>().Play("buttonAnimation");
    }

    /// <summary>
    /// 酷爱书屋点击方法.
    /// </summary>
    /// <param name="go">物体</param>
    private void OnbookShelfBtn(GameObject go)
    {
        // Clears both cached prefabs, so the next Awake reloads the scene and player from their
        // bundles. UnloadUnusedAssets then frees what is no longer referenced.
        DestroyImmediate(GameManager.chengjing);
        GameManager.chengjing = null;
        DestroyImmediate(GameManager.CCObj);
        GameManager.CCObj = null;
        Resources.UnloadUnusedAssets();
        go.GetComponent<Animator>().Play("buttonAnimation");
       
    }
    public void OnEnable()
    {
        // Refreshes the count every time the panel is re-enabled, not only on first start.
        this.OnSetCandy();
    }


    /// <summary>
    /// Logged-in users get the count from the server through afterGetCandy. Otherwise the locally
    /// stored count is shown. The Unity bool test on candyCount is false when the label is null or
    /// destroyed.
    /// </summary>
    public void  OnSetCandy()
    {
        Log.Debug("OnSetCandy");
        if (PlayerPrefs.GetString("isLogin").Equals("1"))
        {
            StartCoroutine(ConnectionToolPro.UserInfoManager(afterGetCandy, "getusercandy",PlayerPrefs.GetString(Constance.TELEPHONE), string.Empty));
        }
        else if(candyCount)
        {
            candyCount.text = Util.GetInt(Constance.CANDYCOUNT).ToString();
        }
    }

    /// <summary>
    /// For a null result or a transport error, the local count is shown, clamped to 0, so a stored
    /// -3 displays "0". Response id "100" stores and shows the server total. Id "1010" is silent,
    /// and any other id shows the server's msg for 2 seconds.
    /// </summary>
    private void afterGetCandy(WWW candyData)
    {
        Log.Debug(candyData);
        if (candyData == null)
        {
            if (candyCount != null)
            {
                candyCount.text = Util.GetInt(Constance.CANDYCOUNT) < 0 ? 0.ToString() : Util.GetInt(Constance.CANDYCOUNT).ToString();
            } 
            return;
        }
        if (candyData.error != null)
        {
            Log.Debug(@"连接服务器失败");
            if (candyCount != null)
            {
                candyCount.text = Util.GetInt(Constance.CANDYCOUNT) < 0 ? 0.ToString() : Util.GetInt(Constance.CANDYCOUNT).ToString();
            }
        }
        else
        {
            Log.Debug(candyData.text);
            JsonData jd = JsonMapper.ToObject(candyData.text);
            if (jd["id"].ToString().Equals("100"))
            {
                if (PlayerPrefs.GetString("isLogin").Equals("1"))
                {
                    // jd[1] reads the response's second member by position, so it depends on the
                    // server's field order; int.Parse throws if candytotalcount is not an integer.
                    Util.SetInt(Constance.CANDYCOUNT, int.Parse(jd[1]["candytotalcount"].ToString()));
                }
                if (candyCount!=null)
                {
                    candyCount.text = Util.GetInt(Constance.CANDYCOUNT).ToString();
                }
                
            }
            else if (!jd["id"].ToString().Equals("1010"))
            {
               Log.Debug("error---------------->"+jd["msg"]);
                UIManager.getInstance().showTextTips(jd["msg"].ToString(), 2.0f);
            }
        }
    }

    /// <summary>
    /// Escape is also what Unity reports for the Android back button, so back quits the app from
    /// this screen.
    /// </summary>
    private void Update()
    {
        // 判断是否按下Esc键;
        if (Input.GetKeyUp(KeyCode.Escape))
        {
            // 实现退出方法;
            Application.Quit();
        }

    }

    /// <summary>
    /// 糖果点击方法.
    /// </summary>
    /// <param name="go">物体</param>
    private void OnCandy(GameObject go)
    {

        // Clears the player's frame and marks that the next scene is entered from the main scene.
        PlayerController.Instance.OnDestoryShiWuXiangXiangKuang();
        Constants.isMainSceneEnter = true;
        go.GetComponent<Animator>().Play("buttonAnimation");

    }

    /// <summary>
    /// Ignored while isHuaHuaTi is set. It removes the wand, props and kaokaoni, punches the
    /// "chuipaopao" child, and then lets OnPlayReverseFinished act on the clicked object's name.
    /// The clicked object must therefore be named "chuipaopao" to start the bubbles.
    /// </summary>
    private void OnChuiPaoPao(GameObject go)
    {
        if (GameManager.isHuaHuaTi)
        {
            return;
        }
        PlayerController.Instance.OnDestoryMoFaBong();
        PlayerController.Instance.OnDestoryDaoJu();
        PlayerController.Instance.OnDestoryKaoKaoNi();
        Transform transSprite = go.transform.FindChild("chuipaopao");
        iTween.PunchPosition(transSprite.gameObject, new Vector3(0, 0.1f, 0), 1.0f);
        StartCoroutine(OnPlayReverseFinished(go));
    }

    /// <summary>
    /// Same pattern as OnChuiPaoPao; only an object named "zhuanpan" reaches the dial branch.
    /// </summary>
    private void OnZhuanPan(GameObject go)
    {
        if (GameManager.isHuaHuaTi)
        {
            return;
        }
        PlayerController.Instance.OnDestoryMoFaBong();
        PlayerController.Instance.OnDestoryDaoJu();
        PlayerController.Instance.OnDestoryKaoKaoNi();
        Transform transSprite = go.transform.FindChild("zhuanpan");
        iTween.PunchPosition(transSprite.gameObject, new Vector3(0, 0.1f, 0), 1.0f);
        StartCoroutine(OnPlayReverseFinished(go));
    }

    /// <summary>
    /// Same pattern; OnPlayReverseFinished handles an object named "weishi" by playing the eating
    /// animation.
    /// </summary>
    private void OnWeiShi(GameObject go)
    {
        if (GameManager.isHuaHuaTi)
        {
            return;
        }
        PlayerController.Instance.OnDestoryDaoJu();
        PlayerController.Instance.OnDestoryKaoKaoNi();
        PlayerController.Instance.OnDestoryMoFaBong();
        Transform transSprite = go.transform.FindChild("weishi");
        iTween.PunchPosition(transSprite.gameObject, new Vector3(0, 0.1f, 0), 1.0f);
        StartCoroutine(OnPlayReverseFinished(go));
    }

    /// <summary>
    /// Completion callback passed to SoundManage; it waits out the sound's length before acting on
    /// its name.
    /// </summary>
    private void OnPlaySoundEnd(string soundName,float soundLength)
    {
        Log.Debug("playSoundEnd------------------>" + soundName);
        StartCoroutine(waitPlaySoundEnd(soundLength,soundName));
    }

    /// <summary>
    /// "jingruweishi" loads the Eat scene, "zhuanpan" loads the Dial scene, and "ARleyuan" opens
    /// the AR panel with this object as listener, so FiniSh is called once it is loaded. Other
    /// names do nothing.
    /// </summary>
    private IEnumerator waitPlaySoundEnd(float time,string soundName)
    {
        yield return new WaitForSeconds(time);
        if (soundName.Equals("jingruweishi"))
        {
            Application.LoadLevel(SceneName.Eat);
        }
        else if (soundName.Equals("zhuanpan"))
        {
            Application.LoadLevel(SceneName.Dial);
        }
        else if (soundName.Equals("ARleyuan"))
        {
            UIMgr.Instance.ShowUI(UIPanelName.UIARLeYuanPanel, typeof (UIARLeYuanPanel), this);
        }
    }

    /// <summary>
    /// 设置按钮.
    /// </summary>
    /// <param name="go">物体</param>
    private void OnSetting(GameObject go)
    {
        if (GameManager.isHuaHuaTi)
        { 
            return;
        }
        PlayerController.Instance.OnDestoryShiWuXiangXiangKuang();
        go.GetComponent<Animator>().Play("buttonAnimation");

        

    }


    /// <summary>
    /// Attached to the Parent Center panel's close button by FiniSh.
    /// </summary>
    public void OnParentCenterClose(GameObject go)
    {
        PlayerController.Instance.OnDestoryShiWuXiangXiangKuang();
        UIMgr.Instance.HideUI(UIPanelName.ParentCenterPanel);
    }

    /// <summary>
    /// 玩益玩.
    /// </summary>
    /// <param name="go">物体.</param>
    public void OnWanYiWan(GameObject go)
    {
        // The frame is removed before the isHuaHuaTi check, so it disappears even when the rest of
        // the click is ignored.
        PlayerController.Instance.OnDestoryShiWuXiangXiangKuang();
        
        if (GameManager.isHuaHuaTi)
        {
            return;
        }

        Transform transSprite = go.transform.FindChild("Sprite");
        iTween.PunchPosition(transSprite.gameObject, new Vector3(0, 0.1f, 0), 1.0f);
        StartCoroutine(OnPlayReverseFinished(go));
    }

    public void OnKaoKao(GameObject go)
    {
        if (GameManager.isHuaHuaTi)
        {
            return;
        }
        Transform transSprite = go.transform.FindChild("Sprite");
        iTween.PunchPosition(transSprite.gameObject, new Vector3(0, 0.1f, 0), 1.0f);
        StartCoroutine(OnPlayReverseFinished(go));
    }

    
    /// <summary>
    /// Plays tweenPosition backwards and registers a callback on its onFinished list that refers to
    /// go.
    /// </summary>
    private void OntweenPositionFinished(GameObject go)
    {
        tweenPosition.PlayReverse();
        EventDelegate.Add(tweenPosition.onFinished, delegate()
        {
            OnPlayReverseFinished(go);
        });
    }

    /// <summary>
    /// WaitForSeconds(0) defers the action to a later frame. The branch is chosen by the clicked
    /// object's name, and unknown names do nothing.
    /// </summary>
    private IEnumerator OnPlayReverseFinished(GameObject go)
    {
        yield return new WaitForSeconds(0.0f);
        if (go.name.Equals("kaoyikao"))
        {
            PlayerController.Instance.OnKaoKaoNi();
        }
        else if (go.name.Equals("leyuan"))
        {
            
            PlayerController.Instance.OnDestoryKaoKaoNi();
            // The AR park animation starts only when the player is not already in its flying
            // animation.
            if (!PlayerController.Instance.isPlayAnimalFeiTian)
            {
                SingletonMonoBase<PlayAnimal>.Instance.playClickAnimal("arleyuan");
                PlayerController.Instance.OnPlayArleyuan();
            }
            
        }
        else if (go.name.Equals("wanyiwan"))
        {
            
            PlayerController.Instance.OnDestoryKaoKaoNi();
        }
        else if (go.name.Equals("weishi"))
        {
            PlayerController.Instance.OnDestoryKaoKaoNi();
            SingletonMonoBase<PlayAnimal>.Instance.playClickAnimal("youchidela");
        }
        else if (go.name.Equals("zhuanpan"))
        {
            // The dial sound starts only if animator layer 0 is not already in "shuohua", so a
            // repeat click while talking does not restart it. Its end callback later loads the
            // Dial scene.
            if (!PlayerController.Instance._aniPlayer.GetCurrentAnimatorStateInfo(0).IsName("shuohua"))
            {
                SingletonMonoBase<SoundManage>.Instance.OnPlaySound("zhuanpan", OnPlaySoundEnd);
            }
            SingletonMonoBase<PlayAnimal>.Instance.playClickAnimal("shuohua");
        }
        else if (go.name.Equals("chuipaopao"))
        {
            SingletonMonoBase<PlayAnimal>.Instance.playClickAnimal("chuipaopao");
            PlayerController.Instance.OnLoadDaoJuPaoPao();
        }

    }

    /// <summary>
    /// Loads the atlas bundle before the photo panel bundle, and keeps the atlas bundle open while
    /// the panel is instantiated at the origin.
    /// </summary>
    private IEnumerator testload()
    {
        yield return StartCoroutine(ComUtil.LoadResoures(Util.DataPath + "uiprefabs/game/gameAtlas.assetbundle",
          (loadFile) =>
          {
              AssetBundle ab = loadFile.assetBundle;
          }));

        yield return StartCoroutine(ComUtil.LoadResoures(Util.DataPath + "uiprefabs/game/photoPanel.assetbundle",
       (loadFile) =>
       {
           AssetBundle ab = loadFile.assetBundle;
           UnityEngine.Object obj = ab.Load("photoPanel", typeof(GameObject));
           GameObject go = (GameObject)Instantiate(obj);

           go.transform.localPosition = Vector3.zero;
           go.transform.localScale = Vector3.one;
       }));
    
    }
    /// <summary>
    /// Removes props only, then punches the "Sprite" child; an object named "leyuan" reaches the AR
    /// park branch.
    /// </summary>
    public void Onleyuan(GameObject go)
    {
        if (GameManager.isHuaHuaTi)
        {
            return;
        }
        PlayerController.Instance.OnDestoryDaoJu();
        Transform transSprite = go.transform.FindChild("Sprite");
        iTween.PunchPosition(transSprite.gameObject, new Vector3(0, 0.1f, 0), 1.0f);
        StartCoroutine(OnPlayReverseFinished(go));
    }

    /// <summary>
    /// Called by UIMgr once a panel is loaded. For the Parent Center, only its close button is
    /// wired. Any other panel hides this main panel along with the player and scene.
    /// </summary>
    public  void FiniSh(BaseUI ui)
    {
        Log.Debug(ui.name);

        if (ui.name.Equals(UIPanelName.ParentCenterPanel))
        {
            GameObject ParentCenterPanelObj = ui.gameObject;
            GameObject OnClose = ParentCenterPanelObj.transform.FindChild("close").gameObject;
            UIEventListener.Get(OnClose).onClick = OnParentCenterClose;
        }
        else
        {
            UIMgr.Instance.HideUI(UIPanelName.UIMainPanel);
            RegisterManager.OnHidePlayerOfScene();
        }
    }

    public  void Failure()
    {
        
    }

    /// <summary>
    /// Unloads unreferenced assets before forcing a managed collection.
    /// </summary>
    public void GC()
    {
        Resources.UnloadUnusedAssets();
        System.GC.Collect();
    }

    /// <summary>
    /// Same guard and press animation as OnSetting.
    /// </summary>
    private void OnShiWan(GameObject go)
    {
        if (GameManager.isHuaHuaTi)
        {
            return;
        }
		PlayerController.Instance.OnDestoryShiWuXiangXiangKuang();
        go.GetComponent<Animator>().Play("buttonAnimation");
    }

    /// <summary>
    /// Resource-load callback; the asset is ignored and the main panel, player and scene are hidden
    /// whenever it is called.
    /// </summary>
    public void Finish(object asset)
    {
        UIMgr.Instance.HideUI(UIPanelName.UIMainPanel);
        RegisterManager.OnHidePlayerOfScene();
    }
}

/*
 * Runs the splash screen. Start plays the intro sprite's sound, prepares the name list and asks
 * the Android activity for the device id and model, which come back through the onSet callbacks
 * and go into PlayerPrefs. When the sprite animation stops, Update launches OnLoadMainInterface.
 * After one second it uses checkUpdateDay to choose a path: either check for an app update and
 * hand over to a loading panel carrying ResUpdate, or load the default asset bundles in turn and
 * then the Main scene. FiniSh, the UIMgr.ILoadUIListener callback, releases the splash sprite and
 * destroys the splash UI.
 */
using System.Collections; 
using UnityEngine;
using DG.Tweening; 
using System;
using LitJson;
public class splash : BaseUI,UIMgr.ILoadUIListener
{
	UISprite hi_cc ; 
	UISpriteAnimation _animat;
	
    GameObject versionPanelObj;

    /// <summary>
    /// Set by the first OnLoadMainInterface that gets past its wait, so the loading path runs only
    /// once.
    /// </summary>
    bool isload;
 
    
    void Start()
    {
        Constance.ServerURl = "http://203.0.113.10:8085";
        Log.Debug(Application.persistentDataPath);
 
		hi_cc = transform.FindChild("hi_cc").GetComponent<UISprite>(); 
		_animat = hi_cc.GetComponent<UISpriteAnimation>(); 
		initSplash();
		
		
        AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");

        AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");

        // Each call passes this GameObject's name and the name of a one-string callback method
        // declared below, so those names must stay in step with these strings.
        jo.Call("getAndroidId", gameObject.name, "onSetDeviceID");
        jo.Call("getDeviceModel", gameObject.name, "onSetDeciceModel");
        System.Text.StringBuilder sb = new System.Text.StringBuilder();

                string MD5Value = Hash.EncryptDES(CustomMD5.GetMD5Lower(string.Format("action={0}", "getresourceurl")));
                sb.Append("&action=" + Hash.EncryptDES("getresourceurl"));
                sb.Append("&sign=" + MD5Value);

                Constance.ServerURl = "http://203.0.113.10:8085";
    }
    /// <summary>
    /// On a reply whose "id" is "100", saves "resourceurl" under Constance.ServerPath and uses it
    /// as the server URL. A null reply falls back to the saved value, storing a built-in default
    /// first when nothing was saved.
    /// </summary>
    void ServerPathCallFun(string data)
    {
        Debug.Log("serverpath:"+data);
        if (data != null)
        {
            JsonData jd = JsonMapper.ToObject(data);
            if (jd["id"].ToString().Equals("100"))
            {
                string serverpath = jd["resourceurl"].ToString();
                PlayerPrefs.SetString(Constance.ServerPath, serverpath);
                Constance.ServerURl = serverpath;
            }         
         }
        else
        {
            string savedServerPath=PlayerPrefs.GetString(Constance.ServerPath);
            if (string.IsNullOrEmpty(savedServerPath))
            {
                PlayerPrefs.SetString(Constance.ServerPath, "https://www.selvirel.cc/index.aspx");
            }
            Constance.ServerURl = PlayerPrefs.GetString(Constance.ServerPath);
        }
    }
    /// <summary>
    /// Returns true when no day is recorded or the recorded day differs from today in either
    /// direction, and false only when they match. Times are stripped through ToShortDateString, so
    /// a record from earlier today gives false and one from yesterday gives true.
    /// </summary>
    bool checkUpdateDay()
    {
        if (string.IsNullOrEmpty(PlayerPrefs.GetString(Constance.RecordUpdateDay).ToString()))
        {
            Log.Debug("one day");
            return true;
            
        }
        DateTime today = System.DateTime.Parse(DateTime.Now.ToShortDateString());

         // DateTime.Parse uses the current culture and throws FormatException if the stored string
         // cannot be parsed.
         DateTime beforDay = DateTime.Parse(PlayerPrefs.GetString(Constance.RecordUpdateDay));

         TimeSpan ts = beforDay.Subtract(today);
        if (DateTime.Compare(today, beforDay) > 0 && today.Day == beforDay.Day+1)
        {
            
                Log.Debug("one day1");
             return true;
        }
         if (DateTime.Compare(today, beforDay) < 0)//系统时间往回调过
        {
            Log.Debug("one day2");
            return true;
        }
         if (DateTime.Compare(today, beforDay) > 0)//超过一天未打开应用
         {
             Log.Debug("one day2");
             return true;
        }
        return false;
        
    }

   
	 
    /// <summary>
    /// Loads the scene prefab the same way as the changjing step of loadDefautResoures.
    /// </summary>
    IEnumerator OnInit() {
		yield return StartCoroutine(ComUtil.LoadResoures(Util.DataPath + "changjing/changjing.assetbundle", (loadFile) =>
		{
			AssetBundle ab = loadFile.assetBundle;
			UnityEngine.Object o = ab.Load("changjing", typeof(GameObject));
			GameManager.chengjing = o;
			// Unload(false) frees the bundle but keeps the object already loaded from it, so
			// GameManager.chengjing stays usable.
			ab.Unload(false);
		})); 
	}

	public void initSplash()
	{
		hi_cc.GetComponent<AudioSource>().Play();
		GameManager.isFirstShowUpdate = true;
        GameManager.initNameList();
	}


    /// <summary>
    /// Posts the package name to the update service. On success the version panel is built before
    /// the reply is read, so a UIversionPanel exists when its singleton is asked to show the prompt
    /// with the reply's "url".
    /// </summary>
    public IEnumerator checkUpdateInfo()
    {
        Log.Debug("主界面 更新");
        if (!Util.IsWifi)
        {
            yield return 0;
        }

        WWWForm form = new WWWForm();
        string url = "http://203.0.113.10:8080/appupdate/update!get";
        form.AddField("packname", "com.brimeren.CCKindergarten");
        WWW getData = new WWW(url, form);
        yield return getData;
        if (getData.error != null)
        {
            Log.Debug("软件 更新 链接出错 。。。" + getData.error);
        }
        else
        {
            Log.Debug("软件 更新  链接成功" + getData.text);
            loadVersionPanel();
          
            JsonData jd = JsonMapper.ToObject(getData.text);
            string serverAppVersion = jd["version"].ToString();

            if (serverAppVersion.CompareTo("200") == 1)
            {
                SingletonMonoBase<UIversionPanel>.Instance.OnUpdate("软件有更新\n您是否更新", jd["url"].ToString());

            }
        }
    }
    /// <summary>
    /// Instantiates the panel prefab, attaches UIversionPanel at run time and parents the panel
    /// under the "UI Root" object.
    /// </summary>
    void loadVersionPanel()
    {
        GameObject versionGameObject = Util.LoadPrefab("uiprefabs/UIversionPanel");
        versionPanelObj = UnityEngine.Object.Instantiate(versionGameObject) as GameObject;
        versionPanelObj.AddComponent<UIversionPanel>();
        Util.SetTransform(versionPanelObj, GameObject.Find("UI Root"));
    }

	void Update () {
        if (gameObject.activeSelf)
        {
            // While the animation is stopped this starts a new coroutine every frame; the
            // one-second wait plus isload let only the first one continue.
            if (!_animat.isPlaying)
            {
             StartCoroutine( OnLoadMainInterface());
            
            }
        }
	}
	
 
	/// <summary>
	/// android 获取deviceid方法回调
	/// </summary>
	/// <param name="deviceId">Device identifier.</param>
	public void onSetDeviceID(string deviceId)
	{

        Debug.Log("**********************deviceID******:" + deviceId);
        PlayerPrefs.SetString("CCKindergartenDeviceId", deviceId);

		
	}

	public void onSetIMEI(string deviceId)
	{

		Debug.Log("**********************IMEI******:" + deviceId);
	
		
	}
    /// <summary>
    /// 拍照片路径
    /// </summary>
    /// <param name="photoPath"></param>
    public void onSavePhotoPath(string photoPath)
    {


        // Stores the photo path through Util.SetString under a fixed key.
        Util.SetString("PhotoPath", photoPath);

    }

    /// <summary>
    /// android 获取设备型号方法回调
    /// </summary>
    /// <param name="deviceModel">Device model.</param>
    public void onSetDeciceModel(string deviceModel)
    {

        Log.Debug("**********************deviceModel******::" + deviceModel);
        // Kept in PlayerPrefs under a fixed key, like the device id above.
        PlayerPrefs.SetString("CCKindergartenDeviceModel", deviceModel);

    }
	
	/// <summary>
	/// Neither branch waits for the coroutines it starts. On the update branch, what happens next
	/// is left to the ResUpdate component on the loading panel.
	/// </summary>
	IEnumerator OnLoadMainInterface() {
		
        yield return new WaitForSeconds(1.0f);
        if (!isload)
        {
			isload = true; 
			if (checkUpdateDay())
			{
			    StartCoroutine(checkUpdateInfo());
			    UILoadingPanel.OnInstance().OnShow(-250);
			    UILoadingPanel.OnInstance().gameObject.AddComponent<ResUpdate>();
			} 
			else
			{
				StartCoroutine(loadDefautResoures());
			}

        }

	} 
 
    /// <summary>
    /// Each bundle is awaited before the next begins, and the Main scene loads only after all nine
    /// callbacks have run.
    /// </summary>
    IEnumerator loadDefautResoures()
    {
            // These callbacks only read assetBundle and never call Unload, so the atlases and
            // fonts stay loaded for the UI that follows.
            yield return StartCoroutine(ComUtil.LoadResoures(Util.DataPath + "uiprefabs/Register/Atlas/General.assetbundle",  (loadFile) =>
                {
                    AssetBundle ab = loadFile.assetBundle;
                }));
            
            yield return StartCoroutine(ComUtil.LoadResoures(Util.DataPath + "uiprefabs/common/UIFont.assetbundle",  (loadFile) =>
            {
                AssetBundle ab = loadFile.assetBundle;
            }));
            yield return StartCoroutine(ComUtil.LoadResoures(Util.DataPath + "uiprefabs/common/UIFont1.assetbundle",  (loadFile) =>
            {
                AssetBundle ab = loadFile.assetBundle;
            }));
            
             
          
            yield return StartCoroutine(ComUtil.LoadResoures(Util.DataPath + "uiprefabs/cloudar/CloudARAtlas.assetbundle",  (loadFile) =>
            {
                AssetBundle ab = loadFile.assetBundle;
            }));

            yield return StartCoroutine(ComUtil.LoadResoures(Util.DataPath + "uiprefabs/common/BookShelfAtlas.assetbundle",  (loadFile) =>
            {
                AssetBundle ab = loadFile.assetBundle;
            }));
            yield return StartCoroutine(ComUtil.LoadResoures(Util.DataPath + "uiprefabs/setting/setting1.assetbundle",  (loadFile) =>
            {
                AssetBundle ab = loadFile.assetBundle;
            }));
            yield return StartCoroutine(ComUtil.LoadResoures(Util.DataPath + "uiprefabs/test/testAtlas.assetbundle",  (loadFile) =>
            {
                AssetBundle ab = loadFile.assetBundle;
            }));
            // Prefabs needed after the scene change are kept in GameManager; Unload(false) frees
            // each bundle while keeping the loaded object.
            yield return StartCoroutine(ComUtil.LoadResoures(Util.DataPath + "changjing/changjing.assetbundle", (loadFile) =>
            {
                AssetBundle ab = loadFile.assetBundle;
                UnityEngine.Object o = ab.Load("changjing", typeof(GameObject));
                GameManager.chengjing = o;
                ab.Unload(false);
            })); 
            yield return StartCoroutine(ComUtil.LoadResoures(Util.DataPath + "CC/CC.assetbundle", (loadFile) =>
            {
                AssetBundle ab = loadFile.assetBundle;
                UnityEngine.Object o = ab.Load("CC", typeof(GameObject));
                GameManager.CCObj = o;
                ab.Unload(false);
            })); 
          
                Application.LoadLevel(SceneName.Main);
     
    }


    #region 判断加载是否成功


	/// <summary>
	/// Clears the texture on the atlas material, which every sprite of that atlas shares. It then
	/// drops the sprite references and destroys the splash UI through UIMgr.
	/// </summary>
	public void FiniSh(BaseUI ui)
	{
        Log.Debug("ui.........."+ui.name);
        GameManager.isFirstEnterApp = false;
		hi_cc.atlas.spriteMaterial.mainTexture=null;
		hi_cc=null;
		_animat=null;
		UIMgr.Instance.DestroyUI(UIPanelName.SPLASH);
    	  
	}
	
	protected override void OnDestroy()
	{
        Log.Debug("destroy----------------> " + this);
		// Frees assets that are no longer referenced, such as the texture released in FiniSh.
		Resources.UnloadUnusedAssets();
	}




	/// <summary>
	/// A failed UI load does nothing here.
	/// </summary>
	public void Failure()
	{

	}
	#endregion
}

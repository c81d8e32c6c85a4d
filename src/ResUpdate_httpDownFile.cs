/*
 * Checks the app's or a book's resources against a server version list, downloads the files that
 * differ, then opens the matching scene. Start builds the local and server paths from
 * GameManager.assetType, and startDownLoad reads the local version.txt. A worker thread running
 * HttpHelper then fetches the server version.txt, and DownFileFinish raises flags that Update
 * turns into main-thread work: LoadServerVersion parses and compares the two lists, and downFile
 * then fetches each differing file one at a time. After the last file, the local version file is
 * rewritten and load or enterScene loads bundles and switches scene; UIDownLoadPanel is the yes/no
 * prompt shown when an update check finds changes.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Threading;
using UnityEngine;

/// <summary>
/// The static paths are set in Start and shared with other code; every later step builds file names
/// by appending a relative resource name to them, so LOCAL_RES_PATH and the URLs end with a slash.
/// </summary>
public class ResUpdate_httpDownFile : MonoBehaviour
{
    [HideInInspector]
    public static String VERSION_FILE;
    [HideInInspector]
    public static String LOCAL_RES_URL;
    [HideInInspector]
    public static String SERVER_RES_URL;
    [HideInInspector]
    public static String LOCAL_RES_PATH;
    public UISlider mSlider;              // 显示下载进度的slider
    public delegate void HandleFinishDownload(WWW www);     // 完成下载所要执行的代理方法
    public static string LoadServerVerion_CMD = "LoadServerVerion";
    private Dictionary<String, String> LocalResVersion;     // 本地资源的版本信息
    private Dictionary<String, String> ServerResVersion;    // 服务器资源的版本信息
	/// <summary>
	/// The head of NeedDownFiles is always the file currently being fetched by downFile; it is
	/// removed only in DownFileFinish, after that file completes.
	/// </summary>
	public static List<String> _needDownFile = new List<String> ();
    private List<String> NeedDownFiles;                     // 需要更新的资源文件列表
    private bool NeedUpdateLocalVersionFile;                // 是否需要更新本地的版本信息文件
    private GameObject stopBtn;
    private bool isLoadServerVersion;               //是否加载服务器版本文件（按顺序完成）
    private bool isStopDownload;
	/// <summary>
	/// One-based position shown as "index/count" in the progress label; with two changed files the
	/// label reads 1/2 and then 2/2.
	/// </summary>
	int needDownFilesIndex = 1;
	int needDownFilesCount;
	/// <summary>
	/// isDownFileFinish and isLoadServerVersion are set from the HttpHelper callback and consumed
	/// in Update, so scene loads and coroutines start on Unity's main thread.
	/// </summary>
	bool isDownFileFinish;
	string rootPath;
	/// <summary>
	/// Holds downloaded bytes keyed by relative file name until SaveResToLocal writes them under
	/// LOCAL_RES_PATH.
	/// </summary>
	Dictionary<String,byte[]> saveServerResDirc = new Dictionary<string, byte[]> ();//从服务器下载下来的数据
	Thread thread;
	HttpHelper help;

	/// <summary>
	/// Last progress reported by HttpHelper; Update refreshes the slider only while this is
	/// non-zero.
	/// </summary>
	float fDownLoadProgress;

	/// <summary>
	/// 加载服务器版本文件
	/// </summary>
	void LoadServerVersion ()
	{
		UnityEngine.Debug.Log ("LoadServerVerion");
		// Reads the server list that DownAsset saved directly under persistentDataPath, not the
		// local list kept in LOCAL_RES_PATH, so both copies coexist for the comparison.
		StartCoroutine (DownLoad ("file:///" + rootPath + "/" + VERSION_FILE, serverVersion => {
			Log.Debug ("serverVersion------------->" + serverVersion.text + "----------->" + serverVersion.error);
			if (serverVersion.error == null) {
				ParseVersionFile (serverVersion.text, ServerResVersion);
				CompareVersion ();

				// On a first install during an update check, the full download scene is opened
				// instead of downloading here.
				if (PlayerPrefs.GetInt (Constance.isFristInstall) == 0 && GameManager.isCheckForUpdate) {
					Application.LoadLevel (SceneName.DownLoad);
					GameManager.isCheckForUpdate = false;
					return;
				}
				// During an update check with changes found, the loading panel is replaced by the
				// yes/no prompt and nothing is downloaded until the user answers.
				if (GameManager.isCheckForUpdate) {
					if (NeedUpdateLocalVersionFile) {
						if (UILoadingPanel.OnInstance ()) {
							Destroy (UILoadingPanel.OnInstance ().gameObject);
						}
						GameObject prefab_UIPanel = Util.LoadPrefab ("uiprefabs/download/UIDownLoadPanel");
						GameObject result = Instantiate (prefab_UIPanel) as GameObject;
						Util.SetTransform (result, GameObject.Find ("UI Root"));
						result.AddComponent<UIDownLoadPanel> ();
						GameManager.isCheckForUpdate = false;
						return;
					}
					GameManager.isCheckForUpdate = false;
				}
				// With no differences, the scene is entered at once; otherwise the worker thread
				// starts on the first file that CompareVersion queued.
				if (NeedUpdateLocalVersionFile) {
					downFile ();
				} else {
					if (GameManager.assetType == AssetType.NONE) {
						StartCoroutine (load ());
					} else {
						StartCoroutine (enterScene ());
					}
				}
				UnityEngine.Debug.Log ("加载需要更新的资源");
			} else {
				Log.Debug ("下载出错..................");
			}
		}
		));
	}

	public void Start ()
	{
		rootPath = Application.persistentDataPath; // 取得本地文件存储路径
		stopBtn = GameObject.Find ("stopBtn");
		if (PlayerPrefs.GetInt (Constance.isFristInstall) == 0) {
			if (stopBtn != null) {
				stopBtn.SetActive (false);
			}
		}
		
		if (stopBtn) {
			UIEventListener.Get (stopBtn).onClick = OnClickStopBtn;
		}
	
		VERSION_FILE = "version.txt"; // 版本文件名
			
		string assestName = string.Empty;
		// -1 is Unity's never-sleep value, keeping the screen on while downloads run.
		Screen.sleepTimeout = -1;
		switch (GameManager.assetType) {
		case AssetType.MAGICZOO:
			assestName = "MagicZoo/";
			break;
		case AssetType.MAGICDINOSAUR:
			assestName = "MagicDinosaur/";
			break;
		case AssetType.MAGICMAT:
			assestName = "MagicMat/";
			break;
		case AssetType.FENLELIX:
			assestName = "MagicFenleLix/";
			break;
		case AssetType.MAGICFRUITSENGLISH:
			assestName = "MagicFruitsEnglish/";
			break;
		case AssetType.TIYANGUAN:
			assestName = "MagicExperience/";
			break;
		case AssetType.QITIANZHEN:
			assestName = "QiTianZhen/";
			break;
		case AssetType.NONE:
			assestName = string.Empty;
			break;
		}
		
		// Each asset type has its own subfolder; NONE leaves it empty, so the main app's files sit
		// directly in ObmeDex/Res/.
		LOCAL_RES_URL = "file:///" + Application.persistentDataPath + "/" + "ObmeDex/Res/" + assestName;   // 资源获取的完整URL
        Log.Debug(LOCAL_RES_URL);
		LOCAL_RES_PATH = Application.persistentDataPath + "/" + "ObmeDex/Res/" + assestName;              // 资源本地保存的完整路径
		string temp = string.Empty;
		temp = "Android";
		// The server platform folder is fixed to Android whatever platform runs the code.
		SERVER_RES_URL = Constance.ServerURl + "/ObmeDex/" + temp + "/" + assestName; // 资源在网络上的完整URL
		
		// Without a network, a first install cannot continue and only shows a tip; otherwise the
		// existing local files are used.
		if (!Util.NetAvailable) {  // 无法获取网络信息
			if (PlayerPrefs.GetInt (Constance.isFristInstall) == 0) {
				UIManager.getInstance ().showTextTips ("请打开网络后再试", 10f);
			} else {
				if (GameManager.assetType == AssetType.NONE) {
					StartCoroutine (load ());	
				} else {
					StartCoroutine (enterScene ());
				}
			}
		} else {
			LocalResVersion = new Dictionary<String, String> ();
			ServerResVersion = new Dictionary<String, String> ();
			NeedDownFiles = new List<String> ();
			StartCoroutine (startDownLoad ());
		}	
	}
	
	void Update ()
	{
		// Runs LoadServerVersion here because DownFileFinish may be called off the main thread,
		// where coroutines and WWW cannot be started.
		if (isLoadServerVersion) {
			isLoadServerVersion = false;
			LoadServerVersion ();
		} 
		if (fDownLoadProgress != 0) {
			if (mSlider != null) {
				mSlider.transform.parent.FindChild ("ProgressLabel").GetComponent<UILabel> ().text = needDownFilesIndex.ToString() + "/" + needDownFilesCount;
			}
			
			if (mSlider != null) {
				mSlider.value = fDownLoadProgress;
			}
		}
		// Once the last queued file is done, the new version list is written before the scene
		// switch, so the next run sees these files as current.
		if (isDownFileFinish) {
			isDownFileFinish = false;
			UpdateLocalVersionFile ();

			if (GameManager.assetType == AssetType.NONE) {
				StartCoroutine (load ());	
			} else {
				StartCoroutine (enterScene ());	
				
			} 
		}	
	}
	
	/// <summary>
	/// 读取本地版本文件并开始下载
	/// </summary>
	IEnumerator startDownLoad ()
	{
		// 判断是否有本地Res文件夹，没有则新建
		if (!File.Exists (LOCAL_RES_PATH + VERSION_FILE)) {
			Directory.CreateDirectory (LOCAL_RES_PATH);
			Log.Debug ("version 不存在.......");
		} else {
			// 把本地的资源的信息保存到 LocalResVersion 中
			yield return StartCoroutine (DownLoad (LOCAL_RES_URL + VERSION_FILE, localVersion => {
				Log.Debug (localVersion.text);
				if (localVersion.error == null) {
					ParseVersionFile (localVersion.text, LocalResVersion);
				}
				Log.Debug (SERVER_RES_URL + VERSION_FILE);
				
			}
			));                           
		}  

		// version.txt is queued first and alone, so the server list is fetched before anything
		// else; when it finishes, DownFileFinish routes to LoadServerVersion.
		NeedDownFiles.Add ("version.txt");
		
		// 开始从服务器下载需要更新的资源
		if(Application.internetReachability!=NetworkReachability.NotReachable){
			downFile();
		}else{
			if (PlayerPrefs.GetInt (Constance.isFristInstall) == 0) {
				UIManager.getInstance ().showTextTips ("请打开网络后再试", 10f);
			} else {
				if (GameManager.assetType == AssetType.NONE) {
					StartCoroutine (load ());	
				} else {
					StartCoroutine (enterScene ());
				}
			}
		}
	}
	
	private void OnClickStopBtn (GameObject go)
	{
		// Set before the abort so any late DownFileFinish callback returns early, and so
		// enterScene skips saving and does not mark the book as finished.
		isStopDownload = true;
		thread.Abort ();
		thread = null;
		if (GameManager.assetType == AssetType.NONE) {
			StartCoroutine (load ());	
		} else {
			StartCoroutine (enterScene ());
		}
	}

	/// <summary>
	/// 检查本地版本文件和服务器文件的差异
	/// </summary>
	private void CompareVersion ()
	{
        // 逐项对比本地和服务器的资源
		foreach (KeyValuePair<String, String> valuePair in ServerResVersion) {
			String nameKey = valuePair.Key;
			String versionValue = valuePair.Value;
			
			// 说明本地没有
			if (!LocalResVersion.ContainsKey (nameKey)) {
				NeedDownFiles.Add (nameKey);
				
			} else {
				// 说明本地有这个文件，但是版本不相同
				String localVersionValue;
				LocalResVersion.TryGetValue (nameKey, out localVersionValue);
				if (!versionValue.Equals (localVersionValue)) {
					NeedDownFiles.Add (nameKey);
				}
			}
		}
	
		// Counted before any download, so this stays the label's denominator while the list
		// shrinks.
		needDownFilesCount = NeedDownFiles.Count;
		UnityEngine.Debug.Log (needDownFilesCount);

		if (NeedDownFiles.Count > 0) {
			NeedUpdateLocalVersionFile = true;
		} else {
			NeedUpdateLocalVersionFile = false;
		}

	}
	
	/// <summary>
	/// Main-thread alternative to the thread chain: it removes the head before fetching, buffers
	/// the bytes through ReplaceLocalRes and calls itself from the callback. A failed WWW skips the
	/// callback, which ends the chain there.
	/// </summary>
	private void DownLoadRes ()
	{
		if (NeedDownFiles.Count == 0) {  // 资源文件更新完成
			if (GameManager.assetType == AssetType.NONE) {
				StartCoroutine (load ());
			} else {
				StartCoroutine (enterScene ());
			}
			return;
		}
		UnityEngine.Debug.Log ("NeedDownFiles count---------------> " + NeedDownFiles.Count + 
							   "NeedDownFiles---------------> " + NeedDownFiles[0]);
		if (mSlider != null) {
			mSlider.transform.parent.FindChild ("ProgressLabel").GetComponent<UILabel> ().text = needDownFilesIndex.ToString () + "/" + needDownFilesCount;
		}
		string file = NeedDownFiles [0];    // 第一个文件
		NeedDownFiles.RemoveAt (0);         // 把第一个文件从List中移除
		needDownFilesIndex++;
		// 不能写成 StartCoroutine(DownLoad(SERVER_RES_URL, file, w => ...))。因为此时参数已经确定，故为"SERVER_RES_URL"
		StartCoroutine (DownLoad (SERVER_RES_URL + file, w => {
			// 把下载资源保存到本地
			ReplaceLocalRes (file, w.bytes);
			DownLoadRes ();	            // 递归方式，开始下载第二个文件
		}
		));
	}
	
	/// <summary>
	/// Writes any buffered files, loads the shared bundles in order, then enters the scene. Bundles
	/// whose callbacks only read assetBundle are not unloaded here; changjing and CC keep one
	/// GameObject in GameManager and call Unload(false), which keeps objects already loaded.
	/// </summary>
	IEnumerator load ()
	{
		yield return StartCoroutine (SaveResToLocal ());
		yield return StartCoroutine (ComUtil.LoadResoures (Util.DataPath + "uiprefabs/Register/Atlas/General.assetbundle", loadFile => {
			AssetBundle ab = loadFile.assetBundle;
		}
		));
		yield return StartCoroutine (ComUtil.LoadResoures (Util.DataPath + "uiprefabs/common/UIFont.assetbundle", loadFile => {
			AssetBundle ab = loadFile.assetBundle;
		}
		));
		yield return StartCoroutine (ComUtil.LoadResoures (Util.DataPath + "uiprefabs/common/UIFont1.assetbundle", loadFile => {
			AssetBundle ab = loadFile.assetBundle;
		}
		));
		yield return StartCoroutine (ComUtil.LoadResoures (Util.DataPath + "uiprefabs/cloudar/CloudARAtlas.assetbundle", loadFile => {
			AssetBundle ab = loadFile.assetBundle;
		}
		));
		yield return StartCoroutine (ComUtil.LoadResoures (Util.DataPath + "uiprefabs/common/BookShelfAtlas.assetbundle", loadFile => {
			AssetBundle ab = loadFile.assetBundle;
		}
		));
		yield return StartCoroutine (ComUtil.LoadResoures (Util.DataPath + "uiprefabs/test/testAtlas.assetbundle", loadFile => {
			AssetBundle ab = loadFile.assetBundle;
		}
		));
		yield return StartCoroutine (ComUtil.LoadResoures (Util.DataPath + "uiprefabs/setting/setting1.assetbundle", loadFile => {
			AssetBundle ab = loadFile.assetBundle;
		}
		));
		yield return StartCoroutine (ComUtil.LoadResoures (Util.DataPath + "changjing/changjing.assetbundle", loadFile => {
			AssetBundle ab = loadFile.assetBundle;
			UnityEngine.Object obj = ab.Load ("changjing", typeof(GameObject));
			GameManager.chengjing = obj;
			ab.Unload (false);
		}
		));
        yield return StartCoroutine(ComUtil.LoadResoures(Util.DataPath + "CC/CC.assetbundle", loadFile => {
            AssetBundle ab = loadFile.assetBundle;
            UnityEngine.Object obj = ab.Load("CC", typeof(GameObject));
            GameManager.CCObj = obj;
            ab.Unload(false);
        }
        ));
		yield return StartCoroutine (enterScene ());
	}

	private IEnumerator enterScene ()
	{
		// Buffered files are written only when the download was not stopped and a book rather than
		// the main app is loading.
		if (!isStopDownload) {
			if (GameManager.assetType != AssetType.NONE) {
				yield return StartCoroutine (SaveResToLocal ());
			}
		}
		// For each book, a finished flag is set unless stopped; the book scene opens only if the
		// flag is 1, so a stopped first download returns to the bookshelf while an earlier
		// completed one still opens.
		if (GameManager.assetType == AssetType.FENLELIX) {
			if (!isStopDownload) {
				PlayerPrefs.SetInt (Constance.FenleLix_FinishDownload, 1);	
			}
			if (PlayerPrefs.GetInt (Constance.FenleLix_FinishDownload) == 1) {
				Application.LoadLevel (SceneName.Fenlelix);	
			} else {
				Application.LoadLevel (SceneName.BookShelft);	
			}
		} else if (GameManager.assetType == AssetType.MAGICDINOSAUR) {
			if (!isStopDownload) {
				PlayerPrefs.SetInt (Constance.MagicDinosaur_FinishDownload, 1);	
			}
			if (PlayerPrefs.GetInt (Constance.MagicDinosaur_FinishDownload) == 1) {
				Application.LoadLevel (SceneName.MagicDinosaur);	
			} else {
				Application.LoadLevel (SceneName.BookShelft);	
			}
		} else if (GameManager.assetType == AssetType.MAGICFRUITSENGLISH) {
			if (!isStopDownload) {
				PlayerPrefs.SetInt (Constance.MagicFruitsEnglish_FinishDownload, 1);	
			}
			if (PlayerPrefs.GetInt (Constance.MagicFruitsEnglish_FinishDownload) == 1) {
				Application.LoadLevel (SceneName.MagicFruitsEnglish);	
			} else {
				Application.LoadLevel (SceneName.BookShelft);	
			}
		} else if (GameManager.assetType == AssetType.MAGICZOO) {
			if (!isStopDownload) {
				PlayerPrefs.SetInt (Constance.MagicZoo_FinishDownload, 1);
			}
			if (PlayerPrefs.GetInt (Constance.MagicZoo_FinishDownload) == 1) {
				Application.LoadLevel (SceneName.Recognition);
			} else {
				Application.LoadLevel (SceneName.BookShelft);	
			}
		} else if (GameManager.assetType == AssetType.TIYANGUAN) {
			if (!isStopDownload) {
				PlayerPrefs.SetInt (Constance.downBookFinish + 5, 1);
			}
			if (PlayerPrefs.GetInt (Constance.downBookFinish + 5) == 1) {
				Application.LoadLevel (SceneName.Recognition);
			} else {
				Application.LoadLevel (SceneName.BookShelft);	
			}
		} else if (GameManager.assetType == AssetType.QITIANZHEN) {
			if (!isStopDownload) {
				PlayerPrefs.SetInt (Constance.QiTianZhen_FinishDownload, 1);	
			}
			if (PlayerPrefs.GetInt (Constance.QiTianZhen_FinishDownload) == 1) {
				Application.LoadLevel (SceneName.QiTianZhen);
			} else {
				Application.LoadLevel (SceneName.BookShelft);	
			}
		} else if (GameManager.assetType == AssetType.NONE) {
			// The main app records today's short date under RecordUpdateDay before loading the
			// main scene.
			PlayerPrefs.SetString (Constance.RecordUpdateDay, DateTime.Now.ToShortDateString ());
			Application.LoadLevel (SceneName.Main);
		}
	}

	private void ReplaceLocalRes (String fileName, Byte[] data)
	{
        // 使用C#产生文件真实的路径
		String file = LOCAL_RES_PATH + fileName;

		// Only names containing both targets and .json.txt are renamed, for example
		// targets/a.json.txt becomes targets/a.json.
		if (fileName.Contains (".json.txt") && fileName.Contains ("targets")) {
			fileName = fileName.Replace (".txt", string.Empty);
		}
		// Strips the last path segment to get the folder, for example img/a.png gives img/, which
		// is created under LOCAL_RES_PATH before the bytes are buffered.
		string[] path = fileName.Split ('/');
		string serverRes = fileName.Replace (path [path.Length - 1], string.Empty);

		if (!Directory.Exists (LOCAL_RES_PATH + serverRes)) {
			Directory.CreateDirectory (LOCAL_RES_PATH + serverRes);
		}

		// Dictionary.Add throws if the same name is buffered twice in one run.
		saveServerResDirc.Add(fileName,data);
	}

	private IEnumerator SaveResToLocal()
	{
		// Does nothing unless CompareVersion found changes, so skipped updates leave both the
		// files and the version list untouched.
		if (NeedUpdateLocalVersionFile == true) {
			foreach(String nameKey in saveServerResDirc.Keys){
				// Writing one file per frame spreads disk work across frames instead of blocking a
				// single frame.
				yield return new WaitForEndOfFrame();
				byte[] da = saveServerResDirc[nameKey];
				FileStream fs = new FileStream (LOCAL_RES_PATH + nameKey, FileMode.Create);
				fs.Write (da, 0, da.Length);
				fs.Flush ();
				fs.Close ();
				// A .zip is unpacked by UPKExtra into LOCAL_RES_PATH and then deleted, so only its
				// extracted contents remain.
				if(nameKey.EndsWith(".zip")){
					UPKExtra.ExtraUPK(LOCAL_RES_PATH + nameKey,LOCAL_RES_PATH, null);
					File.Delete(LOCAL_RES_PATH + nameKey);
				}
				
			}
			UpdateLocalVersionFile ();
		}
	}

	/// <summary>
	/// 将下载的资源版本信息缓存到本地
	/// </summary>
	private void UpdateLocalVersionFile ()
	{
		if (NeedUpdateLocalVersionFile == true) {
			// 创建新的本地版本文件

			StringBuilder content = new StringBuilder ();
			foreach (KeyValuePair<String, String> s in ServerResVersion) {
				content.Append (s.Key).Append (",").Append (s.Value).Append ("\n");
				// Each key gets its own delZip coroutine; only names ending in .zip are unpacked,
				// one frame later.
				StartCoroutine(delZip(s.Key));
			}

			// FileMode.Create truncates an existing file, so no entries from the old list remain.
			FileStream fs = new FileStream (LOCAL_RES_PATH + VERSION_FILE, FileMode.Create);
			Log.Debug (content.ToString());
			Byte[] info = System.Text.Encoding.UTF8.GetBytes (content.ToString ());
			fs.Write (info, 0, info.Length);
			fs.Flush ();
			fs.Close ();
		}	
	}

	/// <summary>
	/// 解压缩OD包
	/// </summary>
	/// <param name="nameKey">Name key.</param>
	private IEnumerator delZip(string nameKey){
		yield return new WaitForEndOfFrame();
		if(nameKey.EndsWith(".zip")){
			UPKExtra.ExtraUPK(ResUpdate.LOCAL_RES_PATH + nameKey,ResUpdate.LOCAL_RES_PATH, null);
			yield return new WaitForEndOfFrame();
			File.Delete(ResUpdate.LOCAL_RES_PATH + nameKey);
		}
	}

	/// <summary>
	/// Lines are split on newline and then on comma; only lines with exactly two fields and a name
	/// that stays inside the resource folder are added. A blank trailing line has one field and is
	/// skipped, and a repeated name makes Add throw.
	/// </summary>
	private void ParseVersionFile (String content, Dictionary<String, String> dict)
	{
		if (content == null || content.Length == 0)
			return;
		String[] resInfos = content.Split ('\n');
		foreach (String info in resInfos) {
			string[] infos = info.Split (',');
			if (infos != null && infos.Length == 2 && IsInsideResFolder (infos [0])) {
				dict.Add (infos [0], infos [1]);
			}
		}
	}

	/// <summary>
	/// GetFullPath resolves segments such as "..", so a name like ../x resolves outside
	/// LOCAL_RES_PATH and is rejected; names that make GetFullPath throw are also rejected.
	/// </summary>
	private static bool IsInsideResFolder (string name)
	{
		try {
			string basePath = Path.GetFullPath (LOCAL_RES_PATH);
			string fullPath = Path.GetFullPath (LOCAL_RES_PATH + name);
			return fullPath.StartsWith (basePath, StringComparison.Ordinal);
		} catch (Exception) {
			return false;
		}
	}

	/// <summary>
	/// Polls the WWW every frame to mirror its progress on the slider. The callback runs only on
	/// success, and the WWW is disposed right after it returns, so callbacks must read text or
	/// bytes immediately.
	/// </summary>
	private IEnumerator DownLoad (string url, HandleFinishDownload finishFun)
	{
		Log.Debug ("url------------>" + url);
		WWW www = new WWW (url);
		while (!www.isDone) {
			Log.Debug ("progress---------->" + www.progress+"--------------");
			
			if (mSlider != null) {
				mSlider.value = www.progress;
			}
			yield return null;
		}
		yield return www;
		if (www.error == null) {
			if (finishFun != null) {
				finishFun (www);
			}
		} else {
			Log.Debug ("www.error-----" + www.error);
			// Two specific error texts are shown as a network-off tip; every other error is shown
			// as a weak-signal tip.
			if (www.error.Equals ("couldn't connect to host") || www.error.Equals ("Recv failure: Connection was aborted")) {
				UIManager.getInstance ().showTextTips ("请打开网络", 3f);
			} else {
				UIManager.getInstance ().showTextTips ("网络信号差", 3f);
			}	
			
			if (mSlider) {
				mSlider.value = 0;
			}
		}
		www.Dispose ();
	}
	/// <summary>
	/// Called by HttpHelper when a file completes. It removes the head, then either starts the next
	/// file or, when the list is empty, sets the flag Update will act on: version.txt leads to the
	/// comparison, any other file leads to finishing.
	/// </summary>
	void DownFileFinish (string s)
	{
		UnityEngine.Debug.Log (s + "  count :" + NeedDownFiles.Count);
		if (isStopDownload) {
			return;
		}
		NeedDownFiles.RemoveAt (0);         // 把第一个文件从List中移除
		if (NeedDownFiles.Count == 0) {
			// 资源文件更新完成
			UnityEngine.Debug.Log ("下载完成---------");               
			if (s.Equals ("version.txt")) {
				isLoadServerVersion = true;//防止线程冲突
			} else {
				isDownFileFinish = true;  		
			}
		} else {
			// Incremented only when another file follows, so the index never exceeds the count.
			needDownFilesIndex++;
			downFile ();
		}
	}
	
	void OnDestroy ()
	{
		// Stops a running download thread when this component is destroyed, for example on a scene
		// change.
		if (thread != null && thread.IsAlive) {
			thread.Abort ();
			thread = null;
		}
	}
	
	/// <summary>
	/// Starts a fresh thread for the current head of NeedDownFiles; the list must not be empty when
	/// this is called.
	/// </summary>
	public void downFile ()
	{
		thread = new Thread (new ParameterizedThreadStart (DownAsset));//声明线程
		thread.Start (NeedDownFiles [0]);
	}
	
	private void DownAsset (object file)
	{
		string path = LOCAL_RES_PATH;
		// Any name containing "version" is saved to persistentDataPath, keeping the server list
		// apart from the local list under LOCAL_RES_PATH.
		if (file.ToString ().Contains ("version")) {
			path = rootPath;
		}
		// A new HttpHelper is made for each file, and its completion, progress and error events
		// are wired to this component.
		help = new HttpHelper (path);
		help.myDelegate += new HttpHelper.MyDelegate (DownFileFinish);
		help.downLoadProgress += new HttpHelper.DownloadPorgress (downloadProgress);
		help.downLoadError += new HttpHelper.DownLoadError (downLoadError);
		help.AsyDownLoad (file.ToString ());

	}
	
	
	private void downLoadError (string arge1)
	{
		UnityEngine.Debug.Log (arge1);

	}
	
	private void downloadProgress (string arge1)
	{
		UnityEngine.Debug.Log ("downloadProgress---->:" + arge1);
		// Progress for version.txt is not shown, so the slider reflects resource files only.
		if (!NeedDownFiles [0].Equals ("version.txt")) {
			fDownLoadProgress = StrToFloat (arge1);
		}
		
	}

	/// <summary>
	/// Returns 0 for null or unparseable text, which Update treats as no progress to show.
	/// </summary>
	public float StrToFloat (object FloatString)
	{
		if (FloatString != null) {
			float f;
			if (float.TryParse (FloatString.ToString (), out f)) {
				return f;
			} else {
				return 0;
			}
		} else {
			return 0;
		}
	}
}

/// <summary>
/// Prompt shown when an update check finds changed files: yes opens the download scene, and no
/// continues with what is already on the device.
/// </summary>
public class UIDownLoadPanel : MonoBehaviour
{

	private UISprite yesBtn;
	private UISprite noBtn;
	private UILabel content;

	// Use this for initialization
	void Start ()
	{
		content = transform.FindChild ("content").GetComponent<UILabel> ();

		yesBtn = transform.FindChild ("yesBtn").GetComponent<UISprite> ();
		UIEventListener.Get (yesBtn.gameObject).onClick = OnClickYesBtn;
		
		noBtn = transform.FindChild ("noBtn").GetComponent<UISprite> ();
		UIEventListener.Get (noBtn.gameObject).onClick = OnClickNoBtn;
	}

	/// <summary>
	/// For the main app, this loads shared bundles and goes to the main scene; for a book, it opens
	/// the book if that book finished downloading before, and otherwise closes the prompt and stays
	/// on the current scene.
	/// </summary>
	private void OnClickNoBtn (GameObject go)
	{
		if (GameManager.assetType == AssetType.NONE) {
			StartCoroutine (load ());
		} else if (GameManager.assetType == AssetType.FENLELIX) {
			if (PlayerPrefs.GetInt (Constance.FenleLix_FinishDownload) == 1) {
				Application.LoadLevel (SceneName.Fenlelix);	
			} else {
				Destroy (gameObject);	
			}
		} else if (GameManager.assetType == AssetType.MAGICZOO) {
			if (PlayerPrefs.GetInt (Constance.MagicZoo_FinishDownload) == 1) {
				Application.LoadLevel (SceneName.Recognition);
			} else {
				Destroy (gameObject);
			}
		} else if (GameManager.assetType == AssetType.MAGICDINOSAUR) {
			if (PlayerPrefs.GetInt (Constance.MagicDinosaur_FinishDownload) == 1) {
				Application.LoadLevel (SceneName.MagicDinosaur);
			} else {
				Destroy (gameObject);
			}
		} else if (GameManager.assetType == AssetType.MAGICMAT) {
			if (PlayerPrefs.GetInt (Constance.MagicMat_FinishDownload) == 1) {
				Application.LoadLevel (SceneName.Recognition);
			} else {
				Destroy (gameObject);
			}
		} else if (GameManager.assetType == AssetType.MAGICFRUITSENGLISH) {
			if (PlayerPrefs.GetInt (Constance.MagicFruitsEnglish_FinishDownload) == 1) {
				Application.LoadLevel (SceneName.MagicFruitsEnglish);
			} else {
				Destroy (gameObject);
			}
		} else if (GameManager.assetType == AssetType.QITIANZHEN) {
			if (PlayerPrefs.GetInt (Constance.QiTianZhen_FinishDownload) == 1) {
				Application.LoadLevel (SceneName.QiTianZhen);
			} else {
				Destroy (gameObject);
			}	
		} else if (GameManager.assetType == AssetType.GALSARIO) {
			if (PlayerPrefs.GetInt (Constance.GalsaRio_FinishDownload) == 1) {
				Application.LoadLevel (SceneName.GalsaRio);
			} else {
				Destroy (gameObject);
			}
		} else if (GameManager.assetType == AssetType.RAINDROP) {
			if (PlayerPrefs.GetInt (Constance.RainDrop_FinishDownload) == 1) {
				Application.LoadLevel (SceneName.RainDrop);
			} else {
				Destroy (gameObject);
			}
        } else if (GameManager.assetType == AssetType.THREECOUNTRY) {
			if (PlayerPrefs.GetInt (Constance.ThreeCountry_FinishDownload) == 1) {
				Application.LoadLevel (SceneName.ThreeCountry);
			} else {
				Destroy (gameObject);
			}		
		}
	}

	/// <summary>
	/// Loads the same shared bundles as the updater's load except testAtlas and CC, then goes
	/// straight to the main scene without writing buffered files or recording the update date.
	/// </summary>
	private IEnumerator load ()
	{
		yield return StartCoroutine (ComUtil.LoadResoures (Util.DataPath + "uiprefabs/Register/Atlas/General.assetbundle", loadFile => {
			AssetBundle ab = loadFile.assetBundle;
		}
		));
		yield return StartCoroutine (ComUtil.LoadResoures (Util.DataPath + "uiprefabs/common/UIFont.assetbundle", loadFile => {
			AssetBundle ab = loadFile.assetBundle;
		}
		));
		yield return StartCoroutine (ComUtil.LoadResoures (Util.DataPath + "uiprefabs/common/UIFont1.assetbundle", loadFile => {
			AssetBundle ab = loadFile.assetBundle;
		}
		));
		yield return StartCoroutine (ComUtil.LoadResoures (Util.DataPath + "uiprefabs/cloudar/CloudARAtlas.assetbundle", loadFile => {
			AssetBundle ab = loadFile.assetBundle;
		}
		));
		yield return StartCoroutine (ComUtil.LoadResoures (Util.DataPath + "uiprefabs/common/BookShelfAtlas.assetbundle", loadFile => {
			AssetBundle ab = loadFile.assetBundle;
		}
		));
		yield return StartCoroutine (ComUtil.LoadResoures (Util.DataPath + "uiprefabs/setting/setting1.assetbundle", loadFile => {
			AssetBundle ab = loadFile.assetBundle;
		}
		));
		yield return StartCoroutine (ComUtil.LoadResoures (Util.DataPath + "changjing/changjing.assetbundle", loadFile => {
			AssetBundle ab = loadFile.assetBundle;
			UnityEngine.Object obj = ab.Load ("changjing", typeof(GameObject));
			GameManager.chengjing = obj;
			ab.Unload (false);
		}
		));
		Application.LoadLevel (SceneName.Main);
	}

	private void OnClickYesBtn (GameObject go)
	{
		Application.LoadLevel (SceneName.DownLoad);	
	}	
	
	// Update is called once per frame
	void Update ()
	{
	}
}

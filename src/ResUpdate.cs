using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Text;
using LitJson;
using System;

public class ResUpdate : MonoBehaviour
{
	#region
	public UISlider mSlider;

	public delegate void HandleFinishDownload (WWW www);
	[HideInInspector]
	public static string	VERSION_FILE;
	[HideInInspector]
	public static string	LOCAL_RES_URL;
	[HideInInspector]
	public string 	SERVER_RES_URL;
	[HideInInspector]
	public static string	LOCAL_RES_PATH;


	private Dictionary<string, string> LocalResVersion;
	private Dictionary<string, string> ServerResVersion;
	private List<string> NeedDownFiles;
	private int needDownFilesIndex =1;
	private bool NeedUpdateLocalVersionFile;
	private GameObject stopBtn;
	private bool isStopDownload;
	#endregion

	private int needDownFilesCount;
	#region
	public void OnApplicationPause (bool pause)
	{
		Log.Debug ("OnApplicationPause----------------" + pause);
		if (pause) {
		}
		else {
			if(Util.NetAvailable){
			}
		}
	}

	// Use this for initialization
	public void Start ()
	{
		#region
		Resources.UnloadUnusedAssets ();

		 stopBtn = GameObject.Find ("stopBtn");

		if(PlayerPrefs.GetInt(Constance.isFristInstall)==0&&stopBtn != null){
			stopBtn.SetActive(false);
		}

			if(stopBtn){
			UIEventListener.Get(stopBtn).onClick  = OnClickStopBtn;
		}

		VERSION_FILE = "version.txt";
		string serverResPath = string.Empty;
		Screen.sleepTimeout = (int)SleepTimeout.NeverSleep;
		switch (GameManager.assetType) {
		case AssetType.MAGICZOO: 
			serverResPath = "MagicZoo/";
			break;
		case AssetType.MAGICDINOSAUR: 
			serverResPath = "MagicDinosaur/";
			break;
		case AssetType.MAGICMAT:
			serverResPath = "MagicMat/";
			break;
		case AssetType.FENLELIX: 
			serverResPath = "MagicFenleLix/";
			break;
		case AssetType.MAGICFRUITSENGLISH: 
			serverResPath = "MagicFruitsEnglish/";
			break;
		case AssetType.TIYANGUAN: 
			serverResPath = "MagicExperience/";
			break;
		case AssetType.QITIANZHEN: 
			serverResPath = "QiTianZhen/";
			break;
		case AssetType.RAINDROP: 
			serverResPath = "RainDrop/";
			break;
		case AssetType.GALSARIO: 
			serverResPath = "GalsaRio/";
			break;
		case AssetType.THREECOUNTRY: 
			serverResPath = "ThreeCountry/";
			break;
		case AssetType.NONE: 
			serverResPath = string.Empty;
			break;
		}
		LOCAL_RES_URL = "file:///" + Application.persistentDataPath + "/HiCC/Res/" + serverResPath;
		Log.Debug (LOCAL_RES_URL);
		LOCAL_RES_PATH = Application.persistentDataPath + "/HiCC/Res/" + serverResPath;

		string subPath = string.Empty;
		#if UNITY_EDITOR || UNITY_ANDROID || UNITY_STANDALONE_WIN
		subPath = "Android";
		#elif UNITY_IPHONE
		subPath = "iOS";
		#endif

		SERVER_RES_URL= Constance.ServerURl + "/HiCC/"+ subPath +"/"+ serverResPath;
		
		if (!Util.NetAvailable) {
			if(PlayerPrefs.GetInt(Constance.isFristInstall)==0){
				UIManager.getInstance().showTextTips("请打开网络后再试",10);
			}else{
			if (GameManager.assetType == AssetType.NONE) {
				StartCoroutine (load ());
			} else {
				StartCoroutine (enterScene ());
			}
			}
			return;
		}
		
		LocalResVersion = new Dictionary<string, string> ();
		ServerResVersion = new Dictionary<string, string> ();
		NeedDownFiles = new List<string> ();

		#endregion

		#region 

		if (!File.Exists (LOCAL_RES_PATH + VERSION_FILE)) {
			Directory.CreateDirectory(LOCAL_RES_PATH);//有多层目录存在，不能创建文件，只能先创建目录
			Log.Debug("version 不存在.......");
		} else {
			StartCoroutine (DownLoad (LOCAL_RES_URL + VERSION_FILE, (WWW localVersion) => {
				Log.Debug (localVersion.text);
				if (localVersion.error == null) {
					ParseVersionFile (localVersion.text, LocalResVersion);
				} 
				Log.Debug (SERVER_RES_URL + VERSION_FILE);
				
			}));
		}
		
		StartCoroutine (DownLoad (SERVER_RES_URL + VERSION_FILE, (WWW serverVersion) => {
			Log.Debug ("serverVersion------------->" + serverVersion.text + "----------->" + serverVersion.error);
			if (serverVersion.error == null) {
				ParseVersionFile (serverVersion.text, ServerResVersion);
				CompareVersion ();
				if(PlayerPrefs.GetInt(Constance.isFristInstall)==0 && GameManager.isCheckForUpdate){
					Application.LoadLevel(SceneName.DownLoad);
					GameManager.isCheckForUpdate = false;
					return;
				}
				if(GameManager.isCheckForUpdate){
					if(NeedUpdateLocalVersionFile){
						if(UILoadingPanel.OnInstance()){
							Destroy(UILoadingPanel.OnInstance().gameObject);
						}
						GameObject o = Util.LoadPrefab("uiprefabs/download/UIDownLoadPanel");
						GameObject g = Instantiate(o) as GameObject;
						Util.SetTransform(g ,GameObject.Find("UI Root"));
						g.AddComponent<UIDownLoadPanel>();
						GameManager.isCheckForUpdate = false;
						return;
					}else{
						GameManager.isCheckForUpdate = false;
					}
				}
				DownLoadRes ();
			}else{
				Log.Debug("下载出错..................");
			}
		}));
		
		#endregion
	}
	
	// Update is called once per frame
	public void Update ()
	{
		#region
		#endregion
	}
	#endregion

	#region
	private void OnClickStopBtn(GameObject go){
		isStopDownload = true;
		if (GameManager.assetType == AssetType.NONE) {
			StartCoroutine (load ());
		} else {
			StartCoroutine (enterScene ());
		}
	}
	#endregion

	private void DownLoadRes() {
		#region

		if (NeedDownFiles.Count == 0) {
			if (GameManager.assetType == AssetType.NONE) {
				StartCoroutine (load ());
			} else {
				StartCoroutine (enterScene ());
			}
			return;
		}

		Debug.Log("NeedDownFiles count---------------> " + NeedDownFiles.Count
			+ "NeedDownFiles---------------> " + NeedDownFiles[0]);


		if(mSlider!=null)
			mSlider.transform.parent.FindChild("ProgressLabel").GetComponent<UILabel>().text = needDownFilesIndex.ToString() + "/" +needDownFilesCount;

		string file = NeedDownFiles [0];
		StartCoroutine (DownLoad (SERVER_RES_URL + file, (WWW w) => {

			NeedDownFiles.RemoveAt(0);
			needDownFilesIndex++;
			
			ReplaceLocalRes(file, w.bytes);
			w.Dispose ();
			DownLoadRes ();
		}));

		#endregion
	}

	private IEnumerator load(){
		yield return StartCoroutine(ComUtil.LoadResoures(Util.DataPath+"uiprefabs/Register/Atlas/General.assetbundle", (WWW loadFile) => {

			AssetBundle bundle = loadFile.assetBundle;

		}));
		yield return StartCoroutine(ComUtil.LoadResoures(Util.DataPath+"uiprefabs/common/UIFont.assetbundle", (WWW loadFile) => {
			
			AssetBundle bundle = loadFile.assetBundle;
			
		}));
		yield return StartCoroutine(ComUtil.LoadResoures(Util.DataPath+"uiprefabs/common/UIFont1.assetbundle", (WWW loadFile) => {
			
			AssetBundle bundle = loadFile.assetBundle;
			
		}));

		yield return StartCoroutine(ComUtil.LoadResoures(Util.DataPath+"uiprefabs/cloudar/CloudARAtlas.assetbundle", (WWW loadFile) => {
			
			AssetBundle bundle = loadFile.assetBundle;
		}));

		yield return StartCoroutine(ComUtil.LoadResoures(Util.DataPath+"uiprefabs/common/BookShelfAtlas.assetbundle", (WWW loadFile) => {
			
			AssetBundle bundle = loadFile.assetBundle;

		}));


		yield return StartCoroutine(ComUtil.LoadResoures(Util.DataPath+"uiprefabs/test/testAtlas.assetbundle", (WWW loadFile) => {
			
			AssetBundle bundle = loadFile.assetBundle;
		}));

		yield return StartCoroutine(ComUtil.LoadResoures(Util.DataPath+"uiprefabs/setting/setting1.assetbundle", (WWW loadFile) => {
			
			AssetBundle bundle = loadFile.assetBundle;
		}));

		yield return StartCoroutine(ComUtil.LoadResoures(Util.DataPath+"changjing/changjing.assetbundle", (WWW loadFile) => {
		    AssetBundle bundle = loadFile.assetBundle;
			UnityEngine.Object obj = bundle.Load ("changjing", typeof(GameObject));
			GameManager.chengjing = obj;
			bundle.Unload(false);
		}));
		
		yield return StartCoroutine(ComUtil.LoadResoures(Util.DataPath+"CC/CC.assetbundle", (WWW loadFile) => {
			AssetBundle bundle = loadFile.assetBundle;
			UnityEngine.Object obj = bundle.Load ("CC", typeof(GameObject));
			GameManager.CCObj = obj;
			bundle.Unload(false);
		}));
		
		yield return StartCoroutine (enterScene ());
		
	}

	private IEnumerator enterScene(){
		#region

		if (!isStopDownload) {
			UpdateLocalVersionFile ();
			if (GameManager.assetType != AssetType.NONE) {
				yield return 0;
			}
		}
			switch (GameManager.assetType) {
			case AssetType.FENLELIX: 
				if (!isStopDownload) {
					PlayerPrefs.SetInt (Constance.FenleLix_FinishDownload, 1);
				}
				if (PlayerPrefs.GetInt (Constance.FenleLix_FinishDownload) == 1) {
					Application.LoadLevel (SceneName.Fenlelix);
				} else {
				Application.LoadLevel (SceneName.BookShelft);
				}
				break;
			case AssetType.MAGICDINOSAUR: 
			if(!isStopDownload){
				PlayerPrefs.SetInt(Constance.MagicDinosaur_FinishDownload, 1);
			}
				if (PlayerPrefs.GetInt (Constance.MagicDinosaur_FinishDownload) == 1) {
					Application.LoadLevel (SceneName.MagicDinosaur);
				} else {
				Application.LoadLevel (SceneName.BookShelft);
				}
				break;

		case AssetType.MAGICFRUITSENGLISH: 
			if(!isStopDownload){
				PlayerPrefs.SetInt(Constance.MagicFruitsEnglish_FinishDownload, 1);
			}
			if (PlayerPrefs.GetInt (Constance.MagicFruitsEnglish_FinishDownload) == 1) {
				Application.LoadLevel (SceneName.MagicFruitsEnglish);
			} else {
				Application.LoadLevel (SceneName.BookShelft);
			}
			break;
			case AssetType.MAGICZOO: 
		if(!isStopDownload){
			PlayerPrefs.SetInt(Constance.MagicZoo_FinishDownload, 1);
		}
				if (PlayerPrefs.GetInt (Constance.MagicZoo_FinishDownload) == 1) {
					Application.LoadLevel (SceneName.Recognition);
				} else {
				Application.LoadLevel (SceneName.BookShelft);
				}
				break;
				
			case AssetType.QITIANZHEN: 
		if(!isStopDownload){
			PlayerPrefs.SetInt(Constance.QiTianZhen_FinishDownload, 1);
		}
				if (PlayerPrefs.GetInt (Constance.QiTianZhen_FinishDownload) == 1) {
					Application.LoadLevel (SceneName.QiTianZhen);
				} else {
					Application.LoadLevel (SceneName.BookShelft);
				}
				break;
			case AssetType.RAINDROP: 
		if(!isStopDownload){
			PlayerPrefs.SetInt(Constance.RainDrop_FinishDownload, 1);
		}
				if (PlayerPrefs.GetInt (Constance.RainDrop_FinishDownload) == 1) {
					Application.LoadLevel (SceneName.Empty);
				} else {
					Application.LoadLevel (SceneName.BookShelft);
				}
				break;
			case AssetType.GALSARIO: 
		if(!isStopDownload){
			PlayerPrefs.SetInt(Constance.GalsaRio_FinishDownload, 1);
		}
				if (PlayerPrefs.GetInt (Constance.GalsaRio_FinishDownload) == 1) {
					Application.LoadLevel (SceneName.GalsaRio);
				} else {
					Application.LoadLevel (SceneName.BookShelft);
				}
				break;
			case AssetType.THREECOUNTRY: 
		if(!isStopDownload){
			PlayerPrefs.SetInt(Constance.ThreeCountry_FinishDownload, 1);
		}
			if (PlayerPrefs.GetInt (Constance.ThreeCountry_FinishDownload) == 1) {
				Application.LoadLevel (SceneName.ThreeCountry);
			} else {
				Application.LoadLevel (SceneName.BookShelft);
			}
				break;
			case AssetType.TIYANGUAN: 
		if(!isStopDownload){
			PlayerPrefs.SetInt(Constance.downBookFinish + 5, 1);
		}
				if (PlayerPrefs.GetInt (Constance.downBookFinish + 5) == 1) {
					Application.LoadLevel (SceneName.Recognition);
				} else {
					Application.LoadLevel (SceneName.BookShelft);
				}
				break;
			case AssetType.MAGICMAT: 
		if(!isStopDownload){
			PlayerPrefs.SetInt(Constance.MagicMat_FinishDownload, 1);
		}
				if (PlayerPrefs.GetInt (Constance.MagicMat_FinishDownload) == 1) {
					Application.LoadLevel (SceneName.Recognition);
				} else {
					Application.LoadLevel (SceneName.BookShelft);
				}
				break;
			case AssetType.NONE: 
			PlayerPrefs.SetString(Constance.RecordUpdateDay, DateTime.Now.ToShortDateString());
			Debug.Log("333333333333333333333");
				Application.LoadLevel (SceneName.Main);
				break;
			}
		#endregion
	}

	#region
	private void ReplaceLocalRes(string fileName, byte[] data) {
		#region
		string path = LOCAL_RES_PATH + fileName;
		if (fileName.Contains (".json.txt") && fileName.Contains ("targets")) {
			fileName = fileName.Replace (".txt", string.Empty);
		}
		if (!IsUnderLocalResPath (fileName)) {
			Log.Debug ("skip file outside resource folder: " + fileName);
			return;
		}
		string[] eachPath = fileName.Split ('/');
		string pathprefix = fileName.Replace (eachPath [eachPath.Length - 1], string.Empty);
		
		if (!Directory.Exists (LOCAL_RES_PATH + pathprefix)) {
			Directory.CreateDirectory (LOCAL_RES_PATH + pathprefix);
		}
		
			StartCoroutine(SaveServerFile(fileName, data));
		#endregion
	}

	private static bool IsUnderLocalResPath(string fileName) {
		try {
			string basePath = Path.GetFullPath (LOCAL_RES_PATH);
			string fullPath = Path.GetFullPath (LOCAL_RES_PATH + fileName);
			return fullPath.StartsWith (basePath, StringComparison.Ordinal);
		} catch (Exception) {
			return false;
		}
	}

		IEnumerator SaveServerFile(string fileName, byte[] fileData){

			using (FileStream stream = new FileStream(LOCAL_RES_PATH + fileName,  FileMode.Create)) 
			{
				stream.Write (fileData, 0, fileData.Length);
				stream.Flush ();
				stream.Close ();
			}
			yield return new WaitForEndOfFrame();
			if (fileName.EndsWith (".zip")) {
				UPKExtra.ExtraUPK (LOCAL_RES_PATH + fileName, LOCAL_RES_PATH, null);
				File.Delete (LOCAL_RES_PATH + fileName);
			}
			System.GC.Collect();
			Resources.UnloadUnusedAssets();
		}
	#endregion
	
	#region 
	private void UpdateLocalVersionFile() {
		if (NeedUpdateLocalVersionFile) {

			StringBuilder sb = new StringBuilder();
			foreach (KeyValuePair<string, string> pairs in ServerResVersion) {
				sb.Append (pairs.Key).Append(",").Append(pairs.Value).Append("\n");
			}
			FileStream fs = new FileStream (LOCAL_RES_PATH + VERSION_FILE , FileMode.Create);
			Log.Debug(sb.ToString());
			byte[] output = Encoding.UTF8.GetBytes (sb.ToString ());
			fs.Write (output, 0, output.Length);
			fs.Flush ();
			fs.Close ();
		}
		
	}
	#endregion

	private void CompareVersion() {
		#region
		foreach (KeyValuePair<string, string> pairs in ServerResVersion) {
			string relativePath = pairs.Key;
			string serverResVersion = pairs.Value;
			if (!LocalResVersion.ContainsKey (relativePath)) {
				NeedDownFiles.Add (relativePath);
			} else {
				string localResVersion;
				LocalResVersion.TryGetValue (relativePath, out localResVersion);
				if (!serverResVersion.Equals (localResVersion)) {
					NeedDownFiles.Add (relativePath);
				}
			}
		}
		needDownFilesCount = NeedDownFiles.Count;
		NeedUpdateLocalVersionFile = NeedDownFiles.Count > 0 ? true : false;

		#endregion
	}

	private void ParseVersionFile(string content, Dictionary<string, string> dict) {
		#region
		if (content == null || content.Length == 0) {
			return;
		}
		string[] lines = content.Split('\n');
		foreach (string line in lines) {
			string[] each = line.Split(',');
			if (each != null && each.Length == 2) {
				dict.Add(each[0], each[1]);
			}
		}
		#endregion
	}

	#region
	private void OnLoadNetWorkError() {
		#region
		GameObject obj = Instantiate(Resources.Load("uiprefabs/UINetWordErrorPanel")) as GameObject;
		obj.transform.parent = GameObject.Find("UI Root").transform;
		obj.transform.localPosition = Vector3.zero;
		obj.transform.localScale = Vector3.one;
		UIEventListener.Get(obj.transform.FindChild("retryBtn").gameObject).onClick = OnClickRetry;	
		#endregion
	}
	
	private void OnClickRetry(GameObject go) {
		#region
		Destroy(go.transform.parent.gameObject);
		
		if (NeedDownFiles.Count == 0) {
			Start ();
			return;
		}
		string file = NeedDownFiles [0];
		StartCoroutine (DownLoad (SERVER_RES_URL + file, (WWW w) => {
			NeedDownFiles.RemoveAt(0);
			needDownFilesIndex++;
			ReplaceLocalRes(file, w.bytes);
			DownLoadRes ();
		}));
		#endregion
	}
	
	private float fTimeout;
	
	private float startProgress;
	private float endProgress;
	
	private IEnumerator DownLoad(String url, HandleFinishDownload finishFun) {
		#region
		Log.Debug ("url------------>" + url);
		fTimeout = 0.0f;
		
		WWW www = new WWW (url);
		while (!www.isDone) {

			startProgress = www.progress;
			if (startProgress == endProgress) {
				fTimeout += Time.deltaTime;
				if (fTimeout > 2 * 30) {
					fTimeout = 0.0f;
					Debug.Log("下载超时..............");
					OnLoadNetWorkError();
					yield break;		
				}
			} else {
				fTimeout = 0.0f;
			}
			endProgress = startProgress;
			if(mSlider!=null){
				mSlider.value = www.progress;
			}
			yield return null;
		}
		
		if (www.error == null) {
			if (finishFun != null) {
				finishFun (www);
			}
		} else {
			Log.Debug ("www.error-----" + www.error);
			if (www.error.Equals ("couldn't connect to host") || www.error.Equals ("Recv failure: Connection was aborted")) {
				UIManager.getInstance().showTextTips("请打开网络",3);
			} else {
				OnLoadNetWorkError ();
			}
			if(mSlider){
				mSlider.value = 0;//重置为零
			}
		}
		www.Dispose ();
		#endregion
	}
	#endregion
}

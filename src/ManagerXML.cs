/*
 * Keeps a local XML list of asset bundle versions in step with a server list and downloads the
 * bundles that differ. ReadServerXMLFile parses the server XML text into serverDateList.
 * compareConfig then checks that list against the local file at configfilePath and queues, in
 * downfileList and downlist, the DownUrl of versions that are new or whose versionID differs.
 * updateAssetbundle fetches one URL and writes the bytes into the config file's directory.
 * OnSaveXml records a saved version in the local file through the updateXml list, which
 * CreateXMLFile writes out.
 */
using UnityEngine;
using System.Collections;
using LitJson;
using System.Xml;
using System.Collections.Generic;
using System.IO;

public class ManagerXML : MonoBehaviour {

	/// <summary>
	/// Local version file: CreateXMLFile and OnSaveXml write it, compareConfig reads it, and
	/// downloaded bundles go into its directory.
	/// </summary>
	public static string configfilePath = string.Concat(Application.persistentDataPath, "/configfile/AnimalVersion.xml");
	/// <summary>
	/// Entries that CreateXMLFile writes out. ReadXMLFile refills this list from the local version
	/// file; OnSaveXml appends to it.
	/// </summary>
	private List<AnimalCategory> updateXml=new List<AnimalCategory>();
	public static string savePath;
	public static Dictionary<string, string> downfileList = new Dictionary<string, string>();
	public List<string> downlist = new List<string>();

	public static ManagerXML _instanceManagerXML = null;
	/// <summary>
	/// Adds the component on the first call to the object named GameManager, which must exist;
	/// later calls reuse it.
	/// </summary>
	public static ManagerXML OnInstance()
	{
		if(_instanceManagerXML == null)
		{
			_instanceManagerXML =GameObject.Find("GameManager").AddComponent<ManagerXML>();
		}

		return _instanceManagerXML;
	}


	public static List<AnimalCategory> animalCategoryList = new List<AnimalCategory>();
	/// <summary>
	/// Last list read by OnLoadXml or compareConfig; null when the file read was missing.
	/// </summary>
	public static List <AnimalCategory> XmlDataList= new List <AnimalCategory>();
	/// <summary>
	/// Parsed server entries; compareConfig removes the ones it matches to local entries.
	/// </summary>
	public static List <AnimalCategory> serverDateList= new List <AnimalCategory>();

	public void instanceAnimalCategory()
	{
		
		// Fills the shared category list only when it is empty, so repeated calls add no
		// duplicates.
		if (AnimalCategory.m_AnimalCategory.Count==0) {
			
			AnimalCategory.m_AnimalCategory.Add("land");
			AnimalCategory.m_AnimalCategory.Add("landSound");
			AnimalCategory.m_AnimalCategory.Add("sky");
			AnimalCategory.m_AnimalCategory.Add("skySound");

			AnimalCategory.m_AnimalCategory.Add("dinosaur");
			AnimalCategory.m_AnimalCategory.Add("dinosaurSound");
			AnimalCategory.m_AnimalCategory.Add("insect");
			AnimalCategory.m_AnimalCategory.Add("insectSound");
			AnimalCategory.m_AnimalCategory.Add("ocean");
			AnimalCategory.m_AnimalCategory.Add("oceanSound");


			
		}
	}

	/// <param name="animalsCategory">Animals category.</param>
	public void OnLoadXml(string animalsCategory){

		// Reads from Application.dataPath rather than persistentDataPath; a missing file only logs
		// and leaves XmlDataList null.
		savePath = Application.dataPath+"/ConfigFile/" + animalsCategory+".xml";
		Debug.Log (savePath);
		if (!File.Exists(savePath)) {
			Debug.Log("本地没有文件");
		}
		XmlDataList=ReadXMLFile(savePath);
	}


	/// <summary>
	/// Creates the XM LF ile.
	/// </summary>
	/// <param name="name">Name.</param>
	/// <param name="isInsert">If set to <c>true</c> is insert.</param>
	public void CreateXMLFile(string name,bool isInsert=false)
	{
		// When isInsert is false, server entries whose AnimalVersion equals name are appended to
		// updateXml first; OnSaveXml appends them itself before passing true. All of updateXml is
		// then written, replacing the file.
		if (!isInsert) {
				for (int i=0;i<serverDateList.Count;i++)
				{
					if(serverDateList [i].AnimalVersion.Equals(name)){
					updateXml.Add(serverDateList[i]);
					}
				}
		}
			XmlDocument xmlDoc = new XmlDocument();
			XmlElement xmlelement = xmlDoc.CreateElement("Files");
			xmlDoc.AppendChild(xmlelement);
		for (int i=0;i<updateXml.Count;i++) {
			XmlElement xmlElement1 = xmlDoc.CreateElement("File");
			xmlelement.AppendChild(xmlElement1);

			xmlElement1.SetAttribute("AnimalVersion", updateXml [i].AnimalVersion);
			xmlElement1.SetAttribute("versionID", updateXml [i].versionID);
			xmlElement1.SetAttribute("DownUrl", updateXml [i].DownUrl);

		}
		// Directory part of configfilePath with its trailing slash, e.g.
		// .../configfile/AnimalVersion.xml gives .../configfile/.
		string directoryPath = configfilePath.Substring(0, configfilePath.LastIndexOf("/")+1);
		if (!Directory.Exists(directoryPath)) {
			Directory.CreateDirectory(directoryPath);
		}
		Debug.Log ("CreateDirectory");

		xmlDoc.Save(configfilePath);
		xmlelement = null;
		xmlDoc = null;
	}


	/// <summary>
	/// Returns null, not an empty list, when the file is missing. Non-element children such as
	/// comments and whitespace are skipped. When reading configfilePath, updateXml is refilled with the entries read.
	/// </summary>
	public  List<AnimalCategory> ReadXMLFile(string fileNamePath)
	{
		List<AnimalCategory> tListData = new List<AnimalCategory>();

		if(!File.Exists(fileNamePath))
		{
			return null;
		}
		XmlDocument xmlDoc = new XmlDocument();
		xmlDoc.Load(fileNamePath);
		// The path must equal configfilePath exactly for updateXml to be refilled.
		if (fileNamePath == configfilePath) {
			updateXml.Clear();
		}
		XmlElement xmlRoot = xmlDoc.DocumentElement;
		int i = 0;
		foreach(XmlNode xn in xmlRoot.ChildNodes)
		{
			if(!(xn is XmlElement))
			{
				continue;
			}
			AnimalCategory t = new AnimalCategory();
			t.AnimalVersion = (xn as XmlElement).GetAttribute("AnimalVersion");
			t.versionID = (xn as XmlElement).GetAttribute("versionID");
			t.DownUrl = (xn as XmlElement).GetAttribute("DownUrl");
			tListData.Add(t);
			if (fileNamePath == configfilePath) {
				updateXml.Add(t);
			}
			i++;
		}
		xmlRoot = null;
		xmlDoc = null;
		return tListData;
	}

	//读取服务器上的xml文件
	public void ReadServerXMLFile(string file)
	{
		List<AnimalCategory> tListData = new List<AnimalCategory>();
		
		XmlDocument xmlDoc = new XmlDocument();
		// LoadXml parses the text itself, not a path; malformed text throws here and
		// serverDateList keeps its old value.
		xmlDoc.LoadXml(file);
		XmlElement xmlRoot = xmlDoc.DocumentElement;
		int i = 0;
		foreach(XmlNode xn in xmlRoot.ChildNodes)
		{
			if(!(xn is XmlElement))
			{
				continue;
			}
			AnimalCategory t = new AnimalCategory();
			t.AnimalVersion = (xn as XmlElement).GetAttribute("AnimalVersion");
			t.versionID = (xn as XmlElement).GetAttribute("versionID");
			t.DownUrl = (xn as XmlElement).GetAttribute("DownUrl");
			tListData.Add(t);
			i++;
		}
		xmlRoot = null;
		xmlDoc = null;
		serverDateList = tListData;
		
	}

	public IEnumerator OnSaveXml(string saveName)
	{
		Debug.Log("onSaveXml................"+saveName);
		bool isExist = false;
		// With no local file, the matching server entries become the content of a new file.
		if (!File.Exists(configfilePath)) {
			CreateXMLFile(saveName);
			yield break;
		
		}

		// Appends each server entry matching saveName to updateXml; these supply the versionID
		// written below.
		for (int i = 0; i < serverDateList.Count; i++) {

			if (serverDateList [i].AnimalVersion.Equals (saveName)) {

				updateXml.Add (serverDateList [i]);
			}
	}

		XmlDocument XmlDoc = new XmlDocument();
		XmlDoc.Load(configfilePath);
		XmlElement XmlRoot = XmlDoc.DocumentElement;
		int i1 = 0;
		foreach(XmlNode node in XmlRoot.ChildNodes)
		{
			XmlElement xmlelement = (XmlElement)node;
			if(!(node is XmlElement))
			{
				continue;
			}
			Debug.Log (updateXml.Count);
			// Each element whose AnimalVersion equals saveName takes the versionID of each
			// updateXml entry in turn, so the last entry's value is the one saved.
			for (int i = 0; i < updateXml.Count; i++) {
				if (saveName.Equals ((xmlelement.GetAttribute("AnimalVersion")))) {
					isExist = true;
					xmlelement.SetAttribute ("versionID", updateXml [i].versionID);
				}
			}
			i1++;
		}
		Debug.Log (isExist);
		// A name not found in the file makes CreateXMLFile rewrite the whole file from updateXml;
		// otherwise only versionID values are patched.
		if (!isExist) {
			CreateXMLFile (saveName, true);
		
		} else {
			XmlDoc.Save (configfilePath);
		}
		XmlRoot = null;
		XmlDoc = null;
		yield return 0;
	}

	/// <summary>
	/// 对比重新下载与本地的配置中不相等的AnimalVersion。
	/// </summary>
	public List<string> compareConfig()
	{
		// An empty server list returns null, so ReadServerXMLFile has to run first.
		if(serverDateList.Count==0)
		{
			return null;
		}
		// Reading configfilePath also refills updateXml.
		XmlDataList=ReadXMLFile(configfilePath);
		Debug.Log (XmlDataList);
		if (XmlDataList != null&&XmlDataList.Count!=0) {
			
		int i = 0;
		for (; i < XmlDataList.Count; i++) {
			for (int j = 0; j < serverDateList.Count; j++) {
				if (XmlDataList [i].AnimalVersion.Equals (serverDateList [j].AnimalVersion)) {
						// versionIDs compare as integers, so "02" equals "2", and non-numeric text
						// throws FormatException. Example: local 3 and server 4 queue that entry's
						// DownUrl.
						if (int.Parse(XmlDataList [i].versionID) != int.Parse(serverDateList [j].versionID)) {
							Debug.Log ("updateassetbunle------- : "+serverDateList [j].AnimalVersion+" "+ serverDateList [j].DownUrl);
						// downfileList is static and keyed by AnimalVersion, so entries persist
						// across calls; Dictionary.Add throws when the key is already present.
						downfileList.Add (serverDateList [j].AnimalVersion, serverDateList [j].DownUrl);
						downlist.Add (serverDateList [j].DownUrl);
					}
					// Matched server entries are removed; those still left after the loop are
					// queued below as new downloads.
					serverDateList.Remove (serverDateList [j]);
				}
			}
		}
		Debug.Log (i + "   " + serverDateList.Count);
		if (serverDateList.Count != 0) {
			i = 0;
			if (serverDateList.Count != 0) {
				for (; i < serverDateList.Count; i++) {
					Debug.Log ("updateassetbunle------- : "+serverDateList [i].AnimalVersion+" "+ serverDateList [i].DownUrl);

					downfileList.Add (serverDateList [i].AnimalVersion, serverDateList [i].DownUrl);
					downlist.Add (serverDateList [i].DownUrl);
				}
			}
		}

		return downlist;
		} else{
			Debug.Log("allUpdateXML");
			for (int i = 0; i < serverDateList.Count; i++) {
				if (!downfileList.ContainsKey(serverDateList [i].AnimalVersion)) {
					downfileList.Add (serverDateList [i].AnimalVersion, serverDateList [i].DownUrl);
					downlist.Add (serverDateList [i].DownUrl);
				}
			}
			return downlist;
		}
	}
	IEnumerator test()
	{
		yield return 0;
	}
	/// <summary>
	/// Updates the assetbundle.
	/// </summary>
	/// <returns>The assetbundle.</returns>
	/// <param name="assetbundleName">Assetbundle name.</param>
	/// <param name="downurl">Downurl.</param>
	public IEnumerator updateAssetbundle(string assetbundleName = "",string downurl="")
	{
		Debug.Log (downurl);
		WWW downfile = new WWW(downurl);

		yield return downfile;
		// A failed download writes nothing.
		if (downfile.isDone && string.IsNullOrEmpty(downfile.error))
		{
			byte[] downloadBytes = downfile.bytes;
			int length = downloadBytes.Length;
			Debug.Log (length);
			// Saved as assetbundleName + ".assetbundle". SaveLocalAssetBundle writes everything
			// before its first yield, so the file is complete before Dispose runs.
			StartCoroutine(SaveLocalAssetBundle(configfilePath.Substring(0, configfilePath.LastIndexOf("/")+1), assetbundleName + ".assetbundle", downfile.bytes, downfile.bytes.Length));
			Debug.Log("download success");
			downfile.Dispose();
		}
	}

	IEnumerator SaveLocalAssetBundle(string path, string assetBundle, byte[] decryptedData, int len)
	{
		Stream sw = null;
		// Both branches call Create, which makes a new file or truncates an existing one, so the
		// bundle file is replaced whole.
		FileInfo file = new FileInfo(path + assetBundle);
		if (!file.Exists)
		{
			sw = file.Create();
		}
		else
		{
			sw = file.Create();
		}

		sw.Write(decryptedData, 0, len);
		sw.Close();
		sw.Dispose();
		yield return 0;
	}

}

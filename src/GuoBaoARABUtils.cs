using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Security.Cryptography;

public class GuoBaoARABUtils : MonoBehaviour
{
	public enum NETWORKSTATE
	{
		NOTREACH = -1,
		VIACARRIERDATA = 0,
		VIALOCALAREA = 1,
	}

	public static IEnumerable<FileInfo> fileInfo { get; set; }

	//服务器上assetbundle的读取路径
	public static string getServerAssetBundleReadPath(string abName)
	{
		// All three branches build the same URL. On any other platform the result is an empty
		// string.
		string path = string.Empty;
		if (Application.platform == RuntimePlatform.WindowsEditor || Application.platform == RuntimePlatform.OSXEditor) {
			path = GuoBaoARConstance.AB_SETVER_PATH + abName + ".assetbundle";
		} else if (Application.platform == RuntimePlatform.Android) {
			path = GuoBaoARConstance.AB_SETVER_PATH + abName + ".assetbundle";
		} else if (Application.platform == RuntimePlatform.IPhonePlayer) {
			path = GuoBaoARConstance.AB_SETVER_PATH + abName + ".assetbundle";
		}
		return path;
	}

	//本地assetbundle的读取路径
	public static string getAssetBundleReadPath(string abName)
	{
		string path = string.Empty;
		if (Application.platform == RuntimePlatform.WindowsEditor || Application.platform == RuntimePlatform.OSXEditor) {
			path = "file:///" + Application.persistentDataPath + "/" + abName + ".assetbundle";
		} else if (Application.platform == RuntimePlatform.Android) {
			path = "file://" + Application.persistentDataPath + "/" + abName + ".assetbundle";
		} else if (Application.platform == RuntimePlatform.IPhonePlayer) {
			path = "file:///" + Application.persistentDataPath + "/" + abName + ".assetbundle";
		}
		return path;
	}

	public static string getAssetBundleWritePath(string abName)
	{
		return Application.persistentDataPath + "/" + abName + ".assetbundle";
	}

	public static string getConfigFileKeyPath(string key)
	{
		return Application.persistentDataPath + "/" + key;
	}

	//计算文件的md5值
	public static string GetFilemd5(string _FileUrl)
	{
		string md5Str = string.Empty;
		// The whole file is read into memory. FileShare.ReadWrite lets the file be opened while
		// another handle still has it open for writing.
		FileStream fileStream = File.Open(_FileUrl, FileMode.Open, FileAccess.Read, FileShare.ReadWrite);
		byte[] buffer = new byte[(int)fileStream.Length];
		fileStream.Read(buffer, 0, buffer.Length);
		fileStream.Close();
		MD5 md5 = MD5.Create();
		md5.ComputeHash(buffer);
		// BitConverter gives uppercase hex pairs joined by dashes. Removing the dashes leaves a
		// 32-character uppercase hash.
		md5Str = System.BitConverter.ToString(md5.Hash).Replace("-", string.Empty);
		md5.Clear();
		return md5Str;
	}

	/// <summary>
	/// Reads from the persistentDataPath root, where getConfigFielWritePath writes.
	/// </summary>
	public static string getConfigFileReadPath()
	{
		string path = string.Empty;
		if (Application.platform == RuntimePlatform.WindowsEditor || Application.platform == RuntimePlatform.OSXEditor) {
			path = Application.persistentDataPath + "/GuoBaoARconfig.txt";
		} else if (Application.platform == RuntimePlatform.Android) {
			path = Application.persistentDataPath + "/GuoBaoARconfig.txt";
		} else if (Application.platform == RuntimePlatform.IPhonePlayer) {
			path = Application.persistentDataPath + "/GuoBaoARconfig.txt";
		}
		return path;
	}

	public static string getConfigFielWritePath()
	{
		return Application.persistentDataPath + "/GuoBaoARconfig.txt";
	}

	//写入配置文件，每行为 文件名,md5
	public static void WriteTextFile(string Configpath, List<string> keys)
	{
		StreamWriter writer = new StreamWriter(Configpath);
		foreach (string key in keys) {
			// The same key is both the name written on the line and the file name hashed under
			// persistentDataPath. Key "cards.assetbundle" writes "cards.assetbundle,<hash of that
			// file>".
			writer.WriteLine(key + "," + GetFilemd5(getConfigFileKeyPath(key)));
		}
		writer.Close();
		writer.Dispose();
	}

	//读取配置文件
	public static Dictionary<string, string> ReadTextFile(string path)
	{
		Dictionary<string, string> configDic = new Dictionary<string, string>();
		StreamReader reader = File.OpenText(path);
		string line = string.Empty;
		while ((line = reader.ReadLine()) != null) {
			// Only the first two comma fields are used. A line with no comma, including an empty
			// line, throws IndexOutOfRangeException. A repeated name makes Dictionary.Add throw
			// ArgumentException.
			string key = line.Split(',')[0];
			string value = line.Split(',')[1];
			configDic.Add(key, value);
		}
		reader.Close();
		reader.Dispose();
		return configDic;
	}

	public static NETWORKSTATE ChectNetWorkState()
	{
		if (Application.internetReachability == NetworkReachability.NotReachable) {
			Debug.Log("网络不可用。。。");
			return NETWORKSTATE.NOTREACH;
		}
		if (Application.internetReachability == NetworkReachability.ReachableViaCarrierDataNetwork) {
			Debug.Log("移动数据。。");
			return NETWORKSTATE.VIACARRIERDATA;
		}
		if (Application.internetReachability == NetworkReachability.ReachableViaLocalAreaNetwork) {
			Debug.Log("局域网。。。");
			return NETWORKSTATE.VIALOCALAREA;
		}
		// Any other reachability value is reported as not reachable.
		return NETWORKSTATE.NOTREACH;
	}

	//获取目录下所有assetbundle文件名
	public static List<string> getAllAbFileName(string path)
	{
		List<string> nameList = new List<string>();
		DirectoryInfo directoryInfo = new DirectoryInfo(path);
		foreach (FileInfo file in directoryInfo.GetFiles()) {
			// Names keep the ".assetbundle" extension. GetFiles() lists the top folder only, so
			// subfolders are not searched.
			if (file.Name.EndsWith(".assetbundle")) {
				string fileName = file.Name;
				nameList.Add(fileName);
			}
		}
		return nameList;
	}
}

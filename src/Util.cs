using UnityEngine;

/// <summary>
/// The app's helpers: where its downloaded resources lie, loading prefabs, placing panels, the
/// stored settings (PlayerPrefs, keys as they are) and the network state.
/// </summary>
public class Util
{
    /// <summary>
    /// The WWW root of the base resources that ResUpdate downloads (its NONE folder), ending in "/".
    /// </summary>
    public static string DataPath
    {
        get { return "file:///" + Application.persistentDataPath + "/HiCC/Res/"; }
    }

    public static GameObject LoadAsset(AssetBundle assetBundle, string name)
    {
        return assetBundle.Load(name, typeof(GameObject)) as GameObject;
    }

    public static GameObject LoadPrefab(string path)
    {
        return Resources.Load(path, typeof(GameObject)) as GameObject;
    }

    public static void SetTransform(GameObject child, GameObject parent)
    {
        child.transform.parent = parent.transform;
        child.transform.localPosition = Vector3.zero;
        child.transform.localScale = Vector3.one;
    }

    public static int GetInt(string key)
    {
        return PlayerPrefs.GetInt(key);
    }

    public static void SetInt(string key, int value)
    {
        PlayerPrefs.SetInt(key, value);
    }

    /// <summary>
    /// A missing key gives the default, or "" when the default is null.
    /// </summary>
    public static string GetString(string key, string defaultValue = null)
    {
        return PlayerPrefs.GetString(key, defaultValue ?? string.Empty);
    }

    public static void SetString(string key, string value)
    {
        PlayerPrefs.SetString(key, value);
    }

    public static bool NetAvailable
    {
        get { return Application.internetReachability != NetworkReachability.NotReachable; }
    }

    public static bool IsWifi
    {
        get { return Application.internetReachability == NetworkReachability.ReachableViaLocalAreaNetwork; }
    }

    public static int Random(int min, int max)
    {
        return UnityEngine.Random.Range(min, max);
    }
}

/*
 * Wraps two native functions resolved through "__Internal": one reads a device identifier and one
 * saves a photo from a given address.
 */
using UnityEngine;

public class SvUDID : MonoBehaviour
{
    private string _cptrAddr;
    private string strUUID = "123";

    [System.Runtime.InteropServices.DllImport("__Internal")]
    private static extern string _getUUID();
    [System.Runtime.InteropServices.DllImport("__Internal")]
    private static extern void _SavePhoto(string readAddr);

    public static string getUUID()
    {
        // In the macOS editor the native call is skipped. getUUID returns an empty string and
        // savePhote does nothing.
        if (Application.platform == RuntimePlatform.OSXEditor) return string.Empty;
        return _getUUID();
    }
    public static void savePhote(string readAddr)
    {
        if (Application.platform == RuntimePlatform.OSXEditor) return;
        _SavePhoto(readAddr);
    }

    // Use this for initialization
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
    }
}

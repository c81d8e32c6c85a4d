/*
 * Provides a static check that compares the first four characters of a model string with "iPad".
 */
using UnityEngine;

public class DeviceUtil:MonoBehaviour{

    /// <summary>
    /// 判断是不是pad
    /// </summary>
    /// <returns></returns>
    public static bool isIpad()
    {
        string deviceModel = "android";
        string deviceName = deviceModel.Substring(0, 4);

        return deviceName.Equals("iPad");
    }
}

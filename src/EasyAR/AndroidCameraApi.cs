using UnityEngine;

namespace EasyAR
{
    /// <summary>
    /// The app's bridge to the camera of its Android activity: asks the activity to start scanning.
    /// </summary>
    public static class AndroidCameraApi
    {
        public static void startScan()
        {
            AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
            AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
            jo.Call("startScan");
        }
    }
}

// Stand-in for the metaio SDK's MetaioSDKUnity: tracking configuration and the device camera.
using UnityEngine;

namespace metaio
{
    public static class MetaioSDKUnity
    {
        static GameObject cameraObject;

        /// <summary>The device camera's object; made (with a Camera) when first asked for or after it was destroyed.</summary>
        public static GameObject deviceCamera
        {
            get
            {
                if (cameraObject == null)
                {
                    cameraObject = new GameObject("deviceCamera");
                    cameraObject.AddComponent<Camera>();
                }
                return cameraObject;
            }
        }

        /// <summary>STAND-IN ONLY, not the SDK's API: the configuration last set, for tests to read.</summary>
        public static string trackingConfiguration { get; private set; }

        /// <summary>STAND-IN ONLY, not the SDK's API: the camera index last started, or -1 when stopped.</summary>
        public static int runningCamera { get; private set; } = -1;

        public static void setTrackingConfiguration(string trackingConfig, int readFromFile)
        {
            trackingConfiguration = trackingConfig;
        }

        public static void stopCamera() { runningCamera = -1; }

        public static void startCamera(int index) { runningCamera = index; }
    }
}

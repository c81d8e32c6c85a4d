// Stand-in for the EasyAR SDK (EasyAR 1.x): the camera device (CameraDeviceBaseBehaviour, CameraDevice.Device); a device whose state is kept.
using UnityEngine;

namespace EasyAR
{
    public class CameraDevice
    {
        public enum Device { Default, Front }
    }

    public class CameraDeviceBaseBehaviour : MonoBehaviour
    {
        public CameraDevice.Device CameraDeviceType { get; set; } = CameraDevice.Device.Default;
        public bool HorizontalFlip { get; set; }
        /// <summary>Stand-in only (not part of the SDK): whether the camera gives frames; it does from the start.</summary>
        public bool Capturing { get; private set; } = true;

        public bool OpenAndStart() { Capturing = true; return true; }
        public bool StopCapture() { Capturing = false; return true; }
        public bool Close() { Capturing = false; return true; }
    }
}

using UnityEngine;

// ReSharper disable once CheckNamespace
namespace EasyAR
{
    /// <summary>
    /// EasyAR.Unity World Augmenter (World)
    /// </summary>
    public class AugmenterBehaviour : AugmenterBaseBehaviour { }

    /// <summary>
    /// EasyAR.Unity Component: Barcode Scanner (Addition)
    /// </summary>
    public class BarCodeScannerBehaviour : BarCodeScannerBaseBehaviour { }

    /// <summary>
    /// EasyAR.Unity Component: Camera Device (Basic)
    /// 摄像头组件
    /// </summary>
    public class CameraDeviceBehaviour : CameraDeviceBaseBehaviour { }

    /// <summary>
    /// EasyAR.Unity Component: Cloud Recognizer (Addition)
    /// Recognizer是识别器
    /// 直接识别的是物体，Tracker是识别物体后的追踪组件
    /// </summary>
    public class CloudRecognizerBehaviour : CloudRecognizerBaseBehaviour { }

    /// <summary>
    /// EasyAR.Unity Component: Image Target (Basic)
    /// </summary>
    public class ImageTargetBehaviour : ImageTargetBaseBehaviour { }

    /// <summary>
    /// EasyAR.Unity Component: Image Tracker (Basic)
    /// </summary>
    public class ImageTrackerBehaviour : ImageTrackerBaseBehaviour { }

    /// <summary>
    /// EasyAR.Unity Component: Reality Plane (Basic)
    /// </summary>
    public class RealityPlaneBehaviour : RealityPlaneBaseBehaviour { }

    /// <summary>
    /// EasyAR.Unity Component: Render Camera (Basic)
    /// 相机的画面渲染，显示到屏幕上
    /// </summary>
    public class RenderCameraBehaviour : RenderCameraBaseBehaviour { }

    /// <summary>
    /// EasyAR.Unity Component: Video Player (Basic)
    /// 视频播放器
    /// </summary>
    public class VideoPlayerBehaviour : VideoPlayerBaseBehaviour { }
}

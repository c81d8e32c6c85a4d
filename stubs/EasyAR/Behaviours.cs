// Stand-in for the EasyAR SDK (EasyAR 1.x): the base behaviours the code only names or finds (bar-code scanner, cloud recognizer, render camera, reality plane).
using UnityEngine;

namespace EasyAR
{
    public class BarCodeScannerBaseBehaviour : MonoBehaviour { }
    public partial class CloudRecognizerBaseBehaviour : MonoBehaviour { }
    public class RenderCameraBaseBehaviour : MonoBehaviour { }
    public class RealityPlaneBaseBehaviour : MonoBehaviour { }
}

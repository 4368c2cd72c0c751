// Stand-in for the EasyAR SDK, an AR engine whose camera, tracking and rendering are not rebuilt
// here. Its key is a licence and the check stays in force: this stand-in refuses every key, so
// EasyBuild answers false. The base behaviours are plain MonoBehaviours.
using UnityEngine;

namespace EasyAR
{
    public class ARBuilder
    {
        public static readonly ARBuilder Instance = new ARBuilder();

        public void InitializeEasyAR(string key)
        {
            Debug.Log("EasyAR: the key was refused (no licence check passes here)");
        }

        /// <summary>
        /// False: no key is ever accepted, so nothing is built.
        /// </summary>
        public bool EasyBuild()
        {
            return false;
        }
    }

    public static class Engine
    {
        public static void Pause()
        {
            Debug.Log("EasyAR: Engine.Pause");
        }

        public static void Resume()
        {
            Debug.Log("EasyAR: Engine.Resume");
        }

        public static void OnApplicationQuit()
        {
            Debug.Log("EasyAR: Engine.OnApplicationQuit");
        }
    }

    public class ARCameraBaseBehaviour : MonoBehaviour { }
    public class ARSceneBaseBehaviour : MonoBehaviour { }
    public class ARSceneTrackerBaseBehaviour : MonoBehaviour { }
    public class CameraDeviceBaseBehaviour : MonoBehaviour { }
    public class CloudRecognizerBaseBehaviour : MonoBehaviour { }
    public class ImageTargetBaseBehaviour : MonoBehaviour { }
    public class ImageTrackerBaseBehaviour : MonoBehaviour { }
    public class ObjectTargetBaseBehaviour : MonoBehaviour { }
    public class ObjectTrackerBaseBehaviour : MonoBehaviour { }
    public class QRCodeScannerBaseBehaviour : MonoBehaviour { }
    public class RealityPlaneBaseBehaviour : MonoBehaviour { }
    public class RecorderBaseBehaviour : MonoBehaviour { }
    public class RenderCameraBaseBehaviour : MonoBehaviour { }
    public class VideoPlayerBaseBehaviour : MonoBehaviour { }
}

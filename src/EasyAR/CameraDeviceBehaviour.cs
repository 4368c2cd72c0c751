/*
 * Concrete CameraDeviceBaseBehaviour with no added members, so it behaves exactly like its base.
 */
using UnityEngine;
using UnityEngine.Rendering;
using UnityEngine.UI;

namespace EasyAR
{
    public class CameraDeviceBehaviour : CameraDeviceBaseBehaviour { }
}

/*
 * Concrete ImageTargetBaseBehaviour with no added members, so it behaves exactly like its base.
 */
using UnityEngine.Rendering;

namespace EasyAR
{
    public class ImageTargetBehaviour : ImageTargetBaseBehaviour { }
}

/*
 * Concrete RealityPlaneBaseBehaviour with no added members, so it behaves exactly like its base.
 */
using UnityEngine;

namespace EasyAR
{
    public class RealityPlaneBehaviour : RealityPlaneBaseBehaviour { }
}

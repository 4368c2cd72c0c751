/*
 * Concrete ObjectTrackerBaseBehaviour with no added members, so it behaves exactly like its base.
 */
namespace EasyAR
{
    public class ObjectTrackerBehaviour : ObjectTrackerBaseBehaviour { }
}

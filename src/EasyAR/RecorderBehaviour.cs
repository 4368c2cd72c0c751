/*
 * Concrete RecorderBaseBehaviour with no added members, so it behaves exactly like its base.
 */
namespace EasyAR
{
    public class RecorderBehaviour : RecorderBaseBehaviour { }
}

/*
 * Concrete CloudRecognizerBaseBehaviour with no added members, so it behaves exactly like its
 * base.
 */
namespace EasyAR
{
    public class CloudRecognizerBehaviour : CloudRecognizerBaseBehaviour { }
}

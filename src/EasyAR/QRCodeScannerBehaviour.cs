/*
 * Concrete QRCodeScannerBaseBehaviour with no added members, so it behaves exactly like its base.
 */
namespace EasyAR
{
    public class QRCodeScannerBehaviour : QRCodeScannerBaseBehaviour { }
}

/*
 * Declares a calibration type that adds nothing to BaseCertificateReadOnly and inherits all its
 * members.
 */
namespace Labguard3Driver.Lg3CommunicationObjects.CustomTypes
{
    public class CalibrationReadOnly : BaseCertificateReadOnly
    {
    }
}

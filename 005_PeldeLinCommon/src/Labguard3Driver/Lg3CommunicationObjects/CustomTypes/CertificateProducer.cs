/*
 * Byte-sized codes 0 to 6 identifying which producer issued a certificate.
 */
namespace Labguard3Driver.Lg3CommunicationObjects.CustomTypes
{
    public enum CertificateProducer : byte
    {
        Nobody = 0,
        LabMetrology = 1,
        CalibrationWeb = 2,
        CalibrationSoftware = 3,
        Manual = 4,
        Masterclave = 5,
        Default = 6,
    }
}

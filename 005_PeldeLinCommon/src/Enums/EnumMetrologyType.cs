/*
 * Metrology operation kinds; no member has 2, so Adjustage follows Calibration at 3.
 */
namespace PeldeLin.Common.Enums
{
    public enum EnumMetrologyType : byte
    {
        Unknown = 0,
        Calibration = 1,
        Adjustage = 3,
        Checking = 4,
        ModelizationAndCalibration = 5,
        ModelizationAndChecking = 6
    }
}

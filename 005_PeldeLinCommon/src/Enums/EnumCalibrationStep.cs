/*
 * Numbers calibration steps 1 to 10 with no zero member, so default(EnumCalibrationStep) matches
 * no name.
 */
namespace PeldeLin.Common.Enums
{
    public enum EnumCalibrationStep : int
    {
        General = 1,
        Address = 2,
        Program = 3,
        MeasuringSystems = 4,
        Advanced = 5,
        Preparation = 6,
        PreparationInProgress = 7,
        InProgress = 8,
        Finalisation = 9,
        Modelization = 10
    }
}

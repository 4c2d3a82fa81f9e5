/*
 * Names four calibration actions as byte values in steps of ten, 0 to 30.
 */
using System;

namespace PeldeLin.Common.Enums
{
    [Flags]
    public enum EnumCalibrationAction : byte
    {
        GenerateCalibration = 0,
        GenerateVerification = 10,

        AdjustAndGenerateCalibration = 20,
        AdjustAndGenerateVerification = 30,
    }

}

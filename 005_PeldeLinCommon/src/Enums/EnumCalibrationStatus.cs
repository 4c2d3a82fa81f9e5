/*
 * Names calibration statuses as byte values from New at 0 to Finish at 50.
 */
using System;

namespace PeldeLin.Common.Enums
{
    [Flags]
    public enum EnumCalibrationStatus : byte
    {
        New=0,

        PreparationInProgress = 10,


        InProgress = 20,

        EmptyingInProgress = 25,
        ImportCompleted = 27,

        Finalisation = 30,

        Finish = 50
    }
}

/*
 * Packs a calibration operation's progress into bits, giving each step a two-bit field where 1
 * means in progress, 2 failed and 3 ok. Named members are sums of these fields, and those for
 * later steps add the all-ok value of the earlier ones, so one value states every step at once.
 */
using System;

namespace PeldeLin.Common.Enums
{
    [Flags]
    public enum EnumCalibrationOperationStatus : short
    {
        //Init
        New = 0,

        //Command config
        ____CommandConfigInProgress = 1,
        ____CommandConfigFailed = 2,
        ____CommandConfigOk = 3,

        //Gauging table
        ____ReadGaugingTableInProgress = 4,
        ____ReadGaugingTableFailed = 8,
        ____ReadGaugingTableOk = 12,

        /// <summary>
        /// Combined names add both fields, e.g. 8 + 3 = 11 means config ok but table read failed.
        /// </summary>
        CommandConfigInProgress_ReadGaugingTableInProgress = ____ReadGaugingTableInProgress + ____CommandConfigInProgress,
        CommandConfigFailed_ReadGaugingTableInProgress = ____ReadGaugingTableInProgress + ____CommandConfigFailed,
        CommandConfigOk_ReadGaugingTableInProgress = ____ReadGaugingTableInProgress + ____CommandConfigOk,

        CommandConfigInProgress_ReadGaugingTableFailed = ____ReadGaugingTableFailed + ____CommandConfigInProgress,
        CommandConfigFailed_ReadGaugingTableFailed = ____ReadGaugingTableFailed + ____CommandConfigFailed,
        CommandConfigOk_ReadGaugingTableFailed = ____ReadGaugingTableFailed + ____CommandConfigOk,

        CommandConfigInProgress_ReadGaugingTableOk = ____ReadGaugingTableOk + ____CommandConfigInProgress,
        CommandConfigFailed_ReadGaugingTableOk = ____ReadGaugingTableOk + ____CommandConfigFailed,

        //Recording
        Recording = ____ReadGaugingTableOk + ____CommandConfigOk,

        //Emptying
        ____EmptyingInProgress = 16,
        ____EmptyingFailed = 32,
        ____EmptyingOk = 48,
        ____CommandConfigAfterInProgress = 64,
        ____CommandConfigAfterFailed = 128,
        ____CommandConfigAfterOk = 192,

        EmptyingInProgress_CommandConfigAfterInProgress = Recording + ____EmptyingInProgress + ____CommandConfigAfterInProgress,
        EmptyingInProgress_CommandConfigAfterFailed = Recording + ____EmptyingInProgress + ____CommandConfigAfterFailed,
        EmptyingInProgress_CommandConfigAfterOk = Recording + ____EmptyingInProgress + ____CommandConfigAfterOk,

        EmptyingFailed_CommandConfigAfterInProgress = Recording + ____EmptyingFailed + ____CommandConfigAfterInProgress,
        EmptyingFailed_CommandConfigAfterFailed = Recording + ____EmptyingFailed + ____CommandConfigAfterFailed,
        EmptyingFailed_CommandConfigAfterOk = Recording + ____EmptyingFailed + ____CommandConfigAfterOk,

        EmptyingOk_CommandConfigAfterInProgress = Recording + ____EmptyingOk + ____CommandConfigAfterInProgress,
        EmptyingOk_CommandConfigAfterFailed = Recording + ____EmptyingOk + ____CommandConfigAfterFailed,

        //Fianlisation
        Finalisation = 255,

        //adjustement
        AdjustmentInProgress = Finalisation + 256,
        AdjustmentFailed = Finalisation + 512,

        //calibration
        CalibrationInProgress = Finalisation + 1024,
        CalibrationFailed = Finalisation + 2048,

        /// <summary>
        /// 4095 sets all twelve bits: 255 plus 768 and 3072, both later fields at 3.
        /// </summary>
        Finished = 4095

    }
}

/*
 * Assigns a fixed numeric code to each kind of audited action, from user sign-ins through
 * equipment, alarm and alert handling to metrology and checklist actions. Codes are grouped in
 * numeric blocks per subject. In most blocks below 1700 the last digit marks the operation, so
 * related actions sort together by value. Every member has an explicit value, so inserting or
 * reordering members leaves existing codes unchanged.
 */
using System;

namespace PeldeLin.Common.Enums
{
    /// <summary>
    /// Backed by short, so a new code must lie between -32768 and 32767; the largest in use is
    /// 1909. The codes leave many gaps, so checking whether a number is a known action needs
    /// Enum.IsDefined or a member lookup rather than a range test.
    /// </summary>
    public enum EnumAuditTrailType : short
    {
        /// <summary>
        /// User_BadLogin is 3 and User_AppBadLogin is 32, each two above its successful counterpart
        /// at 1 and 30; 4 to 10 and 14 have no member.
        /// </summary>
        User_Login = 1,
        User_Logout = 2,
        User_BadLogin = 3,
        /// <summary>
        /// From here the last digit usually gives the operation: 1 new, 2 update, 3 delete, as in
        /// Supervisor 61, 62, 63 or Batch 101, 102, 103.
        /// </summary>
        User_New = 11,
        User_Update = 12,
        User_Delete = 13,
        User_UpdatePassword = 15,
        User_Unlock = 16,
        User_RegeneratePassword = 17,
        User_AddAlertNumber = 18,
        User_RemoveAlertNumber = 19,
        User_PlanningUpdate = 20,
        User_Lock = 21,
        User_AbsenceOn = 22,
        User_AbsenceOff = 23,
        User_CriticalActionValidation = 24,
        User_AppLogin = 30,
        User_AppBadLogin = 32,

        /// <summary>
        /// Profile defines only 51 and 53; casting 52 gives an unnamed value whose ToString is just
        /// the number.
        /// </summary>
        Profile_New = 51,
        Profile_Delete = 53,

        Supervisor_New = 61,
        Supervisor_Update = 62,
        Supervisor_Delete = 63,

        Batch_New = 101,
        Batch_Update = 102,
        Batch_Delete = 103,
        /// <summary>
        /// Adding or removing a monitored unit in a batch takes 104 and 105, inside the Batch
        /// block.
        /// </summary>
        AddMonitoredUnit_InBatch = 104,
        RemoveMonitoredUnit_FromBatch = 105,

        NodeArea_New = 151,
        NodeArea_Update = 152,
        NodeArea_Delete = 153,

        Recorder_New = 201,
        Recorder_Update = 202,
        Recorder_Delete = 203,
        Recorder_ModemChange = 210,

        /// <summary>
        /// Device_NewBattery and Device_NewSoft take 211 and 212 among the Recorder codes, so the
        /// 200 block mixes recorder, device and gateway actions; Probe starts at 251.
        /// </summary>
        Device_NewBattery = 211,
        Device_NewSoft = 212,
        Recorder_Exchange = 213,
        Recorder_Maintenance = 214,
        Recorder_StopMaintenance = 215,
        Gateway_Exchange = 216,
        Probe_New = 251,
        Probe_Update = 252,
        Probe_Delete = 253,

        /// <summary>
        /// Measuring system codes run 301 to 305, with offset and metrological periodicity
        /// following delete in the same block.
        /// </summary>
        MeausuringSystem_New = 301,
        MeausuringSystem_Update = 302,
        MeausuringSystem_Delete = 303,
        MeasuringSystem_Offset = 304,
        MeasuringSystem_MetrologicalPeriodicity = 305,

        CommDevice_New = 321,
        CommDevice_Update = 322,
        CommDevice_Delete = 323,
        CommDevice_Exchange = 324,

        AlertSystem_New = 341,
        AlertSystem_Update = 342,
        AlertSystem_Delete = 343,

        MonitoredUnitModel_New = 351,
        MonitoredUnitModel_Update = 352,
        MonitoredUnitModel_Delete = 353,

        TechnicalBatch_New = 401,
        TechnicalBatch_Update = 402,
        TechnicalBatch_Delete = 403,
        /// <summary>
        /// Device membership in a technical batch uses 410 and 411, unlike the 104 and 105 used for
        /// monitored units in a batch.
        /// </summary>
        AddDevice_InTechnicalBatch = 410,
        RemoveDevice_FromTechnicalBatch = 411,

        AlarmReason_New = 451,
        AlarmReason_Update = 452,
        AlarmReason_Delete = 453,

        Customer_New = 461,
        Customer_Update = 462,
        Customer_Activation = 464,

        UserGroup_New = 501,
        UserGroup_Update = 502,
        UserGroup_Delete = 503,
        AddUser_InGroup = 504,
        RemoveUser_FromGroup = 505,
        AddBatch_ForUser = 506,
        RemoveBatch_ForUser = 507,

        Cascade_New = 511,
        Cascade_Update = 512,  
        Cascade_Delete = 513,
        /// <summary>
        /// AlertChoice_Update is 552, outside the 511 to 513 Cascade range it is listed with.
        /// </summary>
        AlertChoice_Update = 552,

        RelayAlarm_New = 611,
        RelayAlarm_Update = 612,
        RelayAlarm_Delete = 613,
        AlertCounter_Update = 711,

        AlertList_New = 721,
        AlertList_Update = 722,
        AlertList_Delete = 723,

        CustomerPreference_Update = 731,
        LoginSecurity_Update = 741,

        Connectivity_Update = 751,

        Message_New = 811,
        Message_Delete = 813,

        PlanningException_New = 821,
        PlanningException_Delete = 823,

        /// <summary>
        /// Listed order differs from numeric order here: MeasuringPoint_Delete 958 and Transfer 959
        /// follow the ModelMeasuringPoint codes 955 to 957.
        /// </summary>
        MeasuringPoint_New = 951,
        MeasuringPoint_Update = 952,
        MeasuringPoint_Archive = 954,
        ModelMeasuringPoint_New = 955,
        ModelMeasuringPoint_Update = 956,
        ModelMeasuringPoint_Delete = 957,
        MeasuringPoint_Delete = 958,
        MeasuringPoint_Transfer = 959,

        /// <summary>
        /// Monitored unit codes span 1001 to 1015 with 1003 unused; start and end pairs take
        /// consecutive numbers, such as TakeInCharge 1005 and TakeInChargeEnd 1006.
        /// </summary>
        MonitoredUnit_New = 1001,
        MonitoredUnit_Update = 1002,
        MonitoredUnit_Validation = 1004,
        MonitoredUnit_TakeInCharge = 1005,
        MonitoredUnit_TakeInChargeEnd = 1006,
        MonitoredUnit_Snooze = 1007,
        MonitoredUnit_SnoozeEnd = 1008,
        MonitoredUnit_Ack = 1009,
        MonitoredUnit_InhibitionStart = 1010,
        MonitoredUnit_InhibitionEnd = 1011,
        MonitoredUnit_Archive = 1012,
        MonitoredUnit_Delete = 1013,
        MonitoredUnit_Maintenance = 1014,
        MonitoredUnit_StopMaintenance = 1015,

        AlarmThreshold_New = 1101,
        AlarmThreshold_TakeInCharge = 1102,
        AlarmThreshold_Snooze = 1103,
        AlarmThreshold_Renew = 1104,
        AlarmThreshold_Obsolete = 1105,
        AlarmThreshold_Ack = 1106,
        AlarmThreshold_Justify = 1107,
        /// <summary>
        /// StartCascade ends in 10 in both alarm blocks, 1110 here and 1210 for technical alarms,
        /// leaving 1108, 1109 and 1205 to 1209 unused.
        /// </summary>
        AlarmThreshold_StartCascade = 1110,

        AlarmTechnical_New = 1201,
        AlarmTechnical_TakeInCharge = 1202,
        AlarmTechnical_Renew = 1203,
        AlarmTechnical_Validation = 1204,
        AlarmTechnical_StartCascade = 1210,

        /// <summary>
        /// Alert dispatch codes form two runs, 1300 to 1303 and 1330 to 1332, and name sending
        /// outcomes rather than new, update and delete.
        /// </summary>
        AlertSystemStarted = 1300,
        AlertEmailSent = 1301,
        AlertSmsSent = 1302,
        AlertCallSent = 1303,
        AlertNotSent = 1330,
        StopAlertSent = 1331,
        AlertSentResult = 1332,

        Event_New = 1411,
        Event_Update = 1412,
        Event_Delete = 1413,

        Report_New = 1501,
        Report_Update = 1502,
        Report_Delete = 1503,
        Report_NewFile = 1504,

        Command_New = 1511,
        Command_Cancel = 1512,
        Command_NewConfig = 1513,
        Command_End = 1514,

        ImportDalrilin_New = 1611,

        AuditTrail_Export_New = 1700,

        //FDCK
        Supplier_New = 1711,
        /// <summary>
        /// From 1711 to 1737 codes run consecutively, three per subject for new, update and delete,
        /// rather than by last digit within a block.
        /// </summary>
        Supplier_Update = 1712,
        Supplier_Delete = 1713,
        Product_New = 1714,
        Product_Update = 1715,
        Product_Delete = 1716,
        Enclosure_New = 1717,
        Enclosure_Update = 1718,
        Enclosure_Delete = 1719,
        ThresholdOfCategory_New = 1720,
        ThresholdOfCategory_Update = 1721,
        ThresholdOfCategory_Delete = 1722,
        ThresholdOfProduct_New = 1723,
        ThresholdOfProduct_Update = 1724,
        ThresholdOfProduct_Delete = 1725,
        ProductResult_New = 1726,
        ProductResult_Update = 1727,
        ProductResult_Delete = 1728,

        //FDCK 2.0
        Category_New = 1729,
        Category_Update = 1730,
        Category_Delete = 1731,
        ThresholdOfEnclosure_New = 1732,
        ThresholdOfEnclosure_Update = 1733,
        ThresholdOfEnclosure_Delete = 1734,
        CorrectiveAction_New = 1735,
        CorrectiveAction_Update = 1736,
        CorrectiveAction_Delete = 1737,
        FdckPreferences_Update=1738,
        FdckPicture_New=1739,
        FdckAdjustment_New=1740,

        //Cartography
        Cartography_New = 1741,

        //METROLOGY
        Metrology_New = 1742,
        Metrology_Update = 1743,
        /// <summary>
        /// Metrology_Delete is 1760, away from 1742 and 1743; 1744 to 1748 belong to the
        /// configuration and map codes below, and 1749 and 1754 to 1759 are unused.
        /// </summary>
        Metrology_Delete = 1760,

        //Configurations
        MetrologyConfigurations_New = 1744,
        MetrologyConfigurations_Update = 1748,

        //Map
        Map_New = 1745,
        Map_Update = 1746,
        Map_Delete = 1747,      
        
        //Document
        Document_New = 1750,
        Document_Delete = 1751,
        Document_Download = 1752,
        Document_Signature = 1753,
        //MonitoredUnitTemporary
        MonitoredUnitTemporary_New = 1770,
        MonitoredUnitTemporary_Update = 1771,
        MonitoredUnitTemporary_Delete = 1772,
        MeasuringPointTemporary_Delete = 1773,
        //Address
        Address_New=1780,
        Address_Update=1781,
        /// <summary>
        /// Address, ReferenceMeasuringSystem, Program and Environment pair Inactive with Active
        /// instead of having a delete code.
        /// </summary>
        Address_Inactive=1782,
        Address_Active=1783,

        //ReferenceMeasuringSystem
        ReferenceMeasuringSystem_New = 1784,
        ReferenceMeasuringSystem_Update = 1785,
        ReferenceMeasuringSystem_Inactive = 1786,
        ReferenceMeasuringSystem_Active = 1787,

        //Program
        Program_New = 1790,
        Program_Update = 1791,
        Program_Inactive = 1792,
        Program_Active = 1793,

        //Uncertainty
        UncertaintyMeasuringSystemModel_New = 1794,
        UncertaintyMeasuringSystemModel_Update = 1795,
        UncertaintyMeasuringSystemModel_Delete = 1796,
        UncertaintyEnvironmentModel_New = 1797,
        UncertaintyEnvironmentModel_Update = 1798,
        UncertaintyEnvironmentModel_Delete = 1799,

        //EMT
        EMT_New = 1800,
        EMT_Update = 1801,
        EMT_Delete = 1802,

        //Environment
        Environment_New=1803,
        Environment_Update=1804,
        Environment_Inactive=1805,
        Environment_Active=1806,

        //CustomisedMeasuringSystemType
        CustomisedMeasuringSystemType_New=1807,
        CustomisedMeasuringSystemType_Update=1808,
        CustomisedMeasuringSystemType_Delete=1809,
        //CustomisedMeasuringSystem
        CustomisedMeasuringSystem_New=1810,
        CustomisedMeasuringSystem_Update=1811,
        CustomisedMeasuringSystem_Delete=1812,

        //MetrologyPreferences
        MetrologyPreferences_Update=1813,

        //StageResult
        StageResult_New=1814,

        //Calibration
        Calibration_Delete=1815,
        Calibration_Close=1816,

        //Bench
        Bench_New=1817,
        Bench_Update=1818,
        Bench_Delete=1819,

        //FDCKv3
        FdckChecklist_New=1900,
        /// <summary>
        /// This block starts at 1900, leaving 1820 to 1899 free. C# accepts two members sharing a
        /// value without error, and formatting such a value may then yield either name, so a new
        /// code should be checked against all existing ones.
        /// </summary>
        FdckChecklist_Update=1901,
        FdckChecklist_Delete=1902,
        FdckQuickCheck_New=1903,
        FdckQuickCheck_Update=1904,
        FdckQuickCheck_Delete=1905,
        FdckReason_New=1906,
        FdckReason_Update=1907,
        FdckReason_Delete=1908,
        FdckChecklistResult_new = 1909

    }
}

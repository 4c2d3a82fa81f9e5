
/*
 * Byte Labguard command codes numbered without gaps from 0 to 22. They share no numbering with the
 * Labguard_ members of EnumCommandType, where GetVersion is 233.
 */
namespace PeldeLin.Common.Enums
{
    public enum EnumLabguardCommand : byte
    {
        GetVersion = 0,
        GetTransmitterStatus = 1,
        GetTransmitterEvent = 2,
        GetTransmitterConfiguration = 3,
        GetProbeManufacturingStatus = 4,
        GetProbeEvents = 5,
        GetProbeConfiguration = 6,
        GetCertificate = 7,
        GetCertificate2 = 8,

        /// <summary>
        /// From 9 on, Set and Get codes interleave instead of forming separate blocks.
        /// </summary>
        SetTransmitterConfig = 9,
        SetProbeConfig = 10,
        GetReceiverConfig = 11,
        SetReceiverConfig = 12,
        SetCalirationCertificate = 13,
        SetAdjustageCertificate = 14,
        TriggerEventTransmitter = 15,
        TriggerEventProbe = 16,
        GetManualMeasurement = 17,
        RequestFindReceiver = 18,
        ResetLogsProbeMeasurements = 19,
        ResetLogsProbeAlarms = 20,
        ResetLogsProbeEvents = 21,
        GetProbeMeasurements = 22
    }
}

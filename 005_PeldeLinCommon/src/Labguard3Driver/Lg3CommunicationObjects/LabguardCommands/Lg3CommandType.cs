/*
 * Byte-sized command kinds numbered by position from 0. Only three members carry explicit values:
 * 6, 18 and 27. Each matches the value the running count already gives at that point, so they act
 * as checkpoints rather than jumps.
 */
namespace Labguard3Driver.Lg3CommunicationObjects.LabguardCommands
{
    public enum Lg3CommandType : byte
    {
        Test1,
        Test2,
        Test3,
        Test4,

        BootLoader,
        GetVersion,

        /// <summary>
        /// Inserting a member anywhere above SetClock would push GetVersion to 6 as well, because
        /// this explicit value does not move; the two would then share the value 6.
        /// </summary>
        SetClock = 6,
        GetTransmitterConfig,
        SetTransmitterConfig,

        GetProbeConfiguration,
        SetProbeConfiguration,

        GetCertificate,
        SetCertificate,

        GetTransmitterEvent,
        ResetLogs,

        GetProbeEvents,
        GetProbeAlarms,
        GetProbeMeasurements,

        GetPowerState = 18,

        SetLcd,
        SetLed,
        SetProbeRelay,
        ModeManual,
        SetDigiMode,
        ReadDigiConfig,
        SendDigiConfig,
        SendRadioConfig,

        /// <summary>
        /// Members after this one have no explicit value, so EventMeasurement is 35 and
        /// SetReadIndex is 71. Inserting or reordering a member here shifts every later code.
        /// </summary>
        GetProductManufacturingStatus = 27,
        SetProductManufacturingStatus,

        GetProbeManufacturingStatus,
        SetProbeManufacturingStatus,

        SetProductInfos,
        GetIhmState,

        SetProbeProductInfos,

        SetButtonsStates,
        EventMeasurement,
        EventVersion,
        EventStatus,
        EventAlarms,
        EventTransmitterEvents,
        EventProbeEvents,
        GetRadioConfig,

        ResetProbe,

        TransfersFirmware,
        GetTransmitterStatus,

        SendGimmeAReceiver,
        AddTransmitterRadio,

        TriggerEvent,
        GetReceiverConfig,
        SetReceiverConfig,

        EventTransmitterConfiguration,
        EventProbeConfiguration,
        EventCertificate,

        CommandHalt,
        SendTelitCommands,
        SendEthernetConfig,
        GetEthernetConfig,
        TestRssi,
        GetRssi,
        EventAddressBook,
        GetAddressBook,
        SetAddressBook,

        EventCertificate2,
        GetCertificate2,
        SetCalibrationCertificate,
        SetAdjustageCertificate,
        SetCorrectionActivation,
        GetCorrectionActivation,
        SetCertificateValidity,

        RequestFindReceiver,
        EventRemoteDisplay,

        SetReadIndex,
    }
}

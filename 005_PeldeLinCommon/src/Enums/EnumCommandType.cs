
/*
 * Gives every command kind a byte code, banded by device line: NanoSpy commands 10–50,
 * ManageNanoSpyHole 60, modem commands 70–88, relay-alarm commands 90–98, the bridge command 99,
 * LoRa commands 101–110, access point commands 201–221 and Labguard commands 230–250. Because the
 * underlying type is byte, no member can go above 255.
 */
namespace PeldeLin.Common.Enums
{
    public enum EnumCommandType : byte
    {
        /// <summary>
        /// Zero is default(EnumCommandType), so an unset field of this type reads as Unknown.
        /// </summary>
        Unknown = 0,
        NanoSpyWriteMeasuringPeriod = 10,
        NanoSpyWriteDataloggingPeriod = 11,
        NanoSpyReset = 12,
        NanoSpyWriteGaugingTable = 13,
        NanoSpyWriteGaugingData = 14,
        NanoSpyDeleteMeasurement = 15,
        NanoSpyGetAllMeasures = 16,
        NanoSpyStandByRadio = 17,
        NanoSpySetConfig = 18,
        NanoSpyTrackingMode = 19,
        NanoSpyOff = 20,
        NanoSpyLed = 21,
        NanoSpyReadStatus = 22,
        NanoSpyParameters = 23,
        NanoSpyReadGaugingTable = 24,
        NanoSpyReadGaugingData = 25,
        NanoSpyReadCheckData = 26,
        NanoSpyReadFlashMemory = 27,
        NanoSpyWriteFlashMemory = 28,
        NanoSpyWriteCheckData = 29,
        NanoSpyWriteSerialNumber = 30,
        NanoSpySetFullConfig = 31,
        NanoSpyGetMeasuresFromToOld = 32,
        NanoSpyAllowButton = 33,
        NanoSpyWriteEepromMemory = 34,
        NanoSpyGetMeasuresFromTo = 35,
        NanoSpyDegradedModeOut = 36,
        NanoSpyReadCurrentDFPage = 37,
        NanoSpyReadMeasureFromPage = 38,
        NanoSpySetFullConfigU = 39,
        NanoSpySetFullConfigV2 = 40,


        /// <summary>
        /// Numbering goes on at 41 after the SetFullConfig variants, and 45 to 47 have no member.
        /// </summary>
        NanoSpySetLinkPref = 41,
        NanoSpyAckAlarm = 42,
        NanoSpyWriteProbeData = 43,
        NanoSpyReadProbeData = 44,


        /// <summary>
        /// The temporary-config trio 48–50 keeps the same order as the full-config members 31, 39
        /// and 40: plain, then U, then V2.
        /// </summary>
        NanoSpySetTemporaryConfig = 48,
        NanoSpySetTemporaryConfigU = 49,
        NanoSpySetTemporaryConfigV2 = 50,

        ManageNanoSpyHole = 60,

        ModemNanoSpyReset = 70,
        ModemNanoSpyBuzzer = 71,
        ModemNanoSpyDryContact = 72,
        ModemNanoSpyLED = 73,
        ModemNanoSpyReadMemoryFlash = 74,
        /// <summary>
        /// Value 75 has no member, so casting 75 to this enum gives an unnamed value whose ToString
        /// is the number itself.
        /// </summary>
        ModemNanoSpyReadMemoryEeprom = 76,
        ModemNanoSpyWriteMemoryEeprom = 77,
        ModemNanoSpySendSoftRecorder = 78,
        ModemNanoSpyInstallNewVersionRecorder = 79,
        ModemNanoSpySendSoftLink = 80,
        ModemNanoSpyInstallNewVersionLink = 81,
        ModemNanoSpySendSoftAlarm = 82,
        ModemNanoSpyInstallNewVersionAlarm = 83,
        ModemNanoSpyCopySoftLinkAlarm = 84,
        ModemNanoSpyReadState = 85,
        ModemNanoSpyTestMode = 86,

        /// <summary>
        /// 87 has no member between ModemNanoSpyTestMode and this cancel command.
        /// </summary>
        ModemNanoSpyCancelCommand = 88,

        RelayAlarmReset = 90,
        RelayAlarmBuzzer = 91,
        RelayAlarmDryContact = 92,
        RelayAlarmLED = 93,
        RelayAlarmReadMemoryFlash = 94,
        RelayAlarmWriteMemoryFlash = 95,
        RelayAlarmReadMemoryEeprom = 96,
        RelayAlarmWriteMemoryEeprom = 97,
        RelayAlarmReadState = 98,


        /// <summary>
        /// 99 closes the range below 100, and the LoRa commands start at 101, so 100 has no member.
        /// </summary>
        BridgeAddRemoveNanoSpy = 99,


        LoRaSetFullConfig = 101,
        LoRaCustomPayload = 102,
        LoRaSetTimeStamp = 103,
        LoRaRadioPause = 104,
        LoRaReadMeasureFromTo = 105,
        LoRaLED = 106,
        LoRaReadFlash = 107,

        /// <summary>
        /// These three carry on the LoRa band at 108–110 but are spelt with a lower-case r, so a
        /// lookup by name must use that exact spelling.
        /// </summary>
        LoraReadGaugingTable = 108,
        LoraWriteGaugingTable = 109,
        LoraSetTemporaryConfig = 110,

        /// <summary>
        /// The access point commands run without gaps from 201 to 221.
        /// </summary>
        AccessPoint_EmptyingSpy = 201,
        AccessPoint_EmptyingAccessPoint = 202,
        AccessPoint_ReadConfig = 203,
        AccessPoint_WriteConfig = 204,
        AccessPoint_ListOfModems = 205,
        AccessPoint_ListOfSpy = 206,
        AccessPoint_Acknowledgement = 207,
        AccessPoint_CancelCommand = 208,
        AccessPoint_UpdateCommand = 209,
        AccessPoint_ReadLastMeasure = 210,
        AccessPoint_AddScheduledTask = 211,
        AccessPoint_CreateSpyRF = 212,
        AccessPoint_CreateSpyIP = 213,
        AccessPoint_DeleteSpy = 214,
        AccessPoint_InstallWizzardOn = 215,
        AccessPoint_AlarmOnOff = 216,
        AccessPoint_InstallWizzardOff = 217,
        AccessPoint_Snooze = 218,
        AccessPoint_Inhibition = 219,
        AccessPoint_ChangeModem = 220,
        AccessPoint_ReadSirFile = 221,


        /// <summary>
        /// The Labguard numbers here do not match EnumLabguardCommand, where GetVersion is 0 rather
        /// than 233, so casting a value from one enum to the other does not give the member with
        /// the same name.
        /// </summary>
        Labguard_SetProbeConfig = 230,
        Labguard_SetTransmitterConfig = 231,
        Labguard_GetTransmitterConfig = 232,
        Labguard_GetVersion = 233,
        Labguard_GetTransmitterStatus = 234,


        /// <summary>
        /// 235 to 237 have no member between GetTransmitterStatus and GetProbeConfig.
        /// </summary>
        Labguard_GetProbeConfig = 238,
        Labguard_GetCertificate = 239,
        Labguard_GetCertificate2 = 240,
        Labguard_TriggerEvent = 241,
        Labguard_SetReceiverConfig = 242,
        Labguard_GetReceiverConfig = 243,
        Labguard_SetProbeRelay = 244,

        Labguard_GetManualMeasurement = 245,
        Labguard_RequestFindReceiver = 246,

        Labguard_ResetLogs = 247,
        Labguard_GetProbeMeasurements = 248,
        Labguard_SetCalibrationCertificate = 249,
        /// <summary>
        /// 250 is the largest member, so only 251 to 255 are left in the byte range.
        /// </summary>
        Labguard_SetAdjustageCertificate = 250
    }
}

/*
 * Byte-backed codes for the fields a NanoSpy command can carry, plus a second byte enum with three
 * field types. The field numbering leaves gaps at 13, 14, 16 and 24.
 */
namespace PeldeLin.Common.Enums {
    public enum EnumNanoSpyCommandField : byte {
        DataloggingPeriod = 1,
        MeasuringPeriod = 2,
        Led = 3,
        Rights = 4,
        Address = 5,
        Channel = 6,
        Bytes = 7,
        StandbyRadioDuration = 8,
        NumberOfBytes = 9,
        ButtonActive = 10,
        DateRange = 11,
        TrackingRadioDuration = 12,

        FullConfigOfflinePeriod = 15,
        FullConfigLowV1 = 17,
        FullConfigHighV1 = 18,
        FullConfigLowV2 = 19,
        FullConfigHighV2 = 20,
        FullConfigTempoLow = 21,
        FullConfigTempoHigh = 22,
        FullConfigModeAlarm = 23,

        FullConfigNbMeasure = 25,

        /// <summary>
        /// Codes from 200 upward form a separate block from the low codes. Both enums are stored as
        /// bytes, so any new value must stay between 0 and 255.
        /// </summary>
        PageNumber = 200,
        SerialNumber = 201,
        Buzzer = 202,
        DryContact = 203,
        CommandId = 204,
        PackageNumber = 205
    }

    [NotI18n]
    public enum EnumNanoSpyCommandFieldType : byte {
        InputText = 0,
        UiSelect = 1,
        DateRange = 2
    }

}

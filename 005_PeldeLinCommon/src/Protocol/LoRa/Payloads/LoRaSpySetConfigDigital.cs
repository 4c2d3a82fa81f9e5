/*
 * Builds and parses a fixed-layout LoRa configuration payload made of 27 binary field objects,
 * exposed through AbstractBin and ILoRaSpySetConfig. One constructor fills every field from caller
 * arguments plus fixed values. The other creates default fields and fills them from a byte array
 * with Read. Both constructors must assign every property before RegisterAll hands the fields to
 * Register in declaration order, and the parsing constructor calls Read only after that. The
 * layout matches LoRaSpySetConfigTH except that the fourth field is named NotUsed and is built as
 * 0xFF instead of 0.
 */
using PeldeLin.Binary;
using PeldeLin.Common.Enums;
using PeldeLin.Common.Interfaces;
using PeldeLin.Common.Models;

namespace PeldeLin.Common.Protocol.LoRa.Payloads
{
    public class LoRaSpySetConfigDigital : AbstractBin, ILoRaSpySetConfig
    {
        public BinEnumByte<EnumLoRaMessageType> MessageType { get; set; } = null!;
        public BinTimeByte MeasuringPeriod { get; set; } = null!;
        public BinTimeByte TransmissionPeriod { get; set; } = null!;
        /// <summary>
        /// The building constructor sets this filler slot to 0xFF. The parsing constructor leaves
        /// it at its default until Read.
        /// </summary>
        public BinByte NotUsed { get; set; } = null!;
        public BinLoRaSpyRedondance Redondance { get; set; } = null!;
        public BinEnumByte<EnumLoRaSpyConfig> Config { get; set; } = null!;
        public BinTimeByte OfflineModeTempoForLan { get; set; } = null!;
        public BinBoolean IsExploitationMode { get; set; } = null!;
        public BinEnumByte<EnumLoRaSpyNetworkType> NetworkType { get; set; } = null!;
        /// <summary>
        /// Holds the alarm modes for both measured values in one field, built from alarmModeV1 and
        /// alarmModeV2 together.
        /// </summary>
        public BinLoRaSpyAlarmMode AlarmMode { get; set; } = null!;
        public BinByte Free10 { get; set; } = null!;
        public BinInt16 NbMeasuresMemory { get; set; } = null!;
        public BinInt16 ThresholdLowV1 { get; set; } = null!;
        public BinInt16 ThresholdHighV1 { get; set; } = null!;
        public BinInt16 ThresholdLowV2 { get; set; } = null!;
        public BinInt16 ThresholdHighV2 { get; set; } = null!;
        public BinTimeByte TempoThresholdLow { get; set; } = null!;
        public BinTimeByte TempoThresholdHigh { get; set; } = null!;
        public BinBoolean IsButtonActive { get; set; } = null!;
        public BinBoolean IsValueOnScreen { get; set; } = null!;
        public BinByte Free25 { get; set; } = null!;
        public BinEnumByte<EnumLoRaSpyUnit> Unit { get; set; } = null!;
        /// <summary>
        /// Four bits hold only the values 0 to 15, so configNumber is meaningful only in that
        /// range.
        /// </summary>
        public Bin4Bits ConfigNumber { get; set; } = null!;
        public BinByte Adr { get; set; } = null!;
        public BinByte SfMax { get; set; } = null!;
        public BinByte Free30 { get; set; } = null!;
        public BinByte Free31 { get; set; } = null!;

        /// <summary>
        /// Builds an outgoing payload in which callers set the tunable fields. Message type, filler
        /// bytes, offline tempo, exploitation flag and stored-measure count are fixed here. Only
        /// one unit is taken, named for the first value.
        /// </summary>
        public LoRaSpySetConfigDigital(TimeByte measuringPeriod, TimeByte transmissionPeriod, byte redondance, EnumLoRaSpyConfig config, EnumLoRaSpyNetworkType networkType, EnumLoRaSpyAlarmMode alarmModeV1, EnumLoRaSpyAlarmMode alarmModeV2, short thresholdLowIntV1, short thresholdHighIntV1, short thresholdLowIntV2, short thresholdHighIntV2, TimeByte tempoThresholdLow, TimeByte tempoThresholdHigh, EnumLoRaSpyUnit unitV1, bool isButtonActive, bool isValueOnScreen, byte configNumber, byte adr, byte sfMax)
        {
            // This fixed message-type code is written for every payload this constructor builds,
            // and the TH class uses the same code.
            MessageType = new((EnumLoRaMessageType)0x94);
            MeasuringPeriod = new(measuringPeriod);
            TransmissionPeriod = new(transmissionPeriod);
            NotUsed = new(0xFF);
            Redondance = new(redondance);
            Config = new(config);
            // In every payload built here, the offline tempo is zero and exploitation mode is on,
            // and no parameter can change either.
            OfflineModeTempoForLan = new(new(0));
            IsExploitationMode = new(true);
            NetworkType = new(networkType);
            AlarmMode = new(alarmModeV1, alarmModeV2);
            Free10 = new();
            // The number of measures kept in memory is fixed at 10000 and cannot be set by the
            // caller.
            NbMeasuresMemory = new(10000);
            ThresholdLowV1 = new(thresholdLowIntV1);
            ThresholdHighV1 = new(thresholdHighIntV1);
            ThresholdLowV2 = new(thresholdLowIntV2);
            ThresholdHighV2 = new(thresholdHighIntV2);
            TempoThresholdLow = new(tempoThresholdLow);
            TempoThresholdHigh = new(tempoThresholdHigh);
            IsButtonActive = new(isButtonActive);
            IsValueOnScreen = new(isValueOnScreen);
            Free25 = new(0);
            Unit = new(unitV1);
            ConfigNumber = new(configNumber);
            Adr = new(adr);
            SfMax = new(sfMax);
            Free30 = new(0);
            Free31 = new(0);
            // RegisterAll runs only after every property has been assigned, so Register receives
            // the final non-null instances rather than the null! placeholders.
            RegisterAll();
        }

        /// <summary>
        /// Parses a received payload. Every field starts as a default instance and is registered,
        /// and then Read fills the fields from data.
        /// </summary>
        public LoRaSpySetConfigDigital(byte[] data)
        {
            MessageType = new();
            MeasuringPeriod = new();
            TransmissionPeriod = new();
            NotUsed = new();
            Redondance = new();
            Config = new();
            // Unlike the other fields, these two start with the same fixed values the building
            // constructor uses, not with defaults.
            OfflineModeTempoForLan = new(new(0));
            IsExploitationMode = new(true);
            NetworkType = new();
            AlarmMode = new();
            Free10 = new();
            NbMeasuresMemory = new();
            ThresholdLowV1 = new();
            ThresholdHighV1 = new();
            ThresholdLowV2 = new();
            ThresholdHighV2 = new();
            TempoThresholdLow = new();
            TempoThresholdHigh = new();
            IsButtonActive = new();
            IsValueOnScreen = new();
            Free25 = new();
            Unit = new();
            ConfigNumber = new();
            Adr = new();
            SfMax = new();
            Free30 = new();
            Free31 = new();
            RegisterAll();
            Read(data);
            // If Unit is 0 after Read, it is replaced by Celsius, so such a payload reports
            // Celsius. Any other value is kept as read.
            if (Unit.Value == (EnumLoRaSpyUnit)0)
                Unit.Value = EnumLoRaSpyUnit.Celsius;
        }

        /// <summary>
        /// Passes all 27 fields to Register in one call, in the order they are declared. Both
        /// constructors call it after assigning every property.
        /// </summary>
        protected void RegisterAll()
        {
            Register(
                MessageType,
                MeasuringPeriod,
                TransmissionPeriod,
                NotUsed,
                Redondance,
                Config,
                OfflineModeTempoForLan,
                IsExploitationMode,
                NetworkType,
                AlarmMode,
                Free10,
                NbMeasuresMemory,
                ThresholdLowV1,
                ThresholdHighV1,
                ThresholdLowV2,
                ThresholdHighV2,
                TempoThresholdLow,
                TempoThresholdHigh,
                IsButtonActive,
                IsValueOnScreen,
                Free25,
                Unit,
                ConfigNumber,
                Adr,
                SfMax,
                Free30,
                Free31);
        }
    }
}

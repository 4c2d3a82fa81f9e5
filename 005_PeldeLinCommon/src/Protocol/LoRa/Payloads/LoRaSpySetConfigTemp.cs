/*
 * Builds and parses the LoRa payload that carries a full configuration for a temperature device,
 * as a fixed list of binary field objects held by the AbstractBin base. The value constructor
 * wraps each typed argument in its Bin field, fills the reserved bytes with zero and sets the
 * message type itself. The byte-array constructor creates empty fields and hands the buffer to
 * Read. Both constructors call RegisterAll before any reading, so the field list exists in the
 * same order either way.
 */
using PeldeLin.Binary;
using PeldeLin.Common.Enums;
using PeldeLin.Common.Interfaces;
using PeldeLin.Common.Models;

namespace PeldeLin.Common.Protocol.LoRa.Payloads
{
    public class LoRaSpySetConfigTemp : AbstractBin, ILoRaSpySetConfig
    {
        #region properties        
        /// <summary>
        /// The value constructor always sets SetFullConfig here, whatever arguments it receives;
        /// only the byte-array constructor can carry another type read from data.
        /// </summary>
        public BinEnumByte<EnumLoRaMessageType> MessageType { get; set; }
        public BinTimeByte MeasuringPeriod { get; set; }
        public BinTimeByte RecordingPeriod { get; set; }
        public BinTimeByte TransmissionPeriod { get; set; }

        public BinLoRaSpyRedondance Redondance { get; set; }
        public BinEnumByte<EnumLoRaSpyConfig> Config { get; set; }
        /// <summary>
        /// Reserved byte, written as 0 by the value constructor; Free18 to Free21 below are treated
        /// the same way.
        /// </summary>
        public BinByte Free { get; set; }

        public BinBoolean IsExploitationMode { get; set; }
        public BinEnumByte<EnumLoRaSpyNetworkType> NetworkType { get; set; }

        /// <summary>
        /// One field holds two alarm modes (V1 and V2); both static factories pass
        /// default(EnumLoRaSpyAlarmMode) for V2, so V2 only becomes non-default through the public
        /// constructor or parsed bytes.
        /// </summary>
        public BinLoRaSpyAlarmMode AlarmMode { get; set; }
        public BinInt16 ThresholdLowV1 { get; set; }
        public BinInt16 ThresholdHighV1 { get; set; }
        public BinTimeByte TempoThresholdLow { get; set; }
        public BinTimeByte TempoThresholdHigh { get; set; }
        public BinBoolean IsButtonActive { get; set; }
        /// <summary>
        /// Stored as a four-bit field although the constructors take a full byte for it.
        /// </summary>
        public Bin4Bits ConfigNumber { get; set; }
        public BinByte Free18 { get; set; }
        public BinByte Free19 { get; set; }
        public BinByte Free20 { get; set; }
        public BinByte Free21 { get; set; }
        #endregion

        #region init
        /// <summary>
        /// Shortcut for the full constructor with only the V1 alarm mode, for example Init(...,
        /// alarmModeV1: X, ...) yields AlarmMode built from (X, default).
        /// </summary>
        public static LoRaSpySetConfigTemp Init(TimeByte measuringPeriod, TimeByte recordingPeriod, TimeByte transmissionPeriod, byte redondance, EnumLoRaSpyConfig config, 
            EnumLoRaSpyNetworkType networkType, EnumLoRaSpyAlarmMode alarmModeV1, short thresholdLowInt, short thresholdHighInt, 
            TimeByte tempoThresholdLow, TimeByte tempoThresholdHigh, bool isButtonActive, byte configNumber)
        {
            return new LoRaSpySetConfigTemp(measuringPeriod, recordingPeriod, transmissionPeriod, redondance, config,
                networkType, alarmModeV1, default(EnumLoRaSpyAlarmMode), thresholdLowInt, thresholdHighInt,
                tempoThresholdLow, tempoThresholdHigh, isButtonActive, configNumber);
        }
        public static LoRaSpySetConfigTemp InitForT23(TimeByte measuringPeriod, TimeByte recordingPeriod, TimeByte transmissionPeriod, byte redondance, EnumLoRaSpyConfig config,
            EnumLoRaSpyNetworkType networkType, EnumLoRaSpyAlarmMode alarmModeV1, short thresholdLowInt, short thresholdHighInt,
            TimeByte tempoThresholdLow, TimeByte tempoThresholdHigh, bool isButtonActive, bool isValueOnScreen, byte configNumber)
        {
            return new LoRaSpySetConfigTemp(measuringPeriod, recordingPeriod, transmissionPeriod, redondance, config,
                networkType, alarmModeV1, default(EnumLoRaSpyAlarmMode), thresholdLowInt, thresholdHighInt,
                tempoThresholdLow, tempoThresholdHigh, isButtonActive, configNumber);
        }
        /// <summary>
        /// Values constructor: each argument goes straight into its Bin wrapper with no range
        /// checks, so callers own the validity of periods, thresholds and the config number.
        /// </summary>
        public LoRaSpySetConfigTemp(TimeByte measuringPeriod, TimeByte recordingPeriod, TimeByte transmissionPeriod, byte redondance, EnumLoRaSpyConfig config, 
            EnumLoRaSpyNetworkType networkType, EnumLoRaSpyAlarmMode alarmModeV1,
            EnumLoRaSpyAlarmMode alarmModeV2, short thresholdLowIntV1, short thresholdHighIntV1, 
            TimeByte tempoThresholdLow, TimeByte tempoThresholdHigh, bool isButtonActive, byte configNumber)
        {           
            MessageType = new BinEnumByte<EnumLoRaMessageType>(EnumLoRaMessageType.SetFullConfig);
            MeasuringPeriod = new BinTimeByte(measuringPeriod);
            RecordingPeriod = new BinTimeByte(recordingPeriod);
            TransmissionPeriod = new BinTimeByte(transmissionPeriod);
            Redondance = new BinLoRaSpyRedondance(redondance);
            Config = new BinEnumByte<EnumLoRaSpyConfig>(config);
            Free = new BinByte(0);
            // Exploitation mode is forced on; no argument can set it off in this constructor.
            IsExploitationMode = new BinBoolean(true);
            NetworkType = new BinEnumByte<EnumLoRaSpyNetworkType>(networkType);

            // V1 and V2 are combined into a single registered field rather than two.
            AlarmMode = new BinLoRaSpyAlarmMode(alarmModeV1, alarmModeV2);

            ThresholdLowV1 = new BinInt16(thresholdLowIntV1);
            ThresholdHighV1 = new BinInt16(thresholdHighIntV1);
            TempoThresholdLow = new BinTimeByte(tempoThresholdLow);
            TempoThresholdHigh = new BinTimeByte(tempoThresholdHigh);
            IsButtonActive = new BinBoolean(isButtonActive);
            ConfigNumber = new Bin4Bits(configNumber);
            Free18 = new BinByte(0);
            Free19 = new BinByte(0);
            Free20 = new BinByte(0);
            Free21 = new BinByte(0);
            // Must run after every property is assigned, because it passes the current field
            // objects to Register; an unassigned property would be registered as null.
            RegisterAll();
        }
        /// <summary>
        /// Parsing constructor: every field starts as an empty instance (IsExploitationMode starts
        /// as true) and then the buffer is applied.
        /// </summary>
        public LoRaSpySetConfigTemp(byte[] data)
        {           
            MessageType = new BinEnumByte<EnumLoRaMessageType>();
            MeasuringPeriod = new BinTimeByte();
            RecordingPeriod = new BinTimeByte();
            TransmissionPeriod = new BinTimeByte();
            Redondance = new BinLoRaSpyRedondance();
            Config = new BinEnumByte<EnumLoRaSpyConfig>();
            Free = new BinByte();
            IsExploitationMode = new BinBoolean(true);
            NetworkType = new BinEnumByte<EnumLoRaSpyNetworkType>();

            AlarmMode = new BinLoRaSpyAlarmMode();

            ThresholdLowV1 = new BinInt16();
            ThresholdHighV1 = new BinInt16();
            TempoThresholdLow = new BinTimeByte();
            TempoThresholdHigh = new BinTimeByte();
            IsButtonActive = new BinBoolean();
            ConfigNumber = new Bin4Bits();
            Free18 = new BinByte();
            Free19 = new BinByte();
            Free20 = new BinByte();
            Free21 = new BinByte();
            RegisterAll();
            // Read comes after RegisterAll so that the registered field list is in place before
            // data is handed over.
            Read(data);
        }
        #endregion
        #region protected methods
        protected void RegisterAll()
        {


            // The argument list mirrors the property declarations one for one, including the
            // reserved bytes; adding a property without listing it here leaves it out of the
            // registered set.
            Register(  
            MessageType,
            MeasuringPeriod,
            RecordingPeriod,
            TransmissionPeriod,
            Redondance,
            Config,
            Free,

            IsExploitationMode,
            NetworkType,

            AlarmMode,

            ThresholdLowV1,
            ThresholdHighV1,
            TempoThresholdLow,
            TempoThresholdHigh,
            IsButtonActive,
            ConfigNumber,
            Free18,
            Free19,
            Free20,
            Free21
                );
        }
        #endregion
    }
}

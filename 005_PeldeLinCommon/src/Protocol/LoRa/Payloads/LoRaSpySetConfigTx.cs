/*
 * Builds and parses the full-configuration message, a fixed sequence of typed fields from the
 * message type to two trailing spare bytes. RegisterAll passes every field to AbstractBin in wire
 * order, and both constructors call it after assigning the fields. The value constructor combines
 * the caller's settings with fixed values: exploitation mode on, 10000 stored measures, zero spare
 * bytes and a zero LAN offline tempo. The byte constructor creates empty fields, registers them
 * and reads data. InitForT1 and InitForT23 are shortcuts over the value constructor that differ
 * only in how the opening settings are supplied.
 */
using PeldeLin.Binary;
using PeldeLin.Common.Enums;
using PeldeLin.Common.Interfaces;
using PeldeLin.Common.Models;

namespace PeldeLin.Common.Protocol.LoRa.Payloads
{
    public class LoRaSpySetConfigTx : AbstractBin, ILoRaSpySetConfig {
        public BinEnumByte<EnumLoRaMessageType> MessageType { get; set; } // 1 Bytes

        // 2 Bytes
        public BinTimeByte MeasuringPeriod { get; set; }
        public BinTimeByte TransmissionPeriod { get; set; }

        // 3 Bytes
        public BinByte Free3 { get; set; }
        public BinLoRaSpyRedondance Redondance { get; set; }
        public BinEnumByte<EnumLoRaSpyConfig> Config { get; set; }
        public BinTimeByte OfflineModeTempoForLan { get; set; }

        // 4 Bytes
        public BinBoolean IsExploitationMode { get; set; }
        public BinEnumByte<EnumLoRaSpyNetworkType> NetworkType { get; set; }
        public BinLoRaSpyAlarmMode AlarmMode { get; set; }
        public BinEnumByte<EnumLoRaSpyIntegrationLevel> IntegrationLevel { get; set; }

        // 6 Bytes
        public BinInt16 NbMeasuresMemory { get; set; }
        public BinInt16 ThresholdLowV1 { get; set; }

        // 8 Bytes
        public BinInt16 ThresholdHighV1 { get; set; }
        public BinBoolean BinIsOpeningActive { get; set; }
        public BinEnumByte<EnumLoRaSpyOpeningSensibility> BinOpeningSensibility { get; set; }
        public BinInt16 BinOpeningTempoSec { get; set; }

        // 11 Bytes
        public BinTimeByte TempoThresholdLow { get; set; }
        public BinTimeByte TempoThresholdHigh { get; set; }
        public BinBoolean IsButtonActive { get; set; }

        // 12 Bytes
        public BinBoolean IsValueOnScreen { get; set; }
        public BinByte Free25 { get; set; }
        public BinEnumByte<EnumLoRaSpyUnit> Unit { get; set; }

        // 14 Bytes
        public Bin4Bits ConfigNumber { get; set; }
        public BinByte Adr { get; set; }

        // 16 Bytes
        public BinByte SfMax { get; set; }
        public BinByte Free30 { get; set; }
        public BinByte Free31 { get; set; }

        /// <summary>
        /// Passes the opening settings through and fixes the second alarm mode to
        /// NoAlarmManagement; here the opening arguments come after the threshold tempos and unit,
        /// while the constructor takes them before, and this call reorders them.
        /// </summary>
        public static LoRaSpySetConfigTx InitForT1(TimeByte measuringPeriod, TimeByte transmissionPeriod, byte redondance, EnumLoRaSpyConfig config,
            EnumLoRaSpyNetworkType networkType, EnumLoRaSpyAlarmMode alarmModeV1, EnumLoRaSpyIntegrationLevel integrationLevel,
            short thresholdLowInt, short thresholdHighInt, TimeByte tempoThresholdLow, TimeByte tempoThresholdHigh, EnumLoRaSpyUnit unit,
            bool isOpeningActive, EnumLoRaSpyOpeningSensibility openingSensibility, short openingTempoSec, bool isButtonActive, bool isValueOnScreen,
            byte configNumber, byte Adr, byte SfMax) {
            return new LoRaSpySetConfigTx(measuringPeriod, transmissionPeriod, redondance, config,
            networkType, alarmModeV1, EnumLoRaSpyAlarmMode.NoAlarmManagement, integrationLevel,
            thresholdLowInt, thresholdHighInt,
            isOpeningActive, openingSensibility, openingTempoSec, tempoThresholdLow, tempoThresholdHigh, unit,
            isButtonActive, isValueOnScreen, configNumber, Adr, SfMax);
        }

        /// <summary>
        /// Like InitForT1 but without opening parameters: opening is forced off, with sensibility
        /// NotUsed and a tempo of 0 seconds, and the second alarm mode is NoAlarmManagement.
        /// </summary>
        public static LoRaSpySetConfigTx InitForT23(TimeByte measuringPeriod, TimeByte transmissionPeriod, byte redondance, EnumLoRaSpyConfig config,
            EnumLoRaSpyNetworkType networkType, EnumLoRaSpyAlarmMode alarmModeV1, EnumLoRaSpyIntegrationLevel integrationLevel,
            short thresholdLowInt, short thresholdHighInt, TimeByte tempoThresholdLow, TimeByte tempoThresholdHigh, EnumLoRaSpyUnit unit,
            bool isButtonActive, bool isValueOnScreen, byte configNumber, byte adr, byte sfMax) {
            return new LoRaSpySetConfigTx(measuringPeriod, transmissionPeriod, redondance, config,
            networkType, alarmModeV1, EnumLoRaSpyAlarmMode.NoAlarmManagement, integrationLevel,
            thresholdLowInt, thresholdHighInt,
            false, EnumLoRaSpyOpeningSensibility.NotUsed, 0, tempoThresholdLow, tempoThresholdHigh, unit,
            isButtonActive, isValueOnScreen, configNumber, adr, sfMax);
        }

        /// <summary>
        /// Wraps each argument in its binary field type; the assignment order follows the wire
        /// order, but only RegisterAll actually fixes the layout.
        /// </summary>
        public LoRaSpySetConfigTx(
            TimeByte measuringPeriod, TimeByte transmissionPeriod, byte redondance, EnumLoRaSpyConfig config,
            EnumLoRaSpyNetworkType networkType, EnumLoRaSpyAlarmMode alarmModeV1, EnumLoRaSpyAlarmMode alarmModeV2, EnumLoRaSpyIntegrationLevel integrationLevel,
            short thresholdLowIntV1, short thresholdHighIntV1,
            bool isOpeningActive, EnumLoRaSpyOpeningSensibility openingSensibility, short openingTempoSec,
            TimeByte tempoThresholdLow, TimeByte tempoThresholdHigh, EnumLoRaSpyUnit unit,
            bool isButtonActive, bool isValueOnScreen,
            byte configNumber, byte adr, byte sfMax) {

            // The message type is fixed, so every object built here is a full-config message.
            MessageType = new BinEnumByte<EnumLoRaMessageType>(EnumLoRaMessageType.SetFullConfig);

            MeasuringPeriod = new BinTimeByte(measuringPeriod);
            TransmissionPeriod = new BinTimeByte(transmissionPeriod);

            Free3 = new BinByte(0);
            Redondance = new BinLoRaSpyRedondance(redondance);
            Config = new BinEnumByte<EnumLoRaSpyConfig>(config);
            // The LAN offline tempo is not a parameter and is always a zero TimeByte from this
            // constructor.
            OfflineModeTempoForLan = new BinTimeByte(new TimeByte(0));

            // Exploitation mode is always true from this constructor.
            IsExploitationMode = new BinBoolean(true);
            NetworkType = new BinEnumByte<EnumLoRaSpyNetworkType>(networkType);
            // One wrapper holds both alarm modes; both factories pass NoAlarmManagement as the
            // second.
            AlarmMode = new BinLoRaSpyAlarmMode(alarmModeV1, alarmModeV2);
            IntegrationLevel = new BinEnumByte<EnumLoRaSpyIntegrationLevel>(integrationLevel);

            // The stored-measure count is fixed at 10000 instead of being supplied by the caller.
            NbMeasuresMemory = new BinInt16(10000);
            ThresholdLowV1 = new BinInt16(thresholdLowIntV1);

            ThresholdHighV1 = new BinInt16(thresholdHighIntV1);
            BinIsOpeningActive = new BinBoolean(isOpeningActive);
            BinOpeningSensibility = new BinEnumByte<EnumLoRaSpyOpeningSensibility>(openingSensibility);
            BinOpeningTempoSec = new BinInt16(openingTempoSec);

            TempoThresholdLow = new BinTimeByte(tempoThresholdLow);
            TempoThresholdHigh = new BinTimeByte(tempoThresholdHigh);
            IsButtonActive = new BinBoolean(isButtonActive);

            IsValueOnScreen = new BinBoolean(isValueOnScreen);
            Free25 = new BinByte(0);
            Unit = new BinEnumByte<EnumLoRaSpyUnit>(unit);

            // configNumber arrives as a byte but is stored in a 4-bit field wrapper.
            ConfigNumber = new Bin4Bits(configNumber);
            Adr = new BinByte(adr);

            SfMax = new BinByte(sfMax);
            Free30 = new BinByte(0);
            Free31 = new BinByte(0);

            // Runs only after every property is assigned; calling it earlier would register null
            // entries.
            RegisterAll();
        }

        /// <summary>
        /// Parsing constructor: every field starts empty or with a placeholder, the fields are
        /// registered, and Read fills them from data in wire order.
        /// </summary>
        public LoRaSpySetConfigTx(byte[] data) {
            MessageType = new BinEnumByte<EnumLoRaMessageType>();

            MeasuringPeriod = new BinTimeByte();
            TransmissionPeriod = new BinTimeByte();

            // Free3, OfflineModeTempoForLan and IsExploitationMode start with the same values as
            // in the value constructor before Read runs.
            Free3 = new BinByte(0);
            Redondance = new BinLoRaSpyRedondance();
            Config = new BinEnumByte<EnumLoRaSpyConfig>();
            OfflineModeTempoForLan = new BinTimeByte(new TimeByte(0));

            IsExploitationMode = new BinBoolean(true);
            NetworkType = new BinEnumByte<EnumLoRaSpyNetworkType>();
            AlarmMode = new BinLoRaSpyAlarmMode();
            IntegrationLevel = new BinEnumByte<EnumLoRaSpyIntegrationLevel>();

            NbMeasuresMemory = new BinInt16();
            ThresholdLowV1 = new BinInt16();

            ThresholdHighV1 = new BinInt16();
            BinIsOpeningActive = new BinBoolean();
            BinOpeningSensibility = new BinEnumByte<EnumLoRaSpyOpeningSensibility>();
            BinOpeningTempoSec = new BinInt16();

            TempoThresholdLow = new BinTimeByte();
            TempoThresholdHigh = new BinTimeByte();
            IsButtonActive = new BinBoolean();

            IsValueOnScreen = new BinBoolean();
            Free25 = new BinByte();
            Unit = new BinEnumByte<EnumLoRaSpyUnit>();

            ConfigNumber = new Bin4Bits();
            Adr = new BinByte();

            SfMax = new BinByte();
            Free30 = new BinByte();
            Free31 = new BinByte();

            // Registration comes before Read so that Read has the ordered field list to fill.
            RegisterAll();
            Read(data);

            // Hack to compensate bad design of 'Unit' field
            if (Unit.Value == default(EnumLoRaSpyUnit)) {
                Unit.Value = EnumLoRaSpyUnit.Celsius;
            }
        }

        /// <summary>
        /// The array order is the wire order: inserting, removing or moving an entry shifts every
        /// later byte, and both constructors depend on this single list.
        /// </summary>
        protected void RegisterAll() {
            Register(new IBinReadableWritable[] { MessageType,
                MeasuringPeriod, TransmissionPeriod,
                Free3, Redondance, Config, OfflineModeTempoForLan,
                IsExploitationMode, NetworkType, AlarmMode, IntegrationLevel,
                NbMeasuresMemory, ThresholdLowV1,
                ThresholdHighV1, BinIsOpeningActive, BinOpeningSensibility, BinOpeningTempoSec,
                TempoThresholdLow, TempoThresholdHigh, IsButtonActive,
                IsValueOnScreen, Free25, Unit,
                ConfigNumber, Adr,
                SfMax, Free30, Free31
            });
        }
    }
}

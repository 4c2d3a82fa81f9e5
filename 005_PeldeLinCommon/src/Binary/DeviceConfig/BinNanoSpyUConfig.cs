/*
 * Holds an extended binary configuration layout made of the second layout's timing, threshold,
 * rights, alarm, button and offline fields, followed by probe type, scale bounds, a counting
 * multiplier, a filter coefficient, a resolution and an optional working type. Parsing bytes
 * registers twenty fields and adds the working type only when the input is long enough. Building
 * the defaults goes through Init, which registers all twenty-one. After construction,
 * SetDefaultByProbeType rewrites scaling and first-channel threshold values in place to suit a
 * chosen probe type.
 */
using PeldeLin.Binary;
using PeldeLin.Common.Binary.DeviceConfig;
using PeldeLin.Common.Enums;



namespace PeldeLin.Common.Binary.DeviceConfig
{

    public class BinNanoSpyUConfig : AbstractBin
    {
        public BinUInt32 MeasuringPeriodSec { get; private set; }
        public BinUInt32 DataloggingPeriodSec { get; private set; }
        public BinInt16 ThresholdHighV1 { get; private set; }
        public BinInt16 ThresholdLowV1 { get; private set; }
        public BinInt16 ThresholdHighV2 { get; private set; }
        public BinInt16 ThresholdLowV2 { get; private set; }
        public BinByte ThresholdHighTempoV1Minutes { get; private set; }
        public BinByte ThresholdLowTempoV1Minutes { get; private set; }
        public BinByte ThresholdHighTempoV2Minutes { get; private set; }
        public BinByte ThresholdLowTempoV2Minutes { get; private set; }
        public BinEnumByte<EnumNanoSpyRights> Rights { get; private set; }
        public BinEnumByte<EnumNanoSpyAlarmMode> AlarmMode { get; private set; }
        public BinBoolean ButtonAvailable { get; private set; }
        public BinUInt16 OfflineModeTempoSec { get; private set; }

        /// <summary>
        /// Unlike the other properties, its setter is public, so callers can replace the wrapper
        /// itself as well as its Value.
        /// </summary>
        public BinEnumByte<EnumNanoSpyProbeType> ProbeType { get; set; }
        public BinInt16 HighScale { get; private set; }
        public BinInt16 LowScale { get; private set; }
        public BinByte ScaleMultiplierForCounting { get; private set; }
        public BinByte ToRCoefFilter { get; private set; }
        public BinByte Resolution { get; private set; }
        public BinEnumByte<EnumNanoWorkingType> WorkingType { get; private set; }

        /// <summary>
        /// Null input throws at bytes.Length. The wrappers are created empty, registered, and then
        /// filled by Read.
        /// </summary>
        public BinNanoSpyUConfig(byte[] bytes)
        {
            this.MeasuringPeriodSec = new BinUInt32();
            this.DataloggingPeriodSec = new BinUInt32();
            this.ThresholdHighV1 = new BinInt16();
            this.ThresholdLowV1 = new BinInt16();
            this.ThresholdHighV2 = new BinInt16();
            this.ThresholdLowV2 = new BinInt16();
            this.ThresholdHighTempoV1Minutes = new BinByte();
            this.ThresholdLowTempoV1Minutes = new BinByte();
            this.ThresholdHighTempoV2Minutes = new BinByte();
            this.ThresholdLowTempoV2Minutes = new BinByte();
            this.Rights = new BinEnumByte<EnumNanoSpyRights>();
            this.AlarmMode = new BinEnumByte<EnumNanoSpyAlarmMode>();
            this.ButtonAvailable = new BinBoolean();
            this.OfflineModeTempoSec = new BinUInt16();
            this.ProbeType = new BinEnumByte<EnumNanoSpyProbeType>();
            this.HighScale = new BinInt16();
            this.LowScale = new BinInt16();
            this.ScaleMultiplierForCounting = new BinByte();
            this.ToRCoefFilter = new BinByte();
            this.Resolution = new BinByte();
            this.WorkingType = new BinEnumByte<EnumNanoWorkingType>();

            // These twenty fields make a 33-byte base layout: 25 bytes as in the second layout
            // without its working type, plus 1 for probe type, 2+2 for the scales and three single
            // bytes, if each enum and boolean wrapper takes one byte.
            Register(new IBinReadableWritable[] { this.MeasuringPeriodSec,
                                                this.DataloggingPeriodSec,
                                                this.ThresholdHighV1,
                                                this.ThresholdLowV1,
                                                this.ThresholdHighV2,
                                                this.ThresholdLowV2,
                                                this.ThresholdHighTempoV1Minutes,
                                                this.ThresholdLowTempoV1Minutes,
                                                this.ThresholdHighTempoV2Minutes,
                                                this.ThresholdLowTempoV2Minutes,
                                                this.Rights,
                                                this.AlarmMode,
                                                this.ButtonAvailable,
                                                this.OfflineModeTempoSec,
                                                this.ProbeType,
                                                this.HighScale,
                                                this.LowScale,
                                                this.ScaleMultiplierForCounting,
                                                this.ToRCoefFilter,
                                                this.Resolution});
            // A buffer longer than 33 bytes carries the working type after Resolution, so it is
            // registered only then. With 33 bytes or fewer, WorkingType keeps its
            // default-constructed wrapper.
            if (bytes.Length > 33)
            {
                Register(new IBinReadableWritable[] { this.WorkingType });
            }
            // The bytes are passed straight to Read with no padding to a fixed length, and values
            // read here skip the 180-second floor.
            this.Read(bytes);
        }

        public BinNanoSpyUConfig()
        {
            // The defaults describe the U_PT100 probe: resolution 2, both scales 0, thresholds
            // 30000/-20000 and 15-minute delays, the same values SetDefaultByProbeType writes for
            // that type. The multiplier and filter coefficient are 0.
            this.Init(60, 900, 30000, -20000, 10000, 0, 15, 15, 15, 15, EnumNanoSpyRights.Private, EnumNanoSpyAlarmMode.NoAlarmManagement, false, 7200, EnumNanoSpyProbeType.U_PT100, 0, 0, 0, 0, 2, EnumNanoWorkingType.Standart);
        }

        /// <summary>
        /// Builds filled wrappers and always registers WorkingType last, the same position a buffer
        /// longer than 33 bytes gives it.
        /// </summary>
        private void Init(uint measuringPeriodSec, 
            uint dataloggingPeriodSec, 
            short thresholdHighV1,
            short thresholdLowV1, 
            short thresholdHighV2, 
            short thresholdLowV2, 
            byte thresholdHighTempoV1Minutes,
            byte thresholdLowTempoV1Minutes, 
            byte thresholdHighTempoV2Minutes,
            byte thresholdLowTempoV2Minutes,
            EnumNanoSpyRights rights,
            EnumNanoSpyAlarmMode alarmMode, 
            bool buttonAvailable, 
            ushort offlineModeTempoSec,
            EnumNanoSpyProbeType probeType,
            short highScale, 
            short lowScale,
            byte scaleMultiplierForCounting,
            byte toRCoefFilter,
            byte resolution,
            EnumNanoWorkingType workingType)
        {
            this.MeasuringPeriodSec = new BinUInt32(measuringPeriodSec);
            this.DataloggingPeriodSec = new BinUInt32(dataloggingPeriodSec);
            this.ThresholdHighV1 = new BinInt16(thresholdHighV1);
            this.ThresholdLowV1 = new BinInt16(thresholdLowV1);
            this.ThresholdHighV2 = new BinInt16(thresholdHighV2);
            this.ThresholdLowV2 = new BinInt16(thresholdLowV2);
            this.ThresholdHighTempoV1Minutes = new BinByte(thresholdHighTempoV1Minutes);
            this.ThresholdLowTempoV1Minutes = new BinByte(thresholdLowTempoV1Minutes);
            this.ThresholdHighTempoV2Minutes = new BinByte(thresholdHighTempoV2Minutes);
            this.ThresholdLowTempoV2Minutes = new BinByte(thresholdLowTempoV2Minutes);
            this.Rights = new BinEnumByte<EnumNanoSpyRights>(rights);
            this.AlarmMode = new BinEnumByte<EnumNanoSpyAlarmMode>(alarmMode);
            this.ButtonAvailable = new BinBoolean(buttonAvailable);
            // The offline delay is held to at least 180 seconds. For example, 0 becomes 180.
            if (offlineModeTempoSec < 180) offlineModeTempoSec = 180;
            this.OfflineModeTempoSec = new BinUInt16(offlineModeTempoSec);
            this.ProbeType = new BinEnumByte<EnumNanoSpyProbeType>(probeType);
            this.HighScale = new BinInt16(highScale);
            this.LowScale = new BinInt16(lowScale);
            this.ScaleMultiplierForCounting = new BinByte(scaleMultiplierForCounting);
            this.ToRCoefFilter = new BinByte(toRCoefFilter);
            this.Resolution = new BinByte(resolution);

            this.WorkingType = new BinEnumByte<EnumNanoWorkingType>(workingType);
            Register(new IBinReadableWritable[] { this.MeasuringPeriodSec,
                                                this.DataloggingPeriodSec,
                                                this.ThresholdHighV1,
                                                this.ThresholdLowV1,
                                                this.ThresholdHighV2,
                                                this.ThresholdLowV2,
                                                this.ThresholdHighTempoV1Minutes,
                                                this.ThresholdLowTempoV1Minutes,
                                                this.ThresholdHighTempoV2Minutes,
                                                this.ThresholdLowTempoV2Minutes,
                                                this.Rights,
                                                this.AlarmMode,
                                                this.ButtonAvailable,
                                                this.OfflineModeTempoSec,
                                                this.ProbeType,
                                                this.HighScale,
                                                this.LowScale,
                                                this.ScaleMultiplierForCounting,
                                                this.ToRCoefFilter,
                                                this.Resolution,
                                                this.WorkingType});
        }
        /// <summary>
        /// Changes the existing wrappers' values in place rather than replacing them. Only the
        /// first-channel thresholds and delays are touched, and the second channel never changes.
        /// </summary>
        public void SetDefaultByProbeType(EnumNanoSpyProbeType nanoProbeType)
        {
            // The probe type is set before the switch for every input, so a type with no case
            // below changes only this field.
            ProbeType.Value = nanoProbeType;
            switch (nanoProbeType)
            {
                // This case matches the values the default constructor uses.
                case EnumNanoSpyProbeType.U_PT100:
                    this.Resolution.Value = 2;
                    this.HighScale.Value = 0;
                    this.LowScale.Value = 0;
                    this.ThresholdHighV1.Value = 30000;
                    this.ThresholdLowV1.Value = -20000;
                    this.ThresholdHighTempoV1Minutes.Value = 15;
                    this.ThresholdLowTempoV1Minutes.Value = 15;
                    break;
                // The thresholds are one tenth of the PT100 values (3000/-2000 against
                // 30000/-20000), and the resolution is one lower (1 against 2).
                case EnumNanoSpyProbeType.U_PT100_800: // PT 800
                    this.Resolution.Value = 1;
                    this.HighScale.Value = 0;
                    this.LowScale.Value = 0;
                    this.ThresholdHighV1.Value = 3000;
                    this.ThresholdLowV1.Value = -2000;
                    this.ThresholdHighTempoV1Minutes.Value = 15;
                    this.ThresholdLowTempoV1Minutes.Value = 15;
                    break;
                // These three types fall through to one block that sets a 0–100 scale range with
                // resolution 0 and the same thresholds and delays as U_PT100.
                case EnumNanoSpyProbeType.U_0_20mA:
                case EnumNanoSpyProbeType.U_4_20mA:
                case EnumNanoSpyProbeType.U_0_1V:
                    this.Resolution.Value = 0;
                    this.HighScale.Value = 100;
                    this.LowScale.Value = 0;
                    this.ThresholdHighV1.Value = 30000;
                    this.ThresholdLowV1.Value = -20000;
                    this.ThresholdHighTempoV1Minutes.Value = 15;
                    this.ThresholdLowTempoV1Minutes.Value = 15;
                    break;
                // Only the filter coefficient is set. Thresholds, scales, resolution and delays
                // keep whatever values they already had.
                case EnumNanoSpyProbeType.U_TOR:
                    {
                        this.ToRCoefFilter.Value = 1;
                        break;
                    }
                // The low threshold becomes 0 and the multiplier 1. The scales and delay minutes
                // are left as they were.
                case EnumNanoSpyProbeType.U_Counting:
                    this.ThresholdHighV1.Value = 30000;
                    this.ThresholdLowV1.Value = 0;
                    this.Resolution.Value = 0;
                    this.ScaleMultiplierForCounting.Value = 1;
                    break;
            }
        }
    }
}

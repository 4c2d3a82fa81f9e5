/*
 * Holds the settings of one measuring point as ten binary fields registered with the AbstractBin
 * base, and exposes them through IMeasuringPointNanoSpyConfig. There are five ways to build it:
 * from a byte array, from explicit values, from defaults, or from one channel of a
 * BinNanoSpyConfig or a BinNanoSpyConfigV2. Each constructor fills the same fields and then
 * registers them in one fixed order. The byte-array constructor accepts two lengths: one made of
 * nine fields, and one that also carries the working-type byte. The read-only properties at the
 * end turn the raw fields into plain values, and they divide the thresholds by 100.
 */
using System;
using PeldeLin.Binary;
using PeldeLin.Common.Enums;
using PeldeLin.Common.Interfaces;

namespace PeldeLin.Common.Binary.DeviceConfig
{
    public class BinMeasuringPointNanoSpyConfig : AbstractBin, IMeasuringPointNanoSpyConfig
    {
        public BinUInt32 MeasuringPeriodSec { get; private set; }
        public BinUInt32 DataloggingPeriodSec { get; private set; }
        public BinInt16 ThresholdHigh { get; private set; }
        public BinInt16 ThresholdLow { get; private set; }
        public BinByte ThresholdHighTempoMinutes { get; private set; }
        public BinByte ThresholdLowTempoMinutes { get; private set; }
        public BinEnumByte<EnumNanoSpyAlarmMode> AlarmMode { get; private set; }

        /// <summary>
        /// The interface sees the alarm mode as its raw byte rather than as the enum wrapper.
        /// </summary>
        byte IMeasuringPointNanoSpyConfig.AlarmMode => (byte)AlarmMode.Value;

        public BinBoolean ButtonAvailable { get; private set; }

        public BinUInt16 OfflineModeTempoSec { get; private set; }

        public BinEnumByte<EnumNanoWorkingType> WorkingType { get; private set; }

        /// <summary>
        /// Falls back to 0 when WorkingType is null; otherwise it gives the enum value as a byte.
        /// </summary>
        byte IMeasuringPointNanoSpyConfig.WorkingType => (byte)(WorkingType != null ? WorkingType.Value : (byte)0);

        public BinMeasuringPointNanoSpyConfig(Byte[] bytes)
        {
            MeasuringPeriodSec = new BinUInt32();
            DataloggingPeriodSec = new BinUInt32();
            ThresholdHigh = new BinInt16();
            ThresholdLow = new BinInt16();
            ThresholdHighTempoMinutes = new BinByte();
            ThresholdLowTempoMinutes = new BinByte();
            AlarmMode = new BinEnumByte<EnumNanoSpyAlarmMode>();
            ButtonAvailable = new BinBoolean();
            OfflineModeTempoSec = new BinUInt16();
            // Registers only the first nine fields, so the following GetSize gives the length of
            // the layout without a working type.
            RegisterV1();

            // If the array length differs from the nine-field size, the array is taken to carry
            // the working-type byte too, so WorkingType is registered before Read. No other length
            // is told apart here.
            if (GetSize() != bytes.Length)
            {
                WorkingType = new BinEnumByte<EnumNanoWorkingType>();
                Register(WorkingType);
                Read(bytes);
            }
            else
            {
                // An exact nine-field match is read first, and WorkingType is added afterwards as
                // Standart. Either branch ends with all ten fields registered.
                Read(bytes);
                WorkingType = new BinEnumByte<EnumNanoWorkingType>(EnumNanoWorkingType.Standart);
                Register(WorkingType);
            }

        }

        public BinMeasuringPointNanoSpyConfig(uint measuringPeriodSec, uint dataloggingPeriodSec, short thresholdHigh, short thresholdLow, byte thresholdHighTempoMinutes, byte thresholdLowTempoMinutes, EnumNanoSpyAlarmMode alarmMode, bool buttonAvailable, ushort offlineModeTempoSec, EnumNanoWorkingType workingType)
        {
            Init(measuringPeriodSec, dataloggingPeriodSec, thresholdHigh, thresholdLow, thresholdHighTempoMinutes, thresholdLowTempoMinutes, alarmMode, buttonAvailable, offlineModeTempoSec, workingType);
        }

        public BinMeasuringPointNanoSpyConfig()
        {
            // Defaults are 60 s measuring and 900 s logging. The thresholds sit at the Int16
            // extremes, which read as 327.67 and -327.68 through the decimal properties. The
            // tempos are 0 and the offline tempo is 21600 s.
            Init(60, 900, 32767, -32768, 0, 0, EnumNanoSpyAlarmMode.NoAlarmManagement, false, 21600, EnumNanoWorkingType.Standart);
        }

        public BinMeasuringPointNanoSpyConfig(BinNanoSpyConfig nanoSpyConfig, int channel)
        {
            MeasuringPeriodSec = nanoSpyConfig.MeasuringPeriodSec;
            DataloggingPeriodSec = nanoSpyConfig.DataloggingPeriodSec;
            // Channel 1 takes the V1 thresholds and any other value takes the V2 ones. This source
            // has a single pair of tempos, so both channels share it.
            if (channel == 1)
            {
                ThresholdHigh = nanoSpyConfig.ThresholdHighV1;
                ThresholdLow = nanoSpyConfig.ThresholdLowV1;
            }
            else
            {
                ThresholdHigh = nanoSpyConfig.ThresholdHighV2;
                ThresholdLow = nanoSpyConfig.ThresholdLowV2;
            }
            ThresholdHighTempoMinutes = nanoSpyConfig.ThresholdHighTempoMinutes;
            ThresholdLowTempoMinutes = nanoSpyConfig.ThresholdLowTempoMinutes;
            AlarmMode = nanoSpyConfig.AlarmMode;
            ButtonAvailable = nanoSpyConfig.ButtonAvailable;
            OfflineModeTempoSec = nanoSpyConfig.OfflineModeTempoSec;
            // BinNanoSpyConfig supplies no working type, so Standart is used.
            WorkingType = new BinEnumByte<EnumNanoWorkingType>(EnumNanoWorkingType.Standart);
            RegisterV2();
        }

        public BinMeasuringPointNanoSpyConfig(BinNanoSpyConfigV2 nanoSpyConfig, int channel)
        {
            MeasuringPeriodSec = nanoSpyConfig.MeasuringPeriodSec;
            DataloggingPeriodSec = nanoSpyConfig.DataloggingPeriodSec;
            // In the V2 source the tempos are also split per channel, so they follow the same
            // channel choice as the thresholds.
            if (channel == 1)
            {
                ThresholdHigh = nanoSpyConfig.ThresholdHighV1;
                ThresholdLow = nanoSpyConfig.ThresholdLowV1;
                ThresholdHighTempoMinutes = nanoSpyConfig.ThresholdHighTempoMinutesV1;
                ThresholdLowTempoMinutes = nanoSpyConfig.ThresholdLowTempoMinutesV1;
            }
            else
            {
                ThresholdHigh = nanoSpyConfig.ThresholdHighV2;
                ThresholdLow = nanoSpyConfig.ThresholdLowV2;
                ThresholdHighTempoMinutes = nanoSpyConfig.ThresholdHighTempoMinutesV2;
                ThresholdLowTempoMinutes = nanoSpyConfig.ThresholdLowTempoMinutesV2;
            }

            AlarmMode = nanoSpyConfig.AlarmMode;
            ButtonAvailable = nanoSpyConfig.ButtonAvailable;
            OfflineModeTempoSec = nanoSpyConfig.OfflineModeTempoSec;
            WorkingType = nanoSpyConfig.WorkingType;
            RegisterV2();
        }

        private void Init(uint measuringPeriodSec, uint dataloggingPeriodSec, short thresholdHigh, short thresholdLow, byte thresholdHighTempoMinutes, byte thresholdLowTempoMinutes, EnumNanoSpyAlarmMode alarmMode, bool buttonAvailable, ushort offlineModeTempoSec, EnumNanoWorkingType workingType)
        {
            MeasuringPeriodSec = new BinUInt32(measuringPeriodSec);
            DataloggingPeriodSec = new BinUInt32(dataloggingPeriodSec);
            ThresholdHigh = new BinInt16(thresholdHigh);
            ThresholdLow = new BinInt16(thresholdLow);
            ThresholdHighTempoMinutes = new BinByte(thresholdHighTempoMinutes);
            ThresholdLowTempoMinutes = new BinByte(thresholdLowTempoMinutes);
            AlarmMode = new BinEnumByte<EnumNanoSpyAlarmMode>(alarmMode);
            ButtonAvailable = new BinBoolean(buttonAvailable);
            // The offline tempo has a floor of 180 s: a value of 60 is stored as 180, and 180 or
            // more is kept as given.
            if (offlineModeTempoSec < 180) offlineModeTempoSec = 180;
            OfflineModeTempoSec = new BinUInt16(offlineModeTempoSec);
            WorkingType = new BinEnumByte<EnumNanoWorkingType>(workingType);
            RegisterV2();
        }

        private void RegisterV1()
        {
            // The order of this list is the field layout, and it holds the nine fields without
            // WorkingType.
            Register(MeasuringPeriodSec, DataloggingPeriodSec, ThresholdHigh, ThresholdLow, ThresholdHighTempoMinutes, ThresholdLowTempoMinutes, AlarmMode, ButtonAvailable, OfflineModeTempoSec);
        }

        private void RegisterV2()
        {
            // Same order as RegisterV1, with WorkingType appended as the tenth field.
            Register(MeasuringPeriodSec, DataloggingPeriodSec, ThresholdHigh, ThresholdLow, ThresholdHighTempoMinutes, ThresholdLowTempoMinutes, AlarmMode, ButtonAvailable, OfflineModeTempoSec, WorkingType);
        }

        #region Properties

        /// <summary>
        /// Whether user can apply by a long press on the button the alarm that is currently active or not. 
        /// </summary>
        public bool StopButtonAvailable => ButtonAvailable.Value;

        public byte TempoHighMinutes => ThresholdHighTempoMinutes.Value;

        public byte TempoLowMinutes => ThresholdLowTempoMinutes.Value;

        public ushort TempoOfflineSecondes => OfflineModeTempoSec.Value;

        /// <summary>
        /// The raw value is in hundredths. For example 2550 gives 25.50 and -150 gives -1.50.
        /// </summary>
        public Decimal ThresholdHighDecimal => (Convert.ToDecimal(ThresholdHigh.Value) / 100);

        public Decimal ThresholdLowDecimal => (Convert.ToDecimal(ThresholdLow.Value) / 100);

        #endregion
    }


}

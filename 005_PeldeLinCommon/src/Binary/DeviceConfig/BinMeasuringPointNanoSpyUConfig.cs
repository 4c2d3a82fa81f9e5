/*
 * Holds the settings of one measuring point for the U variant as eighteen binary fields registered
 * with the AbstractBin base, and exposes them through IMeasuringPointNanoSpyConfigU. Constructors
 * build the fields from a byte array, from explicit values, from defaults, or from one channel of
 * a BinNanoSpyUConfig, and each ends by registering all eighteen in the same order through
 * RegisterAll. Except on the byte-array path, the probe type fixes Resolution for three known
 * probe types. Resolution in turn sets the power of ten that the decimal threshold properties
 * divide by. Unlike the non-U class, the byte-array path has a single layout that always includes
 * the working-type byte.
 */
using System;
using PeldeLin.Binary;
using PeldeLin.Common.Enums;
using PeldeLin.Common.Interfaces;

namespace PeldeLin.Common.Binary.DeviceConfig
{
    public class BinMeasuringPointNanoSpyUConfig : AbstractBin, IMeasuringPointNanoSpyConfigU
    {       
        public BinUInt32 MeasuringPeriodSec { get; private set; }
        public BinUInt32 DataloggingPeriodSec { get; private set; }
        public BinInt16 ThresholdHigh { get; private set; }
        public BinInt16 ThresholdLow { get; private set; }
        public BinByte ThresholdHighTempoV1Minutes { get; private set; }
        public BinByte ThresholdLowTempoV1Minutes { get; private set; }
        public BinByte ThresholdHighTempoV2Minutes { get; private set; }
        public BinByte ThresholdLowTempoV2Minutes { get; private set; }
        public BinEnumByte<EnumNanoSpyAlarmMode> AlarmMode { get; private set; }

        /// <summary>
        /// The interface sees the alarm mode as its raw byte.
        /// </summary>
        byte IMeasuringPointNanoSpyConfigU.AlarmMode => (byte)AlarmMode.Value;

        public BinBoolean ButtonAvailable { get; private set; }

        public BinUInt16 OfflineModeTempoSec { get; private set; }
        public BinEnumByte<EnumNanoSpyProbeType> ProbeType { get; private set; }
        public BinInt16 HighScale { get; private set; }
        public BinInt16 LowScale { get; private set; }
        public BinByte ScaleMultiplierForCounting { get; private set; }
        public BinByte ToRCoefFilter { get; private set; }
        public BinByte Resolution { get; private set; }
        public BinEnumByte<EnumNanoWorkingType> WorkingType { get; private set; }

        /// <summary>
        /// Gives 0 when WorkingType is null; otherwise it gives the enum value as a byte.
        /// </summary>
        byte IMeasuringPointNanoSpyConfigU.WorkingType => (byte)(WorkingType != null ? WorkingType.Value :(byte)0);

        public BinMeasuringPointNanoSpyUConfig(Byte[] bytes)
        {
            MeasuringPeriodSec = new BinUInt32();
            DataloggingPeriodSec = new BinUInt32();
            ThresholdHigh = new BinInt16();
            ThresholdLow = new BinInt16();
            ThresholdHighTempoV1Minutes = new BinByte();
            ThresholdLowTempoV1Minutes = new BinByte();
            ThresholdHighTempoV2Minutes = new BinByte();
            ThresholdLowTempoV2Minutes = new BinByte();
            AlarmMode = new BinEnumByte<EnumNanoSpyAlarmMode>();
            ButtonAvailable = new BinBoolean();
            OfflineModeTempoSec = new BinUInt16();
            ProbeType = new BinEnumByte<EnumNanoSpyProbeType>();
            HighScale = new BinInt16();
            LowScale = new BinInt16();
            ScaleMultiplierForCounting = new BinByte();
            ToRCoefFilter = new BinByte();
            Resolution = new BinByte();
            WorkingType = new BinEnumByte<EnumNanoWorkingType>();

            // All eighteen fields, WorkingType included, are registered before Read. The length of
            // the array is not compared with GetSize here.
            RegisterAll();
            Read(bytes);
        }

        public BinMeasuringPointNanoSpyUConfig(uint measuringPeriodSec, uint dataloggingPeriodSec, short thresholdHigh, short thresholdLow, byte thresholdHighTempoMinutes, byte thresholdLowTempoMinutes, EnumNanoSpyAlarmMode alarmMode, bool buttonAvailable, ushort offlineModeTempoSec, EnumNanoSpyProbeType probeType, short highScale, short lowScale, byte countingCoef, byte torCoef, byte resolution, EnumNanoWorkingType workingType)
        {
            // The single tempo pair from the caller becomes the V1 tempos, while both V2 tempos
            // are fixed at 15 minutes.
            Init(measuringPeriodSec, dataloggingPeriodSec, thresholdHigh, thresholdLow, thresholdHighTempoMinutes, thresholdLowTempoMinutes, 15, 15, alarmMode, buttonAvailable, offlineModeTempoSec, probeType,highScale, lowScale, countingCoef, torCoef, resolution, workingType);
        }

        public BinMeasuringPointNanoSpyUConfig()
        {
            // Defaults use U_PT100, for which Init forces Resolution to 2, so the 2 passed here
            // has no effect. The scale runs from 100 down to 0, and the counting and ToR
            // coefficients are 1. The offline tempo is 21600 s, which is above the 180 s floor.
            Init(60, 900, 32767, -32768, 0, 0, 0, 0 ,EnumNanoSpyAlarmMode.NoAlarmManagement, false, 21600, EnumNanoSpyProbeType.U_PT100,100,0,1,1,2, EnumNanoWorkingType.Standart);
        }

        public BinMeasuringPointNanoSpyUConfig(BinNanoSpyUConfig nanoSpyConfig, int channel)
        {
            MeasuringPeriodSec = nanoSpyConfig.MeasuringPeriodSec;
            DataloggingPeriodSec = nanoSpyConfig.DataloggingPeriodSec;
            // Channel 1 takes the V1 thresholds and any other value takes the V2 ones.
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
            // All four tempo fields are copied whatever the channel, since each channel already
            // has its own pair in this layout.
            ThresholdHighTempoV1Minutes = nanoSpyConfig.ThresholdHighTempoV1Minutes;
            ThresholdLowTempoV1Minutes = nanoSpyConfig.ThresholdLowTempoV1Minutes;
            ThresholdHighTempoV2Minutes = nanoSpyConfig.ThresholdHighTempoV2Minutes;
            ThresholdLowTempoV2Minutes = nanoSpyConfig.ThresholdLowTempoV2Minutes;
            AlarmMode = nanoSpyConfig.AlarmMode;
            ButtonAvailable = nanoSpyConfig.ButtonAvailable;
            OfflineModeTempoSec = nanoSpyConfig.OfflineModeTempoSec;
            ProbeType = nanoSpyConfig.ProbeType;
            HighScale = nanoSpyConfig.HighScale;
            LowScale = nanoSpyConfig.LowScale;
            ScaleMultiplierForCounting = nanoSpyConfig.ScaleMultiplierForCounting;
            ToRCoefFilter = nanoSpyConfig.ToRCoefFilter;

            // This is the same probe-to-resolution rule as in Init: U_PT100 gives 2, U_PT100_800
            // gives 1, and U_TOR gives 0. Any other probe type keeps the source's Resolution.
            if (((byte)ProbeType.Value) == (byte)EnumNanoSpyProbeType.U_PT100)
            {
                Resolution = new BinByte(2);
            }
            else if (ProbeType.Value == EnumNanoSpyProbeType.U_PT100_800)
            {
                Resolution = new BinByte(1);
            }
            else if (ProbeType.Value == EnumNanoSpyProbeType.U_TOR)
            {
                Resolution = new BinByte(0);
            }
            else
            {
                Resolution = nanoSpyConfig.Resolution;
            }


            WorkingType = nanoSpyConfig.WorkingType;

            RegisterAll();
        }

        private void Init(uint measuringPeriodSec, uint dataloggingPeriodSec, short thresholdHigh, short thresholdLow, byte thresholdHighTempoMinutes, byte thresholdLowTempoMinutes, byte thresholdHighV2TempoMinutes, byte thresholdLowV2TempoMinutes, EnumNanoSpyAlarmMode alarmMode, bool buttonAvailable, ushort offlineModeTempoSec, EnumNanoSpyProbeType probeType, short highScale, short lowScale, byte countingCoef, byte torCoef, byte resolution, EnumNanoWorkingType workingType)
        {
            // The probe type overrides the resolution argument. For example U_PT100_800 passed
            // with 3 is stored as 1, while other probe types keep the argument unchanged.
            if (((byte)probeType) == (byte)EnumNanoSpyProbeType.U_PT100)
            {
                resolution = 2;

            }
            else if (probeType == EnumNanoSpyProbeType.U_PT100_800)
            {
                resolution = 1;
            }
            else if (probeType == EnumNanoSpyProbeType.U_TOR)
            {
                resolution = 0;
            }
            MeasuringPeriodSec = new BinUInt32(measuringPeriodSec);
            DataloggingPeriodSec = new BinUInt32(dataloggingPeriodSec);
            ThresholdHigh = new BinInt16(thresholdHigh);
            ThresholdLow = new BinInt16(thresholdLow);
            ThresholdHighTempoV1Minutes = new BinByte(thresholdHighTempoMinutes);
            ThresholdLowTempoV1Minutes = new BinByte(thresholdLowTempoMinutes);
            ThresholdHighTempoV2Minutes = new BinByte(thresholdHighV2TempoMinutes);
            ThresholdLowTempoV2Minutes = new BinByte(thresholdLowV2TempoMinutes);
            AlarmMode = new BinEnumByte<EnumNanoSpyAlarmMode>(alarmMode);
            ButtonAvailable = new BinBoolean(buttonAvailable);
            // The offline tempo is raised to at least 180 s. A value of 100 becomes 180.
            if (offlineModeTempoSec < 180)
                offlineModeTempoSec = 180;
            OfflineModeTempoSec = new BinUInt16(offlineModeTempoSec);
            ProbeType = new BinEnumByte<EnumNanoSpyProbeType>(probeType);
            HighScale = new BinInt16(highScale);
            LowScale = new BinInt16(lowScale);
            ScaleMultiplierForCounting = new BinByte(countingCoef);
            ToRCoefFilter = new BinByte(torCoef);
            Resolution = new BinByte(resolution);
            WorkingType = new BinEnumByte<EnumNanoWorkingType>(workingType);

            RegisterAll();
        }

        private void RegisterAll()
        {

            // The order of this list is the field layout. The byte-array constructor reads in this
            // same order, with WorkingType last.
            Register(MeasuringPeriodSec,
                DataloggingPeriodSec,
                ThresholdHigh,
                ThresholdLow,
                ThresholdHighTempoV1Minutes,
                ThresholdLowTempoV1Minutes,
                ThresholdHighTempoV2Minutes,
                ThresholdLowTempoV2Minutes,
                AlarmMode,
                ButtonAvailable,
                OfflineModeTempoSec,
                ProbeType,
                HighScale,
                LowScale,
                ScaleMultiplierForCounting,
                ToRCoefFilter,
                Resolution,
                WorkingType);
        }

        

        #region Properties

        /// <summary>
        /// Whether user can apply by a long press on the button the alarm that is currently active or not. 
        /// </summary>
        public bool StopButtonAvailable => ButtonAvailable.Value;

        /// <summary>
        /// Only the V1 tempos are exposed here; the V2 tempos are reachable only through their
        /// binary properties.
        /// </summary>
        public byte TempoHighMinutes => ThresholdHighTempoV1Minutes.Value;

        public byte TempoLowMinutes => ThresholdLowTempoV1Minutes.Value;

        public ushort TempoOfflineSecondes => OfflineModeTempoSec.Value;

        /// <summary>
        /// The division by 10 raised to Resolution is done in double and then converted to decimal.
        /// For example, 2550 reads as 25.5 with resolution 2, as 255 with resolution 1, and as 2550
        /// with resolution 0.
        /// </summary>
        public Decimal ThresholdHighDecimal => Convert.ToDecimal(ThresholdHigh.Value / Math.Pow(10, (byte)Resolution));

        public Decimal ThresholdLowDecimal => Convert.ToDecimal(ThresholdLow.Value / Math.Pow(10, (byte)Resolution));

        
        public EnumNanoSpyProbeType NanoSpyProbeType => ProbeType.Value;

        public short HighScaleShort => HighScale.Value;

        public short LowScaleShort => LowScale.Value;

        public byte ScaleMultiplierForCountingValue => ScaleMultiplierForCounting.Value;

        public byte ToRCoefFilterValue => ToRCoefFilter.Value;

        public byte ResolutionValue => Resolution.Value;

        

        /// <summary>
        /// Unlike the explicit interface member, this property has no null fallback.
        /// </summary>
        public EnumNanoWorkingType WorkingTypeValue => WorkingType.Value;
        #endregion
    }


}

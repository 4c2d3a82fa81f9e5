/*
 * Gives named, typed access to the raw byte and short fields of the AbstractLoRaSpySetConfigU
 * payload, whose meaning depends on the probe type. Several properties share storage.
 * ScaleLowValue and HasThresholdHighToR both use Short17, and ScaleHighValue and
 * TempoSecBeforeChange use Short19. Unit and Coeff use Byte26, and TempoThresholdHigh and
 * TempoThresholdToR use Byte22. All setters are private, so values change only through
 * SetDefaultByProbeType or the SetFor methods, each of which calls ReinitSpecificFields before
 * writing one probe family's fields.
 */
using PeldeLin.Common.Enums;
using PeldeLin.Common.Models;
using PeldeLin.Common.Protocol.LoRa.Payloads;
using PeldeLin.Common.Interfaces;

namespace PeldeLin.Common.Binary.DeviceConfig
{
    public class BinLoRaSpyUConfig : AbstractLoRaSpySetConfigU, 
        IBinLoRaSpyConfig, IBinLoRaSpyUPt100_420mA01VConfig, IBinLoRaSpyUToRConfig, IBinLoRaSpyUCountingConfig,
        IMeasuringPointLoRaSpyU420mA01VConfig, IMeasuringPointLoRaSpyUToRConfig, IMeasuringPointLoRaSpyUCountingConfig
    {
        public BinLoRaSpyUConfig(byte[] data)
            : base(data) { }

        /// <summary>
        /// Starts with ProbeType None and applies no probe-specific defaults; the 5 and 15 minute
        /// time values and no alarm management are the other visible defaults.
        /// </summary>
        public BinLoRaSpyUConfig(EnumLoRaSpyNetworkType networkType)
            : base(
                new TimeByte(5, TimeByte.EnumTimeByteUnit.Minutes, false),
                new TimeByte(15, TimeByte.EnumTimeByteUnit.Minutes, false),
                EnumLoRaSpyProbeType.None,
                2,
                EnumLoRaSpyConfig.Sending |
                EnumLoRaSpyConfig.AlarmPeriodic |
                EnumLoRaSpyConfig.AlarmHighActive |
                EnumLoRaSpyConfig.AlarmLowActive,
                networkType,
                EnumLoRaSpyAlarmMode.NoAlarmManagement,
                false, true, 0, 0, 0) { }

        /// <summary>
        /// Sets ProbeType first, then writes defaults for that family only. It does not call
        /// ReinitSpecificFields, so any field a case leaves out keeps its previous value. None and
        /// unknown types change nothing beyond ProbeType.
        /// </summary>
        public void SetDefaultByProbeType(EnumLoRaSpyProbeType loRaProbeType)
        {
            ProbeType.Value = loRaProbeType;
            switch (loRaProbeType)
            {
                // These types get a scale of 0 to 100, thresholds of -20000 to 30000, one-hour
                // tempos and Celsius in Byte26.
                case EnumLoRaSpyProbeType.U_PT100:
                case EnumLoRaSpyProbeType.U_0_20mA:
                case EnumLoRaSpyProbeType.U_4_20mA:
                case EnumLoRaSpyProbeType.U_0_1V:
                case EnumLoRaSpyProbeType.U_PT100_800:
                    IntegrationLevel = EnumLoRaSpyIntegrationLevel.No;
                    Resolution = 0;
                    ScaleHighValue = 100;
                    ScaleLowValue = 0;
                    ThresholdHighInt16 = 30000;
                    ThresholdLowInt16 = -20000;
                    TempoThresholdHigh = new TimeByte(1, TimeByte.EnumTimeByteUnit.Hours, false);
                    TempoThresholdLow = new TimeByte(1, TimeByte.EnumTimeByteUnit.Hours, false);
                    Unit = EnumLoRaSpyUnit.Celsius;
                    break;

                // Coeff = 1 writes Byte26, the same byte that holds Unit for the analog types.
                case EnumLoRaSpyProbeType.U_Counting:
                    ThresholdHighInt16 = 30000;
                    ThresholdLowInt16 = 0;
                    Resolution = 0;
                    Coeff = 1;
                    break;

                // Only Short19 is set, which the analog types read as ScaleHighValue.
                case EnumLoRaSpyProbeType.U_TOR:
                    TempoSecBeforeChange = 10;
                    break;

                case EnumLoRaSpyProbeType.None:
                default:
                    break;
            }
        }

        // Others   
        public EnumLoRaSpyIntegrationLevel IntegrationLevel
        {
            get { return (EnumLoRaSpyIntegrationLevel)Byte10.Value; }
            private set { Byte10.Value = (byte)value; }
        }

        public short ThresholdLowInt16
        {
            get { return Short13.Value; }
            private set { Short13.Value = value; }
        }

        public short ThresholdHighInt16
        {
            get { return Short15.Value; }
            private set { Short15.Value = value; }
        }

        public short ScaleLowValue
        {
            get { return Short17.Value; }
            private set { Short17.Value = value; }
        }

        public short ScaleHighValue
        {
            get { return Short19.Value; }
            private set { Short19.Value = value; }
        }

        /// <summary>
        /// Each read builds a new TimeByte from the stored byte, so changing the returned object
        /// does not change Byte21.
        /// </summary>
        public TimeByte TempoThresholdLow
        {
            get { return new TimeByte(Byte21.Value); }
            private set { Byte21.Value = value.ByteValue; }
        }

        public TimeByte TempoThresholdHigh
        {
            get { return new TimeByte(Byte22.Value); }
            private set { Byte22.Value = value.ByteValue; }
        }

        public byte Resolution
        {
            get { return Byte25.Value; }
            private set { Byte25.Value = value; }
        }

        public EnumLoRaSpyUnit Unit
        {
            get { return (EnumLoRaSpyUnit)Byte26.Value; }
            private set { Byte26.Value = (byte)value; }
        }

        /// <summary>
        /// Reads true only when Short17 holds exactly 1; any other value, such as a scale left from
        /// an analog setup, reads false.
        /// </summary>
        public bool HasThresholdHighToR
        {
            get { return Short17.Value == 1; }
            private set { Short17.Value = value ? (short)1 : (short)0; }
        }

        public short TempoSecBeforeChange
        {
            get { return Short19.Value; }
            private set { Short19.Value = value; }
        }

        /// <summary>
        /// The getter reads only Byte22, but the setter writes the same byte to Byte21 and Byte22.
        /// After a ToR set, TempoThresholdLow and TempoThresholdHigh therefore return that value
        /// too.
        /// </summary>
        public TimeByte TempoThresholdToR
        {
            get { return new TimeByte(Byte22.Value); }
            private set {
                Byte21.Value = value.ByteValue;
                Byte22.Value = value.ByteValue; 
            }
        }

        public byte Coeff
        {
            get { return Byte26.Value; }
            private set { Byte26.Value = value; }
        }

        /// <summary>
        /// These SetFor methods leave ProbeType unchanged.
        /// </summary>
        public void SetForPt100(
            EnumLoRaSpyAlarmMode alarmMode,  
            short thresholdHigh, 
            short thresholdLow, 
            TimeByte tempoThresholdHigh, 
            TimeByte tempoThresholdLow,
            EnumLoRaSpyUnit unit
            )
        {
            ReinitSpecificFields();
            AlarmMode.Set(alarmMode, EnumLoRaSpyAlarmMode.NoAlarmManagement);
            ThresholdHighInt16 = thresholdHigh;
            ThresholdLowInt16 = thresholdLow;
            TempoThresholdHigh = tempoThresholdHigh;
            TempoThresholdLow = tempoThresholdLow;
            // Resolution is fixed at 2 for this family rather than taken from the caller.
            Resolution = 2;
            Unit = unit;
        }
        public void SetFor420mA01V(
            EnumLoRaSpyAlarmMode alarmMode, 
            short thresholdHigh,
            short thresholdLow, 
            TimeByte tempoThresholdHigh,
            TimeByte tempoThresholdLow, 
            short highScale, 
            short lowScale, 
            byte resolution, 
            EnumLoRaSpyUnit unit
            )
        {
            ReinitSpecificFields();
            AlarmMode.Set(alarmMode, EnumLoRaSpyAlarmMode.NoAlarmManagement);
            ThresholdHighInt16 = thresholdHigh;
            ThresholdLowInt16 = thresholdLow;
            TempoThresholdHigh = tempoThresholdHigh;
            TempoThresholdLow = tempoThresholdLow;
            Resolution = resolution;
            ScaleHighValue = highScale;
            ScaleLowValue = lowScale;
            Unit = unit;
        }

        public void SetForCounting(EnumLoRaSpyAlarmMode alarmMode,  ushort thresholdHigh, byte resolution, byte coeff)
        {
            ReinitSpecificFields();
            // Copies the raw TransmissionPeriod value into MeasuringPeriod, so both periods hold
            // the same value.
            MeasuringPeriod.Value = TransmissionPeriod.Value;
            AlarmMode.Set(alarmMode, EnumLoRaSpyAlarmMode.NoAlarmManagement);
            // The cast keeps the bits: 40000 is stored as -25536 and reads back negative through
            // ThresholdHighInt16, while values up to 32767 stay unchanged.
            ThresholdHighInt16 = (short)thresholdHigh;
            ThresholdLowInt16 = 0;
            Resolution = resolution;
            Coeff = coeff;
        }

        public void SetForToR(EnumLoRaSpyAlarmMode alarmMode, bool isThresholdHigh, int tempoSecondes, 
            short tempoSecBeforeChange)
        {
            ReinitSpecificFields();
            AlarmMode.Set(alarmMode, EnumLoRaSpyAlarmMode.NoAlarmManagement);
            // The ToR writes overwrite the storage that the analog setup uses. The tempo goes into
            // Byte21 and Byte22, the flag into Short17, and TempoSecBeforeChange into Short19.
            TempoThresholdToR = new TimeByte(tempoSecondes, TimeByte.EnumTimeByteUnit.Seconds, false);
            HasThresholdHighToR = isThresholdHigh;
            TempoSecBeforeChange = tempoSecBeforeChange;
        }
    }
}

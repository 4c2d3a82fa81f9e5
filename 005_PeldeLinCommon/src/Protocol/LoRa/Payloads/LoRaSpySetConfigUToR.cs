/*
 * Defines three set-config payload variants that share AbstractLoRaSpySetConfigU and differ only
 * in how they name its generic slots (Short13, Short15, Short17, Short19, Byte10, Byte21, Byte22,
 * Byte25, Byte26). Each value constructor passes the common settings to the base and then writes
 * its own values through private setters; each byte-array constructor only forwards to the base,
 * and the getters then read the slots. The same slot means different things per variant, for
 * example Short17 is a high-threshold flag in LoRaSpySetConfigUToR but a scale low value in
 * LoRaSpySetConfigUPt100_420mA_01V.
 */
using PeldeLin.Common.Enums;
using PeldeLin.Common.Models;
using System;

namespace PeldeLin.Common.Protocol.LoRa.Payloads
{
    /// <summary>
    /// Variant whose extra settings are a delay before change, a high/low threshold choice and one
    /// threshold delay.
    /// </summary>
    public class LoRaSpySetConfigUToR : AbstractLoRaSpySetConfigU
    {
        public LoRaSpySetConfigUToR(TimeByte measuringPeriod, TimeByte transmissionPeriod, EnumLoRaSpyProbeType probeType, byte redondance, EnumLoRaSpyConfig config,
            EnumLoRaSpyNetworkType networkType, bool isButtonActive, bool isValueOnScreen, byte configNumber, short tempoSecBeforeChange,
            EnumLoRaSpyAlarmMode alarmMode, bool isHighThreshold, TimeByte tempoThreshold, byte adr, byte sfMax)
            :base(measuringPeriod, transmissionPeriod, probeType, redondance, config, networkType, alarmMode, isButtonActive, isValueOnScreen, configNumber,
                 adr, sfMax)
        {
            TempoSecBeforeChange = tempoSecBeforeChange;
            // Written after the base constructor so it lands in slots the base has already
            // created.
            HasThresholdHighToR = isHighThreshold;
            TempoThresholdToR = tempoThreshold;

        }
        public LoRaSpySetConfigUToR(byte[] data) : base(data) { }
        public Int16 TempoSecBeforeChange { get { return Short19.Value; } private set { Short19.Value = value; } }
        /// <summary>
        /// Encoded as 1 for true and 0 for false; when reading, any value other than 1, such as 2
        /// from parsed data, reads as false.
        /// </summary>
        public Boolean HasThresholdHighToR { get { return Short17.Value == 1; } private set { Short17.Value = value ? (short)1 : (short)0; } }
        /// <summary>
        /// The setter copies the same byte into Byte21 and Byte22, while the getter reads only
        /// Byte22; for a TimeByte with ByteValue 10 both slots hold 10 and the getter rebuilds
        /// TimeByte(10).
        /// </summary>
        public TimeByte TempoThresholdToR { get { return new TimeByte(Byte22.Value); } private set { Byte21.Value = value.ByteValue; Byte22.Value = value.ByteValue; } }
    }
    /// <summary>
    /// Counting variant: its base call passes transmissionPeriod twice, so the measuring period
    /// always equals the transmission period.
    /// </summary>
    public class LoRaSpySetConfigUCounting : AbstractLoRaSpySetConfigU
    {
        public LoRaSpySetConfigUCounting(TimeByte transmissionPeriod, EnumLoRaSpyProbeType probeType, byte redondance, EnumLoRaSpyConfig config,
            EnumLoRaSpyNetworkType networkType, bool isButtonActive, bool isValueOnScreen, byte configNumber,
            EnumLoRaSpyAlarmMode alarmMode, Int16 thresholdHighInt, byte coeff, byte resolution, byte adr, byte sfMax)
            : base(transmissionPeriod, transmissionPeriod, probeType, redondance, config, networkType, alarmMode, isButtonActive, isValueOnScreen, configNumber,
                 adr, sfMax)

        {
            // The low threshold is always 0 for this variant; only the high threshold comes from
            // the caller.
            ThresholdLowInt = 0;
            ThresholdHighInt = thresholdHighInt;
            Resolution = resolution;
            Coeff = coeff;
        }
        public LoRaSpySetConfigUCounting(byte[] data) : base(data) { }
        public Int16 ThresholdLowInt { get { return Short13.Value; } private set { Short13.Value = value; } }
        public Int16 ThresholdHighInt { get { return Short15.Value; } private set { Short15.Value = value; } }
        /// <summary>
        /// Byte25 and Byte26 hold resolution and coefficient here, while the analog variant uses
        /// Byte26 for the unit.
        /// </summary>
        public byte Resolution { get { return Byte25.Value; } private set { Byte25.Value = value; } }
        public byte Coeff { get { return Byte26.Value; } private set { Byte26.Value = value; } }
    }
    /// <summary>
    /// Analog-probe variant carrying integration level, thresholds with separate delays, a scaling
    /// range, resolution and unit.
    /// </summary>
    public class LoRaSpySetConfigUPt100_420mA_01V : AbstractLoRaSpySetConfigU
    {
        public LoRaSpySetConfigUPt100_420mA_01V(TimeByte measuringPeriod, TimeByte transmissionPeriod, EnumLoRaSpyProbeType probeType, byte redondance, EnumLoRaSpyConfig config,
           EnumLoRaSpyNetworkType networkType, bool isButtonActive, bool isValueOnScreen, byte configNumber, 
           EnumLoRaSpyAlarmMode alarmMode, EnumLoRaSpyIntegrationLevel integrationLevel, Int16 thresholdLowInt, Int16 thresholdHighInt,
           TimeByte tempoThresholdLow, TimeByte tempoThresholdHigh, Int16 scaleLowValue, Int16 scaleHighValue,
           byte resolution, EnumLoRaSpyUnit unit, byte adr, byte sfMax )
           :base(measuringPeriod, transmissionPeriod, probeType, redondance, config, networkType, alarmMode, isButtonActive, isValueOnScreen, configNumber,
                 adr, sfMax)
        {
            IntegrationLevel = integrationLevel;
            ScaleLowValue = scaleLowValue;
            ScaleHighValue = scaleHighValue;
            ThresholdLowInt = thresholdLowInt;
            ThresholdHighInt = thresholdHighInt;
            TempoThresholdLow = tempoThresholdLow;
            TempoThresholdHigh = tempoThresholdHigh;
            Resolution = resolution;
            Unit = unit;
        }
        public LoRaSpySetConfigUPt100_420mA_01V(byte[] data) : base(data) { }
       
        /// <summary>
        /// The enum is stored as its raw byte and cast back when read, so a parsed byte outside the
        /// defined members still comes back as an unnamed enum value.
        /// </summary>
        public EnumLoRaSpyIntegrationLevel IntegrationLevel { get { return (EnumLoRaSpyIntegrationLevel)Byte10.Value; } private set { Byte10.Value = (byte)value; } }
        public Int16 ThresholdLowInt { get { return Short13.Value; } private set { Short13.Value = value; } }
        public Int16 ThresholdHighInt { get { return Short15.Value; } private set { Short15.Value = value; } }
        public Int16 ScaleLowValue { get { return Short17.Value; } private set { Short17.Value = value; } }
        public Int16 ScaleHighValue { get { return Short19.Value; } private set { Short19.Value = value; } }
        /// <summary>
        /// Low and high delays use separate slots (Byte21 and Byte22), unlike the ToR variant,
        /// which writes one delay into both.
        /// </summary>
        public TimeByte TempoThresholdLow { get { return new TimeByte(Byte21.Value); } private set { Byte21.Value = value.ByteValue; } }
        public TimeByte TempoThresholdHigh { get { return new TimeByte(Byte22.Value); } private set { Byte22.Value = value.ByteValue; } }
        public byte Resolution { get { return Byte25.Value; } private set { Byte25.Value = value; } }
        public EnumLoRaSpyUnit Unit { get { return (EnumLoRaSpyUnit)Byte26.Value; } private set { Byte26.Value = (byte)value; } }
    }
   

}

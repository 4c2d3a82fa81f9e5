/*
 * Exposes the LoRaSpySetConfigTemp payload through two interfaces. It is built either by parsing
 * bytes through the base class or from defaults where only the network type varies: time values of
 * 2, 2 and 6 hours, and no alarm management.
 */
using PeldeLin.Common.Enums;
using PeldeLin.Common.Models;
using PeldeLin.Common.Protocol.LoRa.Payloads;
using PeldeLin.Common.Interfaces;

namespace PeldeLin.Common.Binary.DeviceConfig
{
    public class BinLoRaSpyTempConfig : LoRaSpySetConfigTemp, 
        IBinLoRaSpyConfig, IMeasuringPointLoRaSpyTempConfig
    {
        public BinLoRaSpyTempConfig(EnumLoRaSpyNetworkType networkType) : 
            base(
                new TimeByte(2, TimeByte.EnumTimeByteUnit.Hours, false), 
                new TimeByte(2, TimeByte.EnumTimeByteUnit.Hours, false), 
                new TimeByte(6, TimeByte.EnumTimeByteUnit.Hours, false), 3, 
                EnumLoRaSpyConfig.Sending | 
                EnumLoRaSpyConfig.AlarmPeriodic | 
                EnumLoRaSpyConfig.AlarmHighActive | 
                EnumLoRaSpyConfig.AlarmLowActive, 
                networkType, 
                EnumLoRaSpyAlarmMode.NoAlarmManagement, 
                EnumLoRaSpyAlarmMode.NoAlarmManagement, 0, 0, 
                new TimeByte(0), 
                new TimeByte(0), 
                false, 0) { }

        public BinLoRaSpyTempConfig(byte[] bytes) : base(bytes) { }

        public int TransmissionPeriodSec
        {
            // Convert.ToInt32 rounds any fractional total to the nearest whole second; a 2-hour
            // period gives 7200.
            get { return System.Convert.ToInt32(TransmissionPeriod.TimeSpan.TotalSeconds); }
        }
    }
}

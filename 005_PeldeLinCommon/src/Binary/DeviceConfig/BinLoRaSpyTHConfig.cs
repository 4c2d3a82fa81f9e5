/*
 * Exposes the LoRaSpySetConfigTH payload as an IBinLoRaSpyConfig and adds no members of its own.
 * It is built either by parsing received bytes through the base class or from fixed defaults where
 * only the network type comes from the caller.
 */
using PeldeLin.Common.Enums;
using PeldeLin.Common.Models;
using PeldeLin.Common.Protocol.LoRa.Payloads;
using PeldeLin.Common.Interfaces;

namespace PeldeLin.Common.Binary.DeviceConfig
{
    public class BinLoRaSpyTHConfig : LoRaSpySetConfigTH, IBinLoRaSpyConfig
    {
        public BinLoRaSpyTHConfig(byte[] data)
            : base(data) { }

        /// <summary>
        /// The default argument list is identical to BinLoRaSpyDConfig's: 5 and 15 minute time
        /// values, no alarm management and Celsius.
        /// </summary>
        public BinLoRaSpyTHConfig(EnumLoRaSpyNetworkType networkType) : 
            base(
                new TimeByte(5, TimeByte.EnumTimeByteUnit.Minutes, false),
                new TimeByte(15, TimeByte.EnumTimeByteUnit.Minutes, false),
                2, 
			    EnumLoRaSpyConfig.Sending | EnumLoRaSpyConfig.AlarmPeriodic | EnumLoRaSpyConfig.AlarmHighActive | EnumLoRaSpyConfig.AlarmLowActive,
                networkType,
                EnumLoRaSpyAlarmMode.NoAlarmManagement, 
                EnumLoRaSpyAlarmMode.NoAlarmManagement,
                -20000, 
                30000, 
                0, 
                10000, 
                new TimeByte(0), 
                new TimeByte(0), 
                EnumLoRaSpyUnit.Celsius, 
                false, true, 0, 0, 0
                )
        {}
    }
}

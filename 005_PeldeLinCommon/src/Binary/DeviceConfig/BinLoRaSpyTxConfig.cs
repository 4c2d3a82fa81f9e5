/*
 * Offers a LoRaSpy transmit configuration built on LoRaSpySetConfigTx. It is either created with
 * fixed default settings for a chosen network type or parsed from bytes by the base class. Three
 * opening-related base fields are also exposed as plain values.
 */
using PeldeLin.Common.Enums;
using PeldeLin.Common.Models;
using PeldeLin.Common.Protocol.LoRa.Payloads;

namespace PeldeLin.Common.Binary.DeviceConfig
{
    public class BinLoRaSpyTxConfig : LoRaSpySetConfigTx, IBinLoRaSpyConfig
    {
        /// <summary>
        /// Only the network type varies. The other arguments are fixed, including TimeBytes of 5
        /// and 15 minutes, two zero TimeBytes, NoAlarmManagement for both alarm modes, and Celsius.
        /// </summary>
        public BinLoRaSpyTxConfig(EnumLoRaSpyNetworkType networkType)
                  : base(new TimeByte(5, TimeByte.EnumTimeByteUnit.Minutes),
                  new TimeByte(15, TimeByte.EnumTimeByteUnit.Minutes),
                  2,
                  EnumLoRaSpyConfig.CYCLIC_TX_CYCLIC_VALUE_REQ_VALUE_TX,
                  networkType,
                  EnumLoRaSpyAlarmMode.NoAlarmManagement,
                  EnumLoRaSpyAlarmMode.NoAlarmManagement,
                  EnumLoRaSpyIntegrationLevel.VALUE,
                  0,//temp up seuil
                  0,//temp low seuil
                  true,
                  EnumLoRaSpyOpeningSensibility.STRONG,
                  10,
                  new TimeByte(0),
                  new TimeByte(0),
                  EnumLoRaSpyUnit.Celsius,
                  false,
                  true)
        {
        }
        public BinLoRaSpyTxConfig(byte[] bytes) : base(bytes)
        {
        }

        public bool IsOpeningActive => BinIsOpeningActive.Value;
        public short OpeningTempoSecondes => BinOpeningTempoSec.Value;
        /// <summary>
        /// Casting the enum value to byte yields its underlying number, for example the number
        /// behind STRONG.
        /// </summary>
        public byte OpeningSensibility => (byte)BinOpeningSensibility.Value;
    }
}

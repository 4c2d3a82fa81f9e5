/*
 * Decodes a relay alarm button frame: packet name, modem and relay serials, model, timestamp,
 * relay alarm status and a trailing spare byte. The fields are created, registered with
 * AbstractBin in that order and filled by one Read of the received bytes. There is no constructor
 * for building a frame.
 */
using PeldeLin.Binary;
using PeldeLin.Common.Enums;

namespace PeldeLin.Common.Protocol.SW2P.Payloads.Messages
{
    public class RelayAlarmButton : AbstractBin
    {
        public BinByte PacketName { get; set; }
        public BinDeviceSerial ModemSerial { get; set; }
        public BinDeviceSerial RelaySerial { get; set; }
        public BinByte Model { get; set; }
        public BinTimestamp TimeStamp { get; set; }
        public BinRelayAlarmStatus State { get; set; }
        public BinByte Free { get; set; }

        public RelayAlarmButton(byte[] data)
        {
            // Initialisation des champs binaires
            PacketName = new BinByte();
            ModemSerial = new BinDeviceSerial();
            RelaySerial = new BinDeviceSerial();
            Model = new BinByte();
            TimeStamp = new BinTimestamp();
            State = new BinRelayAlarmStatus();
            // Free is registered last so that the frame's final byte is read, even though nothing
            // here uses it.
            Free = new BinByte();
            // Mise en cohérence des champs avec la classe de base
            Register(PacketName, ModemSerial, RelaySerial, Model, TimeStamp, State, Free);
            // Lecture de la payload
            Read(data);
        }
    }
}

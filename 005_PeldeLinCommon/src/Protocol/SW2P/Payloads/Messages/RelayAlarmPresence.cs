/*
 * Decodes a relay alarm presence frame. It begins with the same fields as the button frame (packet
 * name, serials, model, timestamp, status). These are followed by battery level, the firmware high
 * and low bytes, TackingMode and the version revision. All eleven fields are registered with
 * AbstractBin in that order and filled by a single Read.
 */
using PeldeLin.Binary;
using PeldeLin.Common.Enums;

namespace PeldeLin.Common.Protocol.SW2P.Payloads.Messages
{
    public class RelayAlarmPresence : AbstractBin
    {
        public BinByte PacketName { get; set; }
        public BinDeviceSerial ModemSerial { get; set; }
        public BinDeviceSerial RelaySerial { get; set; }
        public BinByte Model { get; set; }
        public BinTimestamp TimeStamp { get; set; }
        public BinRelayAlarmStatus State { get; set; }
        public BinByte BatteryLevel { get; set; }
        public BinByte FirmwareHi { get; set; }
        public BinByte FirwwareLo { get; set; }
        public BinByte TackingMode { get; set; }
        public BinByte VersionRevision { get; set; }

        public RelayAlarmPresence(byte[] data)
        {
            // Initialisation des champs binaires
            PacketName = new BinByte();
            ModemSerial = new BinDeviceSerial();
            RelaySerial = new BinDeviceSerial();
            Model = new BinByte();
            TimeStamp = new BinTimestamp();
            State = new BinRelayAlarmStatus();
            BatteryLevel = new BinByte();
            FirmwareHi = new BinByte();
            FirwwareLo = new BinByte();
            TackingMode = new BinByte();
            // The Register call below fixes the byte layout. Swapping two entries there would
            // silently swap their decoded values, because each field is found only by its position
            // in the list.
            VersionRevision = new BinByte();
            // Mise en cohérence des champs avec la classe de base
            Register(PacketName, ModemSerial, RelaySerial, Model, TimeStamp, State, BatteryLevel, FirmwareHi, FirwwareLo, TackingMode, VersionRevision);
            // Lecture de la payload
            Read(data);
        }
    }
}

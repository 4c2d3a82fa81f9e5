/*
 * Decodes a modem state frame into a timestamp followed by thirteen single-byte fields, ending
 * with two spare bytes. The fields are created, registered with AbstractBin in wire order and
 * filled by Read. There is only a constructor from received bytes.
 */
using PeldeLin.Binary;
using PeldeLin.Common.Enums;

namespace PeldeLin.Common.Protocol.SW2P.Payloads.Messages
{
    public class ModemState : AbstractBin
    {
        public BinTimestamp Timestamp { get; set; }
        public BinByte SoftHi { get; set; }
        public BinByte SoftLow { get; set; }
        public BinEnumByte<EnumNanoSpyLinkModel> ModemType { get; set; }
        public BinByte PowerState { get; set; }
        public BinByte BatteryLevel { get; set; }
        public BinByte ButtonState { get; set; }
        public BinByte LedState { get; set; }
        public BinByte RelayState { get; set; }
        public BinByte BuzzerState { get; set; }
        public BinByte Rssi { get; set; }
        public BinByte VersionRevision { get; set; }
        public BinByte Free2 { get; set; }
        public BinByte Free3 { get; set; }

        public ModemState(byte[] data)
        {
            Timestamp = new BinTimestamp();
            SoftHi = new BinByte();
            SoftLow = new BinByte();
            ModemType = new BinEnumByte<EnumNanoSpyLinkModel>();
            PowerState = new BinByte();
            BatteryLevel = new BinByte();
            ButtonState = new BinByte();
            LedState = new BinByte();
            RelayState = new BinByte();
            BuzzerState = new BinByte();
            Rssi = new BinByte();
            VersionRevision = new BinByte();
            Free2 = new BinByte();
            Free3 = new BinByte();
            

            // Changing this order or inserting a field shifts the offset of every later field in
            // the frame. Free2 and Free3 are registered so that the trailing bytes are read as
            // well.
            Register(Timestamp, SoftHi, SoftLow, ModemType,
                PowerState, BatteryLevel, ButtonState,
                LedState, RelayState, BuzzerState, Rssi, VersionRevision,
                Free2, Free3);

            Read(data);
        }
    }
}

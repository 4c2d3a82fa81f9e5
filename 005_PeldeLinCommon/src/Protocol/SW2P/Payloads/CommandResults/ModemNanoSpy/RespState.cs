/*
 * Decodes a modem state reply as thirteen one-byte fields read in registration order, and exposes
 * nine of them through Json. Rssi, Free1, Free2 and Free3 are read but do not appear in Json.
 */
using PeldeLin.Binary;
using PeldeLin.Common.Interfaces;

namespace PeldeLin.Common.Protocol.SW2P.Payloads.CommandResults.ModemNanoSpy
{
    public class RespState : AbstractCommandResult, IJsonable
    {
        public BinByte SoftHi { get; set; }
        public BinByte SoftLow { get; set; }
        public BinByte ModemType { get; set; }
        public BinByte PowerState { get; set; }
        public BinByte BatteryVolt { get; set; }
        public BinByte ButtonState { get; set; }
        public BinByte LedState { get; set; }
        public BinByte RelayState { get; set; }
        public BinByte BuzzerState { get; set; }
        public BinByte Rssi { get; set; }
        public BinByte Free1 { get; set; }
        public BinByte Free2 { get; set; }
        public BinByte Free3 { get; set; }

        public RespState(byte[] data)
        {
            SoftHi = new BinByte();
            SoftLow = new BinByte();
            ModemType = new BinByte();
            PowerState = new BinByte();
            BatteryVolt = new BinByte();
            ButtonState = new BinByte();
            LedState = new BinByte();
            RelayState = new BinByte();
            BuzzerState = new BinByte();
            Rssi = new BinByte();
            Free1 = new BinByte();
            Free2 = new BinByte();
            Free3 = new BinByte();


            // Fields are registered in payload order, SoftHi first and Free3 last, and Read fills
            // them from data in that order.
            Register(SoftHi, SoftLow, ModemType, PowerState, BatteryVolt, ButtonState, LedState, RelayState, BuzzerState, Rssi, Free1, Free2, Free3);

            Read(data);
        }


        public object Json
        {
            // Each value is turned into a string with ToString, so the anonymous object carries
            // text; for example, a BatteryVolt byte of 42 becomes the string 42.
            get { return new { SoftHi = SoftHi.Value.ToString(), SoftLow = SoftLow.Value.ToString(), ModemType = ModemType.Value.ToString(), PowerState = PowerState.Value.ToString(), BatteryVolt = BatteryVolt.Value.ToString(), ButtonState = ButtonState.Value.ToString(), LedState = LedState.Value.ToString(), RelayState = RelayState.Value.ToString(), BuzzerState = BuzzerState.Value.ToString() }; }
        }
    }
}

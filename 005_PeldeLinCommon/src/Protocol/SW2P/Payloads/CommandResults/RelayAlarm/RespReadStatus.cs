/*
 * Relay-alarm status reply: after the relay-alarm header, it reads a status field, a battery level
 * and two firmware bytes. Json turns the status flags and these bytes into strings. The building
 * constructor fixes the command type to State and leaves the payload fields empty.
 */
using PeldeLin.Binary;
using PeldeLin.Common.Enums;
using PeldeLin.Common.Interfaces;

namespace PeldeLin.Common.Protocol.SW2P.Payloads.CommandResults.RelayAlarm {
    public class RespReadStatus : AbstractRelayAlarmCommandResult, IJsonable {
        public BinRelayAlarmStatus State { get; set; }
        public BinByte BatteryLevel { get; set; }
        public BinByte FimrwareHi { get; set; }
        public BinByte FimrwareLo { get; set; }
        public BinByte Free { get; set; }

        public RespReadStatus(byte[] payloadBytes)  {
            State = new BinRelayAlarmStatus();
            BatteryLevel = new BinByte();
            FimrwareHi = new BinByte();
            FimrwareLo = new BinByte();
            Free = new BinByte();

            // Registration order sets the read order: status first, then battery, then the high
            // and low firmware bytes.
            Register(State);
            Register(BatteryLevel);
            Register(FimrwareHi);
            Register(FimrwareLo);

            Read(payloadBytes);
        }

        public RespReadStatus(short commandId, string modem, string relay) : base(commandId, EnumRelayAlarmCommand.State, modem, relay) {
            State = new BinRelayAlarmStatus();
            BatteryLevel = new BinByte();
            FimrwareHi = new BinByte();
            FimrwareLo = new BinByte();
            Free = new BinByte();

            Register(State);
            Register(BatteryLevel);
            Register(FimrwareHi);
            Register(FimrwareLo);
        }

        /// <summary>
        /// Status sub-fields and the battery Value are formatted directly, while FimrwareHi and
        /// FimrwareLo go through the BinByte object's own ToString.
        /// </summary>
        public object Json {
            get {
                return new {
                    DefaultBattery = State.DefaultBattery.ToString(),
                    Relay = State.RelayState.ToString(),
                    Buzzer = State.BuzzerState.ToString(),
                    Color = State.LedColor.ToString(),
                    Flash = State.DefaultFlashSerie.ToString(),
                    Invert = State.DefaultButton.ToString(),
                    BatteryLevel = BatteryLevel.Value.ToString(),
                    FimrwareHi = FimrwareHi.ToString(),
                    FimrwareLo = FimrwareLo.ToString()
                };
            }
        }
    }
}

/*
 * Parses a modem's reply to a sent packet: after the inherited 16-bit command id it reads a 16-bit
 * packet id and one ack byte, and Json exposes both values as decimal strings.
 */
using PeldeLin.Binary;
using PeldeLin.Common.Enums;
using PeldeLin.Common.Interfaces;

namespace PeldeLin.Common.Protocol.SW2P.Payloads.CommandResults.ModemNanoSpy {
    public class RespModemNanoSendPacket : AbstractCommandResult, IJsonable {
        public BinUInt16 IdPacket { get; set; }
        public BinByte Ack { get; set; }

        public RespModemNanoSendPacket(byte[] data) {
            IdPacket = new BinUInt16();
            Ack = new BinByte();

            Register(IdPacket);
            Register(Ack);

            Read(data);
        }

        public object Json {
            get {
                return new {
                    IdPacket = IdPacket.Value.ToString(),
                    Ack = Ack.Value.ToString()
                };
            }
        }
    }
}

/*
 * Parses a relay-alarm flash write reply: after the header come a 32-bit address, a 16-bit byte
 * count and a one-byte result, read in that registration order.
 */
using PeldeLin.Binary;
using PeldeLin.Common.Enums;

namespace PeldeLin.Common.Protocol.SW2P.Payloads.CommandResults.RelayAlarm {
    public class RespWriteFlashMemory : AbstractRelayAlarmCommandResult {
        public BinUInt32 Address { get; set; }
        public BinUInt16 NbBytes { get; set; }
        public BinByte Result { get; set; }

        public RespWriteFlashMemory(byte[] data) {
            Address = new BinUInt32(0);
            NbBytes = new BinUInt16(0);
            Result = new BinByte(0);

            Register(Address);
            Register(NbBytes);
            Register(Result);

            Read(data);
        }
    }
}

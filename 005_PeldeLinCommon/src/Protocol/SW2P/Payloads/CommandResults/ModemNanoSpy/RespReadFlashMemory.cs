/*
 * Parses a flash-read reply: the 2 subtracted from the length is the command id, and all bytes
 * after it fill Bytes.
 */
using PeldeLin.Binary;
using PeldeLin.Common.Enums;

namespace PeldeLin.Common.Protocol.SW2P.Payloads.CommandResults.ModemNanoSpy {
    public class RespReadFlashMemory : AbstractCommandResult {
        public BinByteArray Bytes { get; set; }

        public RespReadFlashMemory(byte[] data) {
            Bytes = new BinByteArray(data.Length - 2);

            Register(Bytes);

            Read(data);
        }
    }
}

/*
 * Parses a memory-read reply: the 2 subtracted is the command id, and every byte after it goes
 * into Bytes.
 */
using PeldeLin.Binary;

namespace PeldeLin.Common.Protocol.SW2P.Payloads.CommandResults.ModemNanoSpy {
    public class RespReadEepromhMemory : AbstractCommandResult {
        public BinByteArray Bytes { get; set; }

        public RespReadEepromhMemory(byte[] data) {
            Bytes = new BinByteArray(data.Length - 2);

            Register(Bytes);

            Read(data);
        }
    }
}

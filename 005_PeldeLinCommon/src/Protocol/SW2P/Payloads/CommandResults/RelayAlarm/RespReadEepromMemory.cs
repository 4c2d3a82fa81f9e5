/*
 * Parses a relay-alarm EEPROM read reply: after the relay-alarm header come a 16-bit address, a
 * 16-bit byte count, and then the bytes read.
 */
using PeldeLin.Binary;
using PeldeLin.Common.Enums;

namespace PeldeLin.Common.Protocol.SW2P.Payloads.CommandResults.RelayAlarm {
    public class RespReadEepromhMemory : AbstractRelayAlarmCommandResult {
        public BinUInt16 Address { get; set; }
        public BinUInt16 NbBytes { get; set; }
        public BinByteArray Bytes { get; set; }

        public RespReadEepromhMemory(byte[] data) {
            Address = new BinUInt16(0);
            NbBytes = new BinUInt16(0);
            // The literal 2 stands for the command id; whatever is left after all the fixed fields
            // becomes Bytes.
            Bytes = new BinByteArray(data.Length - 2 - CommandType.GetSize() - ModemSerial.GetSize() - RelaySerial.GetSize() - Address.GetSize() - NbBytes.GetSize());

            Register(Address);
            Register(NbBytes);
            Register(Bytes);

            Read(data);
        }
    }
}

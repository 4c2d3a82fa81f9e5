using PeldeLin.Binary;

namespace PeldeLin.Common.Protocol.SW2P.Payloads.CommandResults.NanoSpy
{
    /**
 * This class implements .<br/>
 * <pre>
 *      Unique identifier              2 bytes (unsigned)
 *      Command type                   1 bytes (unsigned)   -> 0x33
 *      Modem serial number           10 bytes
 *      Relay serial number           10 bytes
 *      Probe serial number           16 bytes
 *      Address                        4 bytes (unsigned)
 *      Number of bytes                2 bytes              
 *      Data                          Number of bytes
 * </pre>
 */
    public class RespReadFlashMemory : AbstractNanoSpyCommandResult
    {
        public BinUInt32 Address { get; set; }

        public BinUInt16 NbBytes { get; set; }

        public BinByteArray Bytes { get; set; }

        public RespReadFlashMemory(byte[] data)
        {
            Address = new BinUInt32(0);
            NbBytes = new BinUInt16(0);
            Bytes = new BinByteArray(data.Length - 2 - CommandType.GetSize() - ModemSerial.GetSize() - RelaySerial.GetSize() - Serial.GetSize() - Address.GetSize() - NbBytes.GetSize());

            Register(new IBinReadableWritable[] { Address, NbBytes, Bytes });

            Read(data);
        }
    }
}

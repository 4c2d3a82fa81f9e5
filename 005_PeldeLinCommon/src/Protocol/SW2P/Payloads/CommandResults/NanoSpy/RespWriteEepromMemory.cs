using PeldeLin.Binary;

namespace PeldeLin.Common.Protocol.SW2P.Payloads.CommandResults.NanoSpy
{
    /**
 * This class implements .<br/>
 * <pre>
 *      Unique identifier             2 bytes (unsigned)
 *      Command type                  1 bytes (unsigned)  -> 0x25
 *      Modem serial number          10 bytes
 *      Relay serial number          10 bytes
 *      Probe serial number          16 bytes
 *      EEprom address                4 bytes (unsigned)
 *      EEprom number of bytes        2 bytes
 * ----------------------------------------------------------------  
 *          Answer
 *      Unique identifier             2 bytes (unsigned)
 *      Command type                  1 bytes (unsigned)  -> 0x25
 *      Modem serial number          10 bytes
 *      Relay serial number          10 bytes
 *      Probe serial number          16 bytes
 *      EEprom address                4 bytes (unsigned)
 *      EEprom number of bytes        2 bytes
 *      Result                        1 byte
 * </pre>
 */
    public class RespWriteEepromMemory : AbstractNanoSpyCommandResult
    {
        public BinUInt32 Address { get; set; }

        public BinUInt16 NbBytes { get; set; }

        public BinByte Result { get; set; }

        /// <summary>
        /// Parses the reply, in which the address and byte count of the write come back ahead of
        /// the result byte.
        /// </summary>
        public RespWriteEepromMemory(byte[] data)
        {
            // Zero defaults until Read fills them from data.
            Address = new BinUInt32(0);
            NbBytes = new BinUInt16(0);
            Result = new BinByte(0);

            // Order matches the reply layout: address, byte count, result.
            Register(new IBinReadableWritable[] { Address, NbBytes, Result });

            Read(data);
        }
    }
}

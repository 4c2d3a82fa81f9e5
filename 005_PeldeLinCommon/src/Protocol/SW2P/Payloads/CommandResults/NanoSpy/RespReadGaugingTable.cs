using PeldeLin.Binary;

namespace PeldeLin.Common.Protocol.SW2P.Payloads.CommandResults.NanoSpy
{
    /**
   * This class implements .<br/>
   * <pre>
   *      Unique identifier              2 bytes (unsigned)
   *      Command type                   1 bytes (unsigned)   -> 0x0F
   *      Modem serial number           10 bytes
   *      Relay serial number           10 bytes
   *      Probe serial number           16 bytes
   * ----------------------------------------------------------------  
   *          Answer
   *      Unique identifier              2 bytes (unsigned)
   *      Command type                   1 bytes (unsigned)  -> 0x0F
   *      Modem serial number           10 bytes
   *      Relay serial number           10 bytes
   *      Probe serial number           16 bytes
   *      Table                         48 bytes
   * </pre>
   */
    public class RespReadGaugingTable : AbstractNanoSpyCommandResult
    {
        public BinByteArray Table { get; set; }

        /// <summary>
        /// Parsing form; the payload must hold the common header plus the table.
        /// </summary>
        public RespReadGaugingTable(byte[] payloadBytes)
        {
            // Fixed 48-byte table registered after the common header, so it is read from the bytes
            // that follow the probe serial.
            Table = new BinByteArray(48);

            Register(Table);

            Read(payloadBytes);
        }
    }
}

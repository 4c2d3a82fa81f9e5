using PeldeLin.Binary;

namespace PeldeLin.Common.Protocol.SW2P.Payloads.CommandResults.NanoSpy
{
    /**
   * This class implements .<br/>
   * <pre>
   *      Unique identifier              2 bytes (unsigned)
   *      Command type                   1 bytes (unsigned)   -> 0x0D
   *      Modem serial number           10 bytes
   *      Relay serial number           10 bytes
   *      Probe serial number           16 bytes
   * ----------------------------------------------------------------  
   *          Answer
   *      Unique identifier              2 bytes (unsigned)
   *      Command type                   1 bytes (unsigned)  -> 0x0D
   *      Modem serial number           10 bytes
   *      Relay serial number           10 bytes
   *      Probe serial number           16 bytes
   *      Table                         29 bytes
   * </pre>
   */
    public class RespReadGaugingData : AbstractNanoSpyCommandResult
    {
        public BinByteArray Table { get; set; }

        /// <summary>
        /// Parsing form; the payload must hold the common header plus the table.
        /// </summary>
        public RespReadGaugingData(byte[] payloadBytes)
        {
            // Fixed 29-byte table registered after the common header, so it is read from the bytes
            // that follow the probe serial.
            Table = new BinByteArray(29);

            Register(Table);

            Read(payloadBytes);
        }
    }
}

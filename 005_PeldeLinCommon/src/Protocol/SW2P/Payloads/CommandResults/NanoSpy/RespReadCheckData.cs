using PeldeLin.Binary;

namespace PeldeLin.Common.Protocol.SW2P.Payloads.CommandResults.NanoSpy
{
    /**
   * This class implements .<br/>
   * <pre>
   *          Answer
   *      Unique identifier              2 bytes (unsigned)
   *      Command type                   1 bytes (unsigned)  -> 0x07
   *      Modem serial number           10 bytes
   *      Relay serial number           10 bytes
   *      Probe serial number           16 bytes
   *      Table                         46 bytes
   * </pre>
   */
    public class RespReadCheckData : AbstractNanoSpyCommandResult
    {
        public BinByteArray Table { get; set; }

        public RespReadCheckData(byte[] payloadBytes)
        {
            // Registered after the common header, so the 46 bytes following the probe serial land
            // in Table.
            Table = new BinByteArray(46);

            Register(Table);

            Read(payloadBytes);
        }
    }
}

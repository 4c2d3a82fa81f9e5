namespace PeldeLin.Common.Protocol.SW2P.Payloads.CommandResults.NanoSpy
{
    using PeldeLin.Binary;

    /**
   * This class implements .<br/>
   * <pre>
   *      Unique identifier             2 bytes (unsigned)
   *      Command type                  1 bytes (unsigned)  -> 0xB9
   *      Modem serial number          10 bytes
   *      Relay serial number          10 bytes
   *      Probe serial number          16 bytes
   *      Additionnal probe's param     1 byte
   *      Additionnal probe's param     1 byte
   * ----------------------------------------------------------------  
   *          Answer
   *      Unique identifier             2 bytes (unsigned)
   *      Command type                  1 bytes (unsigned)  -> 0xB9
   *      Modem serial number          10 bytes
   *      Relay serial number          10 bytes
   *      Probe serial number          16 bytes
   *      ID Result                     1 byte  
   *      Probe's type result           1 byte  
   *      Probe's config result         1 byte
   * </pre>
   */
    public class RespWriteProbeData : AbstractNanoSpyCommandResult
    {
        public BinByte IdResult { get; set; }

        public BinByte ProbeTypeResult { get; set; }

        public BinByte ProbeConfigResult { get; set; }

        /// <summary>
        /// Parses the reply; the two parameter bytes of the request are not echoed back.
        /// </summary>
        public RespWriteProbeData(byte[] payloadBytes)
        {
            IdResult = new BinByte();
            ProbeTypeResult = new BinByte();
            ProbeConfigResult = new BinByte();

            // The answer carries three result bytes after the common header, registered in wire
            // order: id, type, config.
            Register(new IBinReadableWritable[] { IdResult, ProbeTypeResult, ProbeConfigResult });

            Read(payloadBytes);
        }
    }
}

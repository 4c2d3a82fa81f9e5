namespace PeldeLin.Common.Protocol.SW2P.Payloads.CommandResults.NanoSpy
{
    using PeldeLin.Binary;

    /**
   * This class implements .<br/>
   * <pre>
   *      Unique identifier             2 bytes (unsigned)
   *      Command type                  1 bytes (unsigned)  -> 0x1F
   *      Modem serial number          10 bytes
   *      Relay serial number          10 bytes
   *      Probe serial number          16 bytes
   * ----------------------------------------------------------------  
   *          Answer
   *      Unique identifier             2 bytes (unsigned)
   *      Command type                  1 bytes (unsigned)  -> 0x1F
   *      Modem serial number          10 bytes
   *      Relay serial number          10 bytes
   *      Probe serial number          16 bytes
   *      ID Result                     1 byte  
   *      Probe's serial number         4 bytes
   *      Probe's type result           1 byte  
   *      Probe's type                  1 byte
   *      Probe's config result         1 byte  
   *      Probe's config                1 byte
   *      Additionnal probe's param     1 byte  
   *      Additionnal probe's param     1 byte
   * </pre>
   */
    public class RespReadProbeData : AbstractNanoSpyCommandResult
    {
        public BinByte IdResult { get; set; }

        public BinNanoSpySerial ProbeSerial { get; set; }

        public BinByte ProbeTypeResult { get; set; }

        public BinByte ProbeType { get; set; }

        public BinByte ProbeConfigResult { get; set; }

        public BinByte ProbeConfig { get; set; }

        public BinByte Free1 { get; set; }

        public BinByte Free2 { get; set; }

        /// <summary>
        /// Parsing only; all eight fields must follow the common header in the payload.
        /// </summary>
        public RespReadProbeData(byte[] payloadBytes)
        {
            IdResult = new BinByte();
            ProbeSerial = new BinNanoSpySerial();
            ProbeTypeResult = new BinByte();
            ProbeType = new BinByte();
            ProbeConfigResult = new BinByte();
            ProbeConfig = new BinByte();
            Free1 = new BinByte();
            Free2 = new BinByte();

            // Wire order after the common header: id result, probe serial, type result, type,
            // config result, config, then two bytes kept as Free1 and Free2. Each result byte sits
            // just before the value it reports on.
            Register(new IBinReadableWritable[] { IdResult, ProbeSerial, ProbeTypeResult, ProbeType, ProbeConfigResult, ProbeConfig, Free1, Free2 });

            Read(payloadBytes);
        }
    }
}

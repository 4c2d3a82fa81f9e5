namespace PeldeLin.Common.Protocol.SW2P.Payloads.CommandResults.NanoSpy
{
    using PeldeLin.Binary;
    using PeldeLin.Common.Enums;

    /**
 * This class implements .<br/>
 * <pre>
 *      Unique identifier            2 bytes (unsigned)
 *      Command type                 1 bytes (unsigned)  -> 0xA6
 *      Modem serial number         10 bytes
 *      Relay serial number         10 bytes
 *      Probe serial number         16 bytes
 * ----------------------------------------------------------------  
 *          Answer
 *      Unique identifier            2 bytes (unsigned)
 *      Command type                 1 bytes (unsigned)  -> 0xA6
 *      Modem serial number         10 bytes
 *      Relay serial number         10 bytes
 *      Probe serial number         16 bytes
 *      Result                       1 byte
 * </pre>
 */
    public class RespWithResult : AbstractNanoSpyCommandResult
    {
        public BinByte Result { get; set; }

        public RespWithResult(byte[] payloadBytes)
        {
            Result = new BinByte();

            Register(Result);

            Read(payloadBytes);
        }

        public RespWithResult(short commandId, string modem, string relay, string serial) : base(commandId, EnumNanoSpyCommand.READ_STATUS, modem, relay, serial)
        {
            Result = new BinByte();

            Register(Result);
        }
    }
}

namespace PeldeLin.Common.Protocol.SW2P.Payloads.CommandResults.NanoSpy
{
    using PeldeLin.Binary;
    using PeldeLin.Common.Enums;
    using PeldeLin.Common.Interfaces;

    /**
   * This class implements .<br/>
   * <pre>
   *      Unique identifier            2 bytes (unsigned)
   *      Command type                 1 byte (unsigned)  -> 0xF5
   *      Modem serial number         10 bytes
   *      Relay serial number         10 bytes
   *      Probe serial number         16 bytes
   *-------------------------------------------------
   *        Answer
   *      Unique identifier            2 bytes (unsigned)
   *      Command type                 1 byte (unsigned)  -> 0xF5
   *      Modem serial number         10 bytes
   *      Relay serial number         10 bytes
   *      Probe serial number         16 bytes
   *      Page Read N°                 2 bytes (unsigned)
   *      Page Write N° (unused)       2 bytes (unsigned)
   *      Cloud Mode State (on 1byte)  1byte (unsigned). MSB= cloud mode (1=active), bit LSB=Registered or not yet on cloud
   *          bit2=Modem connecting state (1 if connecting)
   *          bit3-7 = spare
   * </pre>
   * 
   * <p>
   * Note: Unlike nanospy protocol, we do not give page write.
   * </p>
   */
    public class RespReadCurrentCFPage : AbstractNanoSpyCommandResult, IJsonable
    {
        public BinUInt16 Page { get; set; }
        public BinByte Free { get; set; }

        public RespReadCurrentCFPage(byte[] payloadBytes)
        {
            Page = new BinUInt16();
            Free = new BinByte();

            Register(new IBinReadableWritable[] { Page, Free });

            Read(payloadBytes);
        }

        public RespReadCurrentCFPage(short commandId, string modem, string relay, string serial) : base(commandId, EnumNanoSpyCommand.READ_CURRENT_DF_PAGE, modem, relay, serial)
        {
            Page = new BinUInt16();
            Free = new BinByte();

            Register(new IBinReadableWritable[] { Page, Free });
        }

        public object Json
        {
            get { return new { cfCurrentPage = Page.ToString() }; }
        }
    }
}

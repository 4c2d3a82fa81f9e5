using PeldeLin.Binary;

namespace PeldeLin.Common.Protocol.SW2P.Payloads.Commands
{
    /// <summary>
    /// Class of the 7770 command. Full filled by processing. NO request should be accepted from client.
    /// </summary>
    public class GenericCommand : AbstractCommand
    {
        public BinByteArray Data { get; set; }

        public GenericCommand(byte[] payload)
        {
            // The first two bytes belong to the 16-bit command id, so the payload must hold at
            // least two bytes and Data takes the rest.
            Data = new BinByteArray(payload.Length - 2);

            Register(Data);

            Read(payload);
        }

        public GenericCommand(short cmdId, byte[] data) : base(cmdId)
        {
            Data = new BinByteArray(data);

            Register(Data);
        }
    }
}

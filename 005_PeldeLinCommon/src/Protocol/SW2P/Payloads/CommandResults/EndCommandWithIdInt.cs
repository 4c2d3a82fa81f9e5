/*
 * Result of a command identified by a 32-bit id: the id field comes first, then a one-byte outcome
 * read as EnumResult; it is either parsed from received bytes or built from values for sending.
 */
using PeldeLin.Binary;

namespace PeldeLin.Common.Protocol.SW2P.Payloads.CommandResults
{
    public class EndCommandWithIdInt : AbstractBin
    {
        public BinInt32 CommandId { get; set; }
        public BinEnumByte<EnumResult> Result { get; set; }

        public EndCommandWithIdInt(byte[] data)
        {
            CommandId = new BinInt32();
            Result = new BinEnumByte<EnumResult>();
            
            // Registration order is the byte order Read follows, so the id is read before the
            // result byte.
            Register(CommandId);
            Register(Result);
            
            Read(data);


        }
        public EndCommandWithIdInt(int commandId, EnumResult result)
        {
            CommandId = new BinInt32(commandId);
            Result = new BinEnumByte<EnumResult>(result);
            Register(CommandId);
            Register(Result);            
        }
        public enum EnumResult : byte
        {
            Success = 0,
            Failure = 1
        }
    }
}

using PeldeLin.Binary;

namespace PeldeLin.Common.Protocol.SW2P.Payloads.Commands
{
    /// <summary>
    /// Class of the 7760 command. Full filled by processing. NO request should be accepted from client.
    /// </summary>
    public class NewCommandToDispatch : AbstractBin
    {
        public BinInt32 CommandId { get; set; }

        public BinEnumByte<EnumSubTypeCommand> Type { get; set; }

        public NewCommandToDispatch(byte[] bytes)
        {
            CommandId = new BinInt32();
            Type = new BinEnumByte<EnumSubTypeCommand>();

            // This class does not derive from AbstractCommand, so no 16-bit id comes first: the
            // layout is a 32-bit id followed by one subtype byte.
            Register(CommandId, Type);

            Read(bytes);
        }

        public NewCommandToDispatch(int cmdId, EnumSubTypeCommand subType)
        {
            CommandId = new BinInt32(cmdId);
            Type = new BinEnumByte<EnumSubTypeCommand>(subType);

            Register(CommandId, Type);
        }
    }
}

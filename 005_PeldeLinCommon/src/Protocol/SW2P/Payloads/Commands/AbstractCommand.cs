/*
 * Base for SW2P command payloads. Each constructor registers a 16-bit command id, and since base
 * constructors run first, it is registered before any subclass field.
 */
using PeldeLin.Binary;

namespace PeldeLin.Common.Protocol.SW2P.Payloads.Commands
{
    public abstract class AbstractCommand : AbstractBin
    {
        private BinInt16 commandIdShort;
        public short CommandIdShort { get { return commandIdShort.Value; } }

        public AbstractCommand()
        {
            commandIdShort = new BinInt16();

            Register(commandIdShort);
        }

        public AbstractCommand(short _commandId)
        {
            commandIdShort = new BinInt16(_commandId);

            Register(commandIdShort);
        }
    }
}

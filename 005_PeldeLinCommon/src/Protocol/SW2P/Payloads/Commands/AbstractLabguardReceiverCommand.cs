/*
 * Base for commands aimed at one receiver: both constructors build its 32-bit serial number field
 * and register it with AbstractCommand, one of them also passing a command id.
 */
using PeldeLin.Binary;

namespace PeldeLin.Common.Protocol.SW2P.Payloads.Commands
{
    public abstract class AbstractLabguardReceiverCommand : AbstractCommand
    {
        /// <summary>
        /// Numero de série du receiver visé par la commande
        /// </summary>
        public BinUInt32 SerialNumber { get; set; }

        public AbstractLabguardReceiverCommand() : base()
        {
            SerialNumber = new BinUInt32();

            // Register gets the field object itself, so the assignment above must come first or a
            // null would be registered.
            Register(SerialNumber);
        }
        public AbstractLabguardReceiverCommand(short _commandId, uint serialNumber) : base(_commandId)
        {
            SerialNumber = new BinUInt32(serialNumber);

            Register(SerialNumber);
        }
    }
}

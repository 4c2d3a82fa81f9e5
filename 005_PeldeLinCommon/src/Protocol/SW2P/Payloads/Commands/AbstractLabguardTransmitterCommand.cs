/*
 * Base for commands aimed at one transmitter: each constructor creates its 32-bit serial number
 * field, then registers it with AbstractCommand.
 */
using PeldeLin.Binary;

namespace PeldeLin.Common.Protocol.SW2P.Payloads.Commands
{
    public abstract class AbstractLabguardTransmitterCommand : AbstractCommand
    {
        /// <summary>
        /// Numero de série du transmitter visé par la commande
        /// </summary>
        public BinUInt32 SerialNumber { get; set; }

        public AbstractLabguardTransmitterCommand() : base()
        {
            SerialNumber = new BinUInt32();

            Register(SerialNumber);
        }
        public AbstractLabguardTransmitterCommand(short _commandId, uint serialNumber) : base(_commandId)
        {
            SerialNumber = new BinUInt32(serialNumber);

            // Registering after the assignment hands the base the object built from serialNumber
            // rather than an unset property.
            Register(SerialNumber);
        }
    }
}

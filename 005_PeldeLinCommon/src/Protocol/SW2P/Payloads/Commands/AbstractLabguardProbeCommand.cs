using PeldeLin.Binary;

namespace PeldeLin.Common.Protocol.SW2P.Payloads.Commands
{
    public abstract class AbstractLabguardProbeCommand : AbstractCommand
    {
        /// <summary>
        /// Numero de série de l'appareil visé par la commande
        /// </summary>
        public BinUInt32 SerialNumber { get; set; }

        /// <summary>
        /// Channel of the LabGuard
        /// </summary>
        public BinByte Channel { get; set; }


        public AbstractLabguardProbeCommand() : base()
        {
            SerialNumber = new BinUInt32();
            Channel = new BinByte();

            Register(SerialNumber, Channel);
        }
        public AbstractLabguardProbeCommand(short _commandId, uint serialNumber, byte channel) : base(_commandId)
        {
            SerialNumber = new BinUInt32(serialNumber);
            Channel = new BinByte(channel);

            Register(SerialNumber, Channel);
        }
    }
}

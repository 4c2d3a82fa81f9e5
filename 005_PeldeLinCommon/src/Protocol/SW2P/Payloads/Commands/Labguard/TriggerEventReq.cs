/*
 * Transmitter request that triggers an event. It adds a 32-bit product serial number and an event
 * type stored as a byte-sized Lg3CommandType.
 */
using PeldeLin.Binary;
using Labguard3Driver.Lg3CommunicationObjects.LabguardCommands;

namespace PeldeLin.Common.Protocol.SW2P.Payloads.Commands.Labguard
{
    public class TriggerEventReq : AbstractLabguardTransmitterCommand
    {
        /// <summary>
        /// 8 digits number starting with 25
        /// </summary>
        public BinUInt32 SerialNumberOfProduct { get; set; }

        public BinEnumByte<Lg3CommandType> EventType { get; set; }

        public TriggerEventReq(byte[] payload) : base()
        {
            SerialNumberOfProduct = new BinUInt32();
            EventType = new BinEnumByte<Lg3CommandType>();

            Register(SerialNumberOfProduct, EventType);
            Read(payload);
        }

        public TriggerEventReq(short _commandId, uint transmitter, uint serialNumberOfProduct, Lg3CommandType cmdType)
            : base(_commandId, transmitter)
        {
            SerialNumberOfProduct = new BinUInt32(serialNumberOfProduct);
            EventType = new BinEnumByte<Lg3CommandType>(cmdType);

            Register(SerialNumberOfProduct, EventType);
        }
    }
}

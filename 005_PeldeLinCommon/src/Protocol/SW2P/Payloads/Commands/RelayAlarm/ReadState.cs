using PeldeLin.Common.Enums;
using PeldeLin.Binary;

namespace PeldeLin.Common.Protocol.SW2P.Payloads.Commands.RelayAlarm
{
    public class ReadState : AbstractRelayAlarmCommand
    {
        public BinByte Free { get; set; }
        
        public ReadState(byte[] bytes)
        {
            Free = new BinByte((byte)0);
            Register(Free);
            Read(bytes);
        }

        public ReadState(short commandId, string modem, string relay)
            : base(commandId, EnumRelayAlarmCommand.State, modem, relay)
        {                     
            Free = new BinByte((byte)0);
            Register(Free);
        }        
    }
}

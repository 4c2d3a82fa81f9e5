using PeldeLin.Common.Enums;
using PeldeLin.Binary;

namespace PeldeLin.Common.Protocol.SW2P.Payloads.Commands.RelayAlarm
{
    public class Reset : AbstractRelayAlarmCommand
    {
        public BinByte Free { get; set; }
        
        public Reset(byte[] bytes)
        {
            Free = new BinByte((byte)0);
            Register(Free);
            Read(bytes);
        }

        public Reset(short commandId, string modem, string relay)
            : base(commandId, EnumRelayAlarmCommand.RESET, modem, relay)
        {                     
            Free = new BinByte((byte)0);
            Register(Free);
        }        
    }
}

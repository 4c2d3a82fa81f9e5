using PeldeLin.Binary;
using PeldeLin.Common.Enums;

namespace PeldeLin.Common.Protocol.SW2P.Payloads.Commands.RelayAlarm
{
    public class BridgeAddRemoveNano : AbstractRelayAlarmCommand
    {
        /// <summary>
        /// Numero de série du Bridge
        /// </summary>
        public BinNanoSpySerial BridgeSerial { get; set; }

        /// <summary>
        /// Boolean indiquant si l'on veut retirer (0) ou ajouter (1) la Nano de la list du Bridge
        /// </summary>
        public BinByte AddOrRemove { get; set; }

        /// <summary>
        /// Numero de série de la Nano
        /// </summary>
        public BinNanoSpySerial NanoSerial { get; set; }

        public BinUInt16 WaitingTime { get; set; }

        public BinByte Free { get; set; }

        /// <summary>
        /// Constructeur de bytes
        /// </summary>
        public BridgeAddRemoveNano(byte[] bytes) : base()
        {
            BridgeSerial = new BinNanoSpySerial();
            AddOrRemove = new BinByte();
            NanoSerial = new BinNanoSpySerial();
            WaitingTime = new BinUInt16(0);
            Free = new BinByte();

            Register(BridgeSerial, AddOrRemove, NanoSerial, WaitingTime, Free);

            Read(bytes);
        }

        /// <summary>
        /// Constructeur d'objet
        /// </summary>
        public BridgeAddRemoveNano(short commandId, string modem, string relay, string bridge, byte addOrRemove, string nano)
                : base(commandId, EnumRelayAlarmCommand.AddRemoveSpyBridge, modem, relay)
        {
            BridgeSerial = new BinNanoSpySerial(bridge);
            AddOrRemove = new BinByte(addOrRemove);
            NanoSerial = new BinNanoSpySerial(nano);
            WaitingTime = new BinUInt16(0);
            Free = new BinByte(0);

            Register(BridgeSerial, AddOrRemove, NanoSerial, WaitingTime, Free);
        }
    }
}

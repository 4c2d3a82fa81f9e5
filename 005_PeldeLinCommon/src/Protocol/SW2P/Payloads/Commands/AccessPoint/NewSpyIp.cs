/*
 * Command adding a device reached over IP: a prefixed serial, a 4-byte address and a 16-bit TCP
 * port, in that wire order.
 */
using PeldeLin.Binary;

namespace PeldeLin.Common.Protocol.SW2P.Payloads.Commands.AccessPoint
{
    public class NewSpyIp : AbstractCommand
    {
        public BinDeviceSerialWithPrefix DeviceSerialWithPrefix { get; set; }
        public BinByteArray IpAdresse { get; set; }
        public BinInt16 TcpPort { get; set; }

        public NewSpyIp(byte[] payload)
        {
            DeviceSerialWithPrefix = new BinDeviceSerialWithPrefix();
            // The address is fixed at four bytes, one per IPv4 octet, so Read always takes exactly
            // four.
            IpAdresse = new BinByteArray(4);
            TcpPort = new BinInt16();
            
            Register(DeviceSerialWithPrefix);
            Register(IpAdresse);
            Register(TcpPort);
            
            Read(payload);
        }
        public NewSpyIp(short cmdId, string serialWithPrefixc, BinByteArray ipadresse, short tcpport) : base(cmdId)
        {
            DeviceSerialWithPrefix = new BinDeviceSerialWithPrefix(serialWithPrefixc);
            // ipadresse should hold four bytes to line up with the parsing side, which always
            // reads exactly four.
            IpAdresse = ipadresse;
            TcpPort = new BinInt16(tcpport);
            
            Register(DeviceSerialWithPrefix);
            Register(IpAdresse);
            Register(TcpPort);            
        }
    }
}

/*
 * Builds or parses a presentation message whose fields come in a fixed order: the three version
 * bytes (major, minor, revision), a 16-bit port, then the four address bytes. It derives from
 * AbstractBin directly, so unlike the MessageLabguard messages it has no receiver or transmitter
 * serials. One constructor converts plain values, and the other registers empty fields and reads
 * them from a payload.
 */
using PeldeLin.Binary;
using System;

namespace PeldeLin.Common.Protocol.SW2P.Payloads.Messages.Labguard
{
    public class LabguardEventPresentation : AbstractBin
    {   
        public BinByte VersionMajor { get; set; }
        public BinByte VersionMinor { get; set; }
        public BinByte VersionRevision { get; set; }
        public BinUInt16 Port { get; set; }
        public BinByte AddressIp1 { get; set; }
        public BinByte AddressIp2 { get; set; }
        public BinByte AddressIp3 { get; set; }
        public BinByte AddressIp4 { get; set; }

        public LabguardEventPresentation(byte versionMajor, byte versionMinor, byte versionRevision, int port, uint addressIp1, uint addressIp2, uint addressIp3, uint addressIp4)
            : base()
        {
            VersionMajor = new BinByte(versionMajor); 
            VersionMinor = new BinByte(versionMinor); 
            VersionRevision = new BinByte(versionRevision); 
            // Convert.ToUInt16 throws OverflowException for a port below 0 or above 65535.
            Port = new BinUInt16(Convert.ToUInt16(port)); 
            // An unchecked cast keeps only the low byte, so an address part of 300 is stored as
            // 44.
            AddressIp1 = new BinByte((byte)addressIp1);
            AddressIp2 = new BinByte((byte)addressIp2); 
            AddressIp3 = new BinByte((byte)addressIp3); 
            AddressIp4 = new BinByte((byte)addressIp4);

            Register(VersionMajor, VersionMinor, VersionRevision, Port, AddressIp1, AddressIp2, AddressIp3, AddressIp4);
        }

        public LabguardEventPresentation(byte[] payload)
            : base()
        {
            VersionMajor = new BinByte();
            VersionMinor = new BinByte();
            VersionRevision = new BinByte();
            Port = new BinUInt16();
            AddressIp1 = new BinByte();
            AddressIp2 = new BinByte();
            AddressIp3 = new BinByte();
            AddressIp4 = new BinByte();

            Register(VersionMajor, VersionMinor, VersionRevision, Port, AddressIp1, AddressIp2, AddressIp3, AddressIp4);

            Read(payload);
        }
    }
}

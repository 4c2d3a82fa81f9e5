/*
 * Builds or parses a Labguard version message. It holds a product code, firmware bytes (hi and lo)
 * and a 16-bit firmware field, then a list of probe identities. All three constructors create the
 * same five fields and call RegisterAll, so the order stays the same for building and for parsing.
 * The payload constructor then reads the data into the empty fields.
 */
using PeldeLin.Binary;
using System.Collections.Generic;
using Labguard3Driver.Lg3CommunicationObjects.CustomTypes;

namespace PeldeLin.Common.Protocol.SW2P.Payloads.Messages.Labguard
{
    public class LabguardEventVersion:MessageLabguard
    {
        public BinEnumShort<ProductCode> ProductCodeOfDevice {get;set;}
        public BinByte FirmwareHi {get;set;}
        public BinByte FirmwareLo {get;set;}
        public BinUInt16 FirmwareBu {get;set;}
        public BinListWithByteSize<BinLbgProbeIdentity> ProbeInfosList {get;set;}

        public LabguardEventVersion(byte[] payload)
            : base()
        {
            ProductCodeOfDevice = new BinEnumShort<ProductCode>();
            FirmwareHi = new BinByte();
            FirmwareLo = new BinByte();
            FirmwareBu = new BinUInt16();
            ProbeInfosList = new BinListWithByteSize<BinLbgProbeIdentity>();
      
            // Registration must come before Read, or the payload has no fields to fill.
            RegisterAll();          
            Read(payload);
        }

        public LabguardEventVersion()
            : base()        
        {
            ProductCodeOfDevice = new BinEnumShort<ProductCode>();
            FirmwareHi = new BinByte();
            FirmwareLo = new BinByte();
            FirmwareBu = new BinUInt16();
            ProbeInfosList = new BinListWithByteSize<BinLbgProbeIdentity>();          
            RegisterAll();          
        }

        public LabguardEventVersion(uint serialR,uint serialT, ProductCode productCodeOfDevice, byte firmwareHi, byte firmwareLo, ushort firwareBu, List<BinLbgProbeIdentity> probeInfoList)
         : base(serialR, serialT)        
        {
            ProductCodeOfDevice = new BinEnumShort<ProductCode>(productCodeOfDevice);
            FirmwareHi = new BinByte(firmwareHi);
            FirmwareLo = new BinByte(firmwareLo);
            FirmwareBu = new BinUInt16(firwareBu);
            ProbeInfosList = new BinListWithByteSize<BinLbgProbeIdentity>(probeInfoList);
            RegisterAll();          
        }

        private void RegisterAll()
        {
            // This is the single place that fixes the field order for every constructor. Changing
            // it changes the layout used both to build and to parse.
            Register(ProductCodeOfDevice, FirmwareHi, FirmwareLo, FirmwareBu, ProbeInfosList);
        }
    }
}

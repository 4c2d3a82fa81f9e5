/*
 * Defines a NanoSpy command carrying one extra byte, Free, which starts at zero; one constructor
 * fills it from a byte array, the other builds a degraded-mode-out command from an id, modem,
 * relay and serial.
 */
using PeldeLin.Common.Enums;
using PeldeLin.Binary;

namespace PeldeLin.Common.Protocol.SW2P.Payloads.Commands.NanoSpy
{
    public class DegradedModeOut : AbstractNanoSpyCommand
    {        
        public BinByte Free { get; set; }
                
        public DegradedModeOut(byte[] bytes)
        {            
            Free = new BinByte((byte)0x00);
            Register(Free);
            // Read runs after Register, so Free is already registered when the bytes are read.
            Read(bytes);
        }

        public DegradedModeOut(short commandId, string modem, string relay, string serial) :
            base(commandId, EnumNanoSpyCommand.DEGRADED_MODE_OUT, modem, relay, serial)
        {
            Free = new BinByte((byte)0x00);
            // Free is registered but not given a value here, so it stays zero.
            Register(Free);
        }
    }
}

/*
 * Command payload whose only added field is a Duration byte, with no WaitingTime or Free field,
 * sent with TRACKING_RADIO_MODE. The building constructor takes the duration as a byte, so values
 * run from 0 to 255.
 */
using PeldeLin.Binary;
using PeldeLin.Common.Enums;

namespace PeldeLin.Common.Protocol.SW2P.Payloads.Commands.NanoSpy
{
    public class Tracking : AbstractNanoSpyCommand
    {        
        public BinByte Duration { get; set; }

        public Tracking(byte[] bytes)
        {
            Duration = new BinByte();
            Register(Duration);
            Read(bytes);
        }

        public Tracking(short commandId, string modem, string relay, string serial, byte duration)
             : base(commandId, EnumNanoSpyCommand.TRACKING_RADIO_MODE, modem, relay, serial)
        {
            Duration = new BinByte(duration);
            Register(Duration);
        }
    }
 }

/*
 * Carries a NanoSpy command of any type whose body is an opaque byte array after the shared
 * header.
 */
using PeldeLin.Binary;
using PeldeLin.Common.Enums;

namespace PeldeLin.Common.Protocol.SW2P.Payloads.Commands.NanoSpy
{
    /// <summary>
    /// A generic nanospy command
    /// </summary>
    public class GenericNanoSpyCommand : AbstractNanoSpyCommand
    {
        public BinByteArray Data { get; set; }

        public GenericNanoSpyCommand(byte[] payload)
        {
            // At this point GetSize counts only the header that is already registered, so Data
            // takes every remaining byte. For example, a header of N bytes in a payload of N+5
            // bytes gives 5 data bytes.
            Data = new BinByteArray(payload.Length - GetSize());
            Register(Data);

            Read(payload);
        }

        public GenericNanoSpyCommand(short commandId, EnumNanoSpyCommand type,
            string modem,
            string relay,
            string serial,
            byte[] data)
            : base(commandId, type, modem, relay, serial)
        {
            Data = new BinByteArray(data);
            Register(Data);
        }
    }
}

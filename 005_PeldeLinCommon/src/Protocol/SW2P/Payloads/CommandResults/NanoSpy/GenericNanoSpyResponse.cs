/*
 * Generic response made of a command id, a command type and a probe serial, followed by a raw data
 * tail. Unlike the responses built on AbstractNanoSpyCommandResult, it carries no modem or relay
 * serial. The payload constructor sizes the tail to whatever bytes remain, and the other
 * constructor takes the tail as given.
 */
using PeldeLin.Binary;
using PeldeLin.Common.Enums;

namespace PeldeLin.Common.Protocol.SW2P.Payloads.CommandResults.NanoSpy
{
    /**
   * This class implements .<br/>
   * <pre>
   *          Answer
   *      Unique identifier              2 bytes (unsigned)
   *      Command type                   1 bytes (unsigned)
   *      probe serial number on 4 p.ts
   * </pre>
   */

    public class GenericNanoSpyResponse : AbstractCommandResult
    {
        public BinEnumByte<EnumNanoSpyCommand> CommandType { get; set; }
        public BinNanoSpySerial Serial { get; set; }
        public BinByteArray Data { get; set; }

        public GenericNanoSpyResponse(byte[] payload)
        {
            CommandType = new BinEnumByte<EnumNanoSpyCommand>();
            Serial = new BinNanoSpySerial();
            // Data takes every byte left after the fixed fields, whose sizes are measured on empty
            // instances before Read: if those fields come to N bytes, a payload of N + 5 bytes
            // gives 5 data bytes.
            Data = new BinByteArray(payload.Length - CommandIdShort.GetSize()
                                                   - CommandType.GetSize()
                                                   - Serial.GetSize());
            Register(new IBinReadableWritable[] { CommandType, Serial, Data });
            Read(payload);
        }

        public GenericNanoSpyResponse(short commandId, string serial, EnumNanoSpyCommand type, byte[] data) : base(commandId)
        {
            CommandType = new BinEnumByte<EnumNanoSpyCommand>(type);
            Serial = new BinNanoSpySerial(serial);
            Data = new BinByteArray(data);

            Register(new IBinReadableWritable[] { CommandType, Serial, Data });
        }
    }
}

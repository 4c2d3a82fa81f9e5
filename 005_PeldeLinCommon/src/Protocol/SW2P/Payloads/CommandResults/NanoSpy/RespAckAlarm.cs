using PeldeLin.Binary;
using PeldeLin.Common.Enums;

namespace PeldeLin.Common.Protocol.SW2P.Payloads.CommandResults.NanoSpy
{
    /**
   * This class implements .<br/>
   * <pre>
   *      Unique identifier              2 bytes (unsigned)
   *      Command type                   1 bytes (unsigned)  -> 0xB2
   *      Modem serial number           10 bytes
   *      Relay serial number           10 bytes
   *      Probe serial number           16 bytes
   * ----------------------------------------------------------------  
   *          Answer
   *      Unique identifier              2 bytes (unsigned)
   *      Command type                   1 bytes (unsigned)  -> 0xB2
   *      Modem serial number           10 bytes
   *      Relay serial number           10 bytes
   *      Probe serial number           16 bytes
   *      Alarm identifier (not pb ?)    2 bytes
   *      Result                         1 byte
   * </pre>
   */

    public class RespAckAlarm : AbstractNanoSpyCommandResult
    {
        public BinUInt16 AlarmId { get; set; }

        public BinByte Result { get; set; }

        public RespAckAlarm(byte[] payloadBytes)
        {
            AlarmId = new BinUInt16();
            Result = new BinByte();

            Register(new IBinReadableWritable[] { AlarmId, Result });

            Read(payloadBytes);
        }

        public RespAckAlarm(short commandId, string modem, string relay, string serial) : base(commandId, EnumNanoSpyCommand.ACK_ALARM_FM, modem, relay, serial)
        {
            AlarmId = new BinUInt16();
            Result = new BinByte();

            Register(new IBinReadableWritable[] { AlarmId, Result });
        }
    }
}

using PeldeLin.Binary;
using PeldeLin.Common.Enums;
using PeldeLin.Common.Interfaces;

namespace PeldeLin.Common.Protocol.SW2P.Payloads.CommandResults.NanoSpy
{
    /**
   * This class implements .<br/>
   * <pre>
   *      Unique identifier            2 bytes (unsigned)
   *      Command type                 1 byte (unsigned)  -> 0xA6
   *      Modem serial number         10 bytes
   *      Relay serial number         10 bytes
   *      Probe serial number         16 bytes
   *-------------------------------------------------
   *        Answer
   *      Unique identifier            2 bytes (unsigned)
   *      Command type                 1 byte (unsigned)  -> 0xA6
   *      Modem serial number         10 bytes
   *      Relay serial number         10 bytes
   *      Probe serial number         16 bytes
   *      API status/failure code      1 byte (unsigned)
   *          Bit0-Bit2: led state :0=off,1=red, 2=Green, 3=Red&Green (orange)
   *          Bit3-Bit5: reserved
   *          Bit6: accedd right (0=readonly, 1=r/w)
   *          Bit7: Status degraded mode: (transitoire/4 parts)
   *              0b=Normal
   *              1b=Reduce Gauging Period: Battery OK
   *              10b=Tight Gauging Table Contiguous (Max 23 samples)
   *              11b=Heavily Reduced Table Contiguity ( Max 11 samples)
   *              100b=One reading/Gauging Period Maximum
   *      Manufacturing code           1 byte  (unsigned )
   *          Bit0: 1=Button enabled, 0=Button disabled, default value=1
   *          Bit1: Gauging results last index 0 is empty; default = 0
   *          Bit2: Reserved; default=0
   *          Bit3:
   *              0= Real Standard File structure with the right number of SF
   *              1= RFU0 Customer Specific File Structure Employed (B2 Modem SW rev 01.023.008 and Relay SW 1.13 only)
   *          Bit4-Bit7: Reserved
   * </pre>
   */

    public class RespReadStatus : AbstractNanoSpyCommandResult, IJsonable
    {
        public BinNanoSpyStatus Status { get; set; }
        public BinByte Free { get; set; }

        public RespReadStatus(byte[] payloadBytes)
        {
            Status = new BinNanoSpyStatus();
            Free = new BinByte();
            
            Register(new IBinReadableWritable[] { Status });

            Read(payloadBytes);
        }

        public RespReadStatus(short commandId, string modem, string relay, string serial) : base(commandId, EnumNanoSpyCommand.READ_STATUS, modem, relay, serial)
        {
            Status = new BinNanoSpyStatus();
            Free = new BinByte();

            Register(new IBinReadableWritable[] { Status });
        }

        public object Json
        {
            get { return new { buttonState = Status.DefaultButton.ToString(), dataFlashFull = Status.DefaultDataFlash.ToString(), v1GaugingResults = Status.DefaultGaugingTableV1Empty.ToString(), v2GaugingResults = Status.DefaultGaugingTableV2Empty.ToString(), batteryState = Status.DefaultLowBat.ToString(), ledState = Status.LedColor.ToString(), highSpeedCommunication = Status.ModeDegradedActive.ToString(), readOnMemory = Status.Rights.ToString() }; }
        }
    }
}

namespace PeldeLin.Common.Protocol.SW2P.Payloads.CommandResults.NanoSpy
{
    using PeldeLin.Binary;
    using PeldeLin.Common.Interfaces;

    /**
   * This class implements .<br/>
   * <pre>
   *      Unique identifier              2 bytes (unsigned)
   *      Command type                   1 bytes (unsigned)  -> 0x5B
   *      Modem serial number           10 bytes
   *      Relay serial number           10 bytes
   *      Probe serial number           16 bytes
   * ----------------------------------------------------------------  
   *          Answer
   *      Unique identifier              2 bytes (unsigned)
   *      Command type                   1 bytes (unsigned)  -> 0x5B
   *      Modem serial number           10 bytes
   *      Relay serial number           10 bytes
   *      Probe serial number           16 bytes
   *      Gauging Period                4 bytes (unsigned)
   *      Reporting Period              4 bytes (unsigned)
   *      Nano Probe status             2 bytes (unsigned)
   * </pre>
   */
    public class RespReadParameters : AbstractNanoSpyCommandResult, IJsonable
    {
        public BinUInt32 MeasuringPeriod { get; set; }

        public BinUInt32 DataloggingPeriod { get; set; }

        public BinNanoSpyStatus Status { get; set; }

        public BinUInt16 Free { get; set; }

        public RespReadParameters(byte[] payloadBytes)
        {
            MeasuringPeriod = new BinUInt32();
            DataloggingPeriod = new BinUInt32();
            Status = new BinNanoSpyStatus();

            // Registered after the common header in wire order: gauging period, reporting period,
            // status.
            Register(new IBinReadableWritable[] { MeasuringPeriod, DataloggingPeriod, Status });

            Read(payloadBytes);
        }

        public object Json
        {
            // Json keys differ from property names; each status flag is written via ToString under
            // its own key, e.g. DefaultLowBat as batteryState and ModeDegradedActive as
            // highSpeedCommunication.
            get { return new { measuringPeriod = MeasuringPeriod.Value.ToString(), dataloggingPeriod = DataloggingPeriod.Value.ToString(), buttonState = Status.DefaultButton.ToString(), dataFlashFull = Status.DefaultDataFlash.ToString(), v1GaugingResults = Status.DefaultGaugingTableV1Empty.ToString(), v2GaugingResults = Status.DefaultGaugingTableV2Empty.ToString(), batteryState = Status.DefaultLowBat.ToString(), ledState = Status.LedColor.ToString(), highSpeedCommunication = Status.ModeDegradedActive.ToString(), readOnMemory = Status.Rights.ToString() }; }
        }
    }
}

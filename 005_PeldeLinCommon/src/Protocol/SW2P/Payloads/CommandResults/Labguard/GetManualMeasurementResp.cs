/*
 * Holds a manual-measurement event as the registered body of a command result, decoded from a
 * payload or built from a single Measurement.
 */
using Labguard3Driver.Lg3CommunicationObjects.CustomTypes;
using PeldeLin.Common.Protocol.SW2P.Payloads.Messages.Labguard;
using PeldeLin.Binary;

namespace PeldeLin.Common.Protocol.SW2P.Payloads.CommandResults.Labguard
{
    public class GetManualMeasurementResp : AbstractCommandResult
    {
        public LabguardEventManualMeasurement EventManualMeasurement { get; set; }
        public GetManualMeasurementResp(byte[] payload) {
            EventManualMeasurement = new LabguardEventManualMeasurement();
            Register(
                EventManualMeasurement
            );
            Read(payload);
        }
        public GetManualMeasurementResp(short commandId, uint receiverSerial, uint transmitterSerial, Measurement measurement) : base(commandId) {
            // The measurement's date and its value, converted with ToFloat, go into one
            // BinLbgMeasure, and the third event argument is fixed at 0.
            EventManualMeasurement = new LabguardEventManualMeasurement(receiverSerial, transmitterSerial, 0, new BinLbgMeasure(measurement.Date, measurement.Value.ToFloat()));
            Register(
                EventManualMeasurement
            );
        }
    }
}

/*
 * Holds a ProbeMeasurementsWithInfo as the registered body of a command result, decoded from a
 * payload or built from serials, a channel and a list of measures. There is no constructor that
 * takes only a command id.
 */
using Labguard3Driver.Lg3CommunicationObjects.CustomTypes;
using PeldeLin.Binary;
using PeldeLin.Common.Protocol.SW2P.Payloads.Measures;
using System.Collections.Generic;

namespace PeldeLin.Common.Protocol.SW2P.Payloads.CommandResults.Labguard
{
    public class GetProbeMeasurementResp : AbstractCommandResult
    {
        public ProbeMeasurementsWithInfo ProbeMeasurementsWithInfo;
        public GetProbeMeasurementResp(byte[] payload) {
            ProbeMeasurementsWithInfo = new ProbeMeasurementsWithInfo();
            Register(
                ProbeMeasurementsWithInfo
            );
            base.Read(payload);
        }
        /// <summary>
        /// nbMeasures and measures are passed on as given, side by side; this constructor neither
        /// derives one from the other nor reads any bytes.
        /// </summary>
        public GetProbeMeasurementResp(
            short commandId,
            uint serialReceiver,
            uint serialTransmitter,
            byte channel,
            byte nbMeasures,
            List<BinLbgMeasure> measures
        ) : base (commandId)
        {
            ProbeMeasurementsWithInfo = new ProbeMeasurementsWithInfo(
                serialReceiver,
                serialTransmitter,
                channel,
                nbMeasures,
                measures
            );
            Register(
                ProbeMeasurementsWithInfo
            );
        }
    }
}

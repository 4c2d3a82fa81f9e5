/*
 * Holds a LabguardEventCertificate2 as the single registered body of a command result. The payload
 * constructor creates an empty event, registers it and then calls Read, so decoding targets the
 * registered event. The command-id constructor registers an empty event and reads nothing. The
 * third constructor builds the event from adjustage, calibration, validity and correction values.
 */
using Labguard3Driver.Lg3CommunicationObjects.CustomTypes;
using PeldeLin.Common.Binary.DeviceConfig;
using PeldeLin.Common.Protocol.SW2P.Payloads.Messages.Labguard;

namespace PeldeLin.Common.Protocol.SW2P.Payloads.CommandResults.Labguard
{
    public class GetCertificate2Resp : AbstractCommandResult
    {
        public LabguardEventCertificate2 LabguardEventCertificate2 { get; set; }

        /// <summary>
        /// Registers the event before Read, so the payload is decoded with it already in place; no
        /// command id is passed to the base here.
        /// </summary>
        public GetCertificate2Resp(byte[] payload) {
            LabguardEventCertificate2 = new LabguardEventCertificate2();
            Register(
                LabguardEventCertificate2
            );
            Read(payload);
        }

        public GetCertificate2Resp(short commandId) : base(commandId) {
            LabguardEventCertificate2 = new LabguardEventCertificate2();
            Register(
                LabguardEventCertificate2
            );
        }

        /// <summary>
        /// Builds a result to be sent from serial numbers and certificate values, without reading
        /// any bytes.
        /// </summary>
        public GetCertificate2Resp(
            short commandId,
            uint receiverSerial,
            uint transmitterSerial,
            uint probeSerial,
            AdjustageCertificate adjustageCertificate,
            CalibrationCertificate calibrationCertificate,
            CertificateValidity certificateValidity,
            bool correctionActivation
        ) : base(commandId)
        {
            LabguardEventCertificate2 = new LabguardEventCertificate2(
                receiverSerial,
                transmitterSerial,
                probeSerial,
                adjustageCertificate,
                calibrationCertificate,
                certificateValidity,
                correctionActivation
            );
            Register(
                LabguardEventCertificate2
            );
        }
    }
}

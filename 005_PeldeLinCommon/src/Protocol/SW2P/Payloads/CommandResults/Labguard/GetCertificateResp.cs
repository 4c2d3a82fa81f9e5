/*
 * Holds a LabguardEventCertificate as the registered body of a command result, built either from a
 * received payload or from a certificate and its date. Every constructor creates the event and
 * registers it, and only the payload constructor then calls Read.
 */
using Labguard3Driver.Lg3CommunicationObjects.CustomTypes;
using PeldeLin.Common.Protocol.SW2P.Payloads.Messages.Labguard;
using System;

namespace PeldeLin.Common.Protocol.SW2P.Payloads.CommandResults.Labguard
{
    public class GetCertificateResp : AbstractCommandResult
    {
        public LabguardEventCertificate LabguardEventCertificate { get; set; }
        public GetCertificateResp(byte[] payload) {
            LabguardEventCertificate = new LabguardEventCertificate();
            Register(
                LabguardEventCertificate
            );
            base.Read(payload);
        }

        public GetCertificateResp(short commandId) : base(commandId) {
            LabguardEventCertificate = new LabguardEventCertificate();
            Register(
                LabguardEventCertificate
            );
        }

        /// <summary>
        /// Builds the event from the three serial numbers, the certificate and its date for a
        /// result to be sent, without reading any bytes.
        /// </summary>
        public GetCertificateResp(
            short commandId,
            uint receiverSerial,
            uint transmitterSerial,
            uint probeSerialNumber,
            Certificate certificate,
            DateTime date) : base(commandId)
        {
            LabguardEventCertificate = new LabguardEventCertificate(
                receiverSerial,
                transmitterSerial,
                probeSerialNumber,
                certificate,
                date
            );
            Register(
                LabguardEventCertificate
            );
        }
    }
}

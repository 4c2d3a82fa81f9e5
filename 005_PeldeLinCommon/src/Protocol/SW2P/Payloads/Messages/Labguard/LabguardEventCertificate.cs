/*
 * Wraps a BinLbgCertificate as a Labguard message together with a timestamp and the probe's 32-bit
 * serial. Values come either from a driver Certificate plus a DateTime, with the receiver and
 * transmitter serials going to the MessageLabguard base, or from raw bytes. All three constructors
 * register Certificate, Date and ProbeSerialNumber in that order.
 */
using Labguard3Driver.Lg3CommunicationObjects.CustomTypes;
using PeldeLin.Binary;
using PeldeLin.Common.Protocol.SW2P.Payloads.Messages.Labguard;
using System;

namespace PeldeLin.Common.Protocol.SW2P.Payloads.Messages.Labguard
{
    public class LabguardEventCertificate : MessageLabguard
    {
        public BinLbgCertificate Certificate { get; set; }
        public BinDateTime Date { get; set; }
        public BinUInt32 ProbeSerialNumber { get; set; }

        public LabguardEventCertificate()
        {
            Certificate = new BinLbgCertificate();
            Date = new BinDateTime();
            ProbeSerialNumber = new BinUInt32();

            RegisterAll();
        }

        public LabguardEventCertificate(uint serialReceiver, uint serialTransmitter, uint probeSerialNumber, Certificate certificate, DateTime date) : base(serialReceiver, serialTransmitter)
        {

            Certificate = new BinLbgCertificate(certificate);
            Date = new BinDateTime(date);
            ProbeSerialNumber = new BinUInt32(probeSerialNumber);

            RegisterAll();
        }

        /// <summary>
        /// Fields are default-built and registered before Read receives the data, the same sequence
        /// BinLbgCertificate uses for its own parsing.
        /// </summary>
        public LabguardEventCertificate(byte[] data)
        {
            Certificate = new BinLbgCertificate();
            Date = new BinDateTime();
            ProbeSerialNumber = new BinUInt32();

            RegisterAll();

            Read(data);
        }

        private void RegisterAll()
        {
            Register(Certificate, Date, ProbeSerialNumber);
        }
    }
}

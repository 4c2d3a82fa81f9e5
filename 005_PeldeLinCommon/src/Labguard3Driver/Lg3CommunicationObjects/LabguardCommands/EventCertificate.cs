/*
 * Holds, for one probe serial number, an editable and a read-only certificate and a date. Every
 * member starts filled, with the date set to the one for a CTime of 0.
 */
using Labguard3Driver.Lg3CommunicationObjects.CustomTypes;
using Labguard3Driver.Lg3CommunicationObjects.Misc;

using System;

namespace Labguard3Driver.Lg3CommunicationObjects.LabguardCommands {
    public class EventCertificate : CommandCommon, ICommand, IStructuredCommand {
        public uint ProbeSerialNumber { get; set; }
        public Certificate Certificate { get; set; } = new Certificate();
        public CertificateReadOnly CertificateReadOnly { get; set; } = new CertificateReadOnly();
        public DateTime Date { get; set; } = CTimeConverter.ConvertCTime(0);
    }
}

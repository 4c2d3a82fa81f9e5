/*
 * Holds a transmitter configuration and its read-only part, plus a date. Each member starts
 * filled, and the date starts as the value for CTime 0.
 */
using System;
using Labguard3Driver.Lg3CommunicationObjects.CustomTypes;
using Labguard3Driver.Lg3CommunicationObjects.Misc;

namespace Labguard3Driver.Lg3CommunicationObjects.LabguardCommands {
    public class EventTransmitterConfiguration : CommandCommon, ICommand, IStructuredCommand {
        public TransmitterConfiguration Configuration { get; set; } = new TransmitterConfiguration();
        public DateTime Date { get; set; } = CTimeConverter.ConvertCTime(0);
        public TransmitterConfigReadOnly ReadOnlyConfiguration { get; set; } = new TransmitterConfigReadOnly();
    }
}

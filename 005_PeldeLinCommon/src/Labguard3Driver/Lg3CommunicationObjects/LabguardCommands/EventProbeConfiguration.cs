/*
 * Holds a probe configuration, its factory parameters and its read-only part, plus a date. The
 * date starts at the one for CTime 0, and every member starts as a new default instance.
 */
using System;
using Labguard3Driver.Lg3CommunicationObjects.CustomTypes;
using Labguard3Driver.Lg3CommunicationObjects.Misc;

namespace Labguard3Driver.Lg3CommunicationObjects.LabguardCommands {
    public class EventProbeConfiguration : CommandCommon, ICommand, IStructuredCommand {
        public ProbeConfiguration Configuration { get; set; } = new ProbeConfiguration();
        public DateTime Date { get; set; } = CTimeConverter.ConvertCTime(0);
        public ProbeFactoryParameters FactoryParameters { get; set; } = new ProbeFactoryParameters();
        public ProbeConfigurationReadOnly ReadOnlyConfiguration { get; set; } = new ProbeConfigurationReadOnly();
    }
}

/*
 * Holds a structured command's input and output offsets and a start date that defaults to CTime 0
 * as converted by CTimeConverter. It also holds a log type that defaults to probe measurements,
 * channel 1 and a command id.
 */
using Labguard3Driver.Lg3CommunicationObjects.CustomTypes;
using Labguard3Driver.Lg3CommunicationObjects.Misc;
using System;

namespace Labguard3Driver.Lg3CommunicationObjects.LabguardCommands
{
  public class SetReadIndex : CommandCommon, ICommand, ICommandId, IHasInputChannel, IStructuredCommand
  {
    public ushort InputOffset { get; set; }
    public ushort OutputOffset { get; set; }
    public uint CommandId { get; set; }
    public DateTime InputDate { get; set; } = CTimeConverter.ConvertCTime(0);
    public LogType InputLogType { get; set; } = LogType.ProbeMeasurements;
    public byte InputChannel { get; set; } = 1;
  }
}

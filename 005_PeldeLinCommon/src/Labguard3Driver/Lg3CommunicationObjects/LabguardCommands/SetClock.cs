/*
 * Carries a clock value to send with a synchronize flag, plus the old and new clocks that come
 * back, all as plain properties with no frame methods overridden. Each clock setter relabels the
 * value as UTC without shifting it, so callers need to pass times that already are UTC.
 */
using Labguard3Driver.Lg3CommunicationObjects.Misc;
using System;

namespace Labguard3Driver.Lg3CommunicationObjects.LabguardCommands
{
  public class SetClock : CommandCommon, ICommand, ICommandId, IStructuredCommand
  {
    private const byte SynchorizeFlag = 1;
    /// <summary>
    /// The default is the current UTC time sent through ConvertToCTime and back through
    /// ConvertCTime, so it matches what a round trip through the CTime form yields.
    /// </summary>
    private DateTime inputClock = CTimeConverter.ConvertCTime(CTimeConverter.ConvertToCTime(DateTime.UtcNow));
    private DateTime outputNewClock = CTimeConverter.ConvertCTime(0);
    private DateTime outputOldClock = CTimeConverter.ConvertCTime(0);
    public byte Flag { get; set; } = SynchorizeFlag;

    public SetClock() { }

    public SetClock(bool sync, DateTime clock)
    {
      Flag = (byte)(sync ? 1 : 0);
      // Assigns the field directly, so unlike the InputClock setter this keeps whatever Kind the
      // caller's DateTime already had.
      this.inputClock = clock;
    }

    public DateTime InputClock
    {
      get
      {
        return inputClock;
      }
      set
      {
        inputClock = value;
        inputClock = DateTime.SpecifyKind(inputClock, DateTimeKind.Utc);
      }
    }
    public bool InputSync
    {
      // Only a flag of exactly 1 reads as true; any other byte value reads as false.
      get { return Flag == SynchorizeFlag; }
      set { Flag = (byte)(value ? 1 : 0); }
    }
    public DateTime OutputNewClock
    {
      get
      {
        return outputNewClock;
      }
      set
      {
        outputNewClock = value;
        outputNewClock = DateTime.SpecifyKind(outputNewClock, DateTimeKind.Utc);
      }
    }
    public DateTime OutputOldClock
    {
      get
      {
        return outputOldClock;
      }
      set
      {
        outputOldClock = value;
        outputOldClock = DateTime.SpecifyKind(outputOldClock, DateTimeKind.Utc);
      }
    }
    public uint CommandId { get; set; }
  }
}

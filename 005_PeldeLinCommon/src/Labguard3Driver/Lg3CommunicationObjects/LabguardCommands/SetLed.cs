/*
 * Packs LED settings into a 6-byte bit-packed request and reads them back, and handles a 5-byte
 * reply of a status byte and a command id. Both colors default to PURPLE and both flags to true.
 */
using Labguard3Driver.Lg3CommunicationObjects.CustomTypes;
using Labguard3Driver.Lg3CommunicationObjects.Misc;
using System;
using System.Text;

namespace Labguard3Driver.Lg3CommunicationObjects.LabguardCommands
{
  public class SetLed : CommandCommon, ICommand, ICommandId
  {
    /// <summary>
    /// The request needs 41 bits: two flags at bits 0 and 1, a 4-bit back color at 2 to 5, a 3-bit
    /// system color at 6 to 8 and the 32-bit command id at 9 to 40. Five bytes would be too few, so
    /// 6 are used.
    /// </summary>
    public override ushort InputSize { get; } = 6;
    public override ushort OutputSize { get; } = 5;

    public bool ActiveTest { get; set; } = true;
    public LedColor BackColor { get; set; } = LedColor.PURPLE;
    public bool Headup { get; set; } = true;
    public LedColor SysColor { get; set; } = LedColor.PURPLE;

    public override byte[] GetBytesFromInput()
    {
      var frame = new byte[InputSize];
      frame = CustomBitConverter.SetValue(frame, ActiveTest, 0);
      frame = CustomBitConverter.SetValue(frame, Headup, 1);
      frame = CustomBitConverter.SetValue(frame, (byte)BackColor, 2, 4);
      frame = CustomBitConverter.SetValue(frame, (byte)SysColor, 6, 3);
      frame = CustomBitConverter.SetValue(frame, CommandId, 9);
      return frame;
    }

    public override byte[] GetBytesFromOutput()
    {
      var frame = new byte[OutputSize];
      // Copies just the first byte of the short status, which is the low byte on a little-endian
      // host.
      System.Buffer.BlockCopy(BitConverter.GetBytes((short)StatusCommand), 0, frame, 0, 1);
      System.Buffer.BlockCopy(BitConverter.GetBytes(CommandId), 0, frame, 1, 4);
      return frame;
    }

    public override void GetInputFromBytes(byte[] frame)
    {
      ActiveTest = CustomBitConverter.ToBoolean(frame, 0);
      Headup = CustomBitConverter.ToBoolean(frame, 1);
      // The 4-bit field gives values 0 to 15 and the 3-bit one gives 0 to 7; each is cast to
      // LedColor without a range check.
      BackColor = (LedColor)(int)CustomBitConverter.ToByte(frame, 2, 4);
      SysColor = (LedColor)(int)CustomBitConverter.ToByte(frame, 6, 3);
      CommandId = CustomBitConverter.ToUInt32(frame, 9, 32);
    }

    public override void GetOutputFromBytes(byte[] frame)
    {
      StatusCommand = (StatusCommand)frame[0];
      CommandId = BitConverter.ToUInt32(frame, 1);
    }

    public uint CommandId { get; set; }
  }
}

/*
 * Packs a single config-mode flag and a command id into a 5-byte request, and a status byte plus
 * command id into a 5-byte reply, with matching readers for both. The offsets passed to
 * CustomBitConverter are bit positions, since a byte offset of 8 would lie past the 5-byte frame.
 */
using Labguard3Driver.Lg3CommunicationObjects.CustomTypes;
using Labguard3Driver.Lg3CommunicationObjects.Misc;
using System;

namespace Labguard3Driver.Lg3CommunicationObjects.LabguardCommands
{
  public class SetDigiMode : CommandCommon, ICommand, ICommandId
  {
    public override ushort InputSize { get; } = 5;
    public override ushort OutputSize { get; } = 5;

    public bool InputConfigMode { get; set; }

    public override byte[] GetBytesFromInput()
    {
      var frame = new byte[InputSize];
      // The flag takes bit 0, bits 1 to 7 stay zero, and the 32-bit command id fills bits 8 to 39,
      // exactly 5 bytes.
      frame = CustomBitConverter.SetValue(frame, InputConfigMode, 0);
      frame = CustomBitConverter.SetValue(frame, CommandId, 8);
      return frame;
    }

    public override byte[] GetBytesFromOutput()
    {
      var frame = new byte[OutputSize];
      frame = CustomBitConverter.SetValue(frame, (byte)StatusCommand, 0);
      frame = CustomBitConverter.SetValue(frame, CommandId, 8);
      return frame;
    }

    public override void GetInputFromBytes(byte[] frame)
    {
      InputConfigMode = CustomBitConverter.ToBoolean(frame, 0);
      CommandId = CustomBitConverter.ToUInt32(frame, 8);
    }

    public override void GetOutputFromBytes(byte[] frame)
    {
      StatusCommand = (StatusCommand)frame[0];
      // Byte offset 1 here is the same position as the bit offset 8 used by GetBytesFromOutput.
      CommandId = BitConverter.ToUInt32(frame, 1);
    }

    public uint CommandId { get; set; }
  }
}

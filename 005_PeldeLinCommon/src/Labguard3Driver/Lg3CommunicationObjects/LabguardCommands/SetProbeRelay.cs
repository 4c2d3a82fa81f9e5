/*
 * Packs a relay on/off value for a channel into a 5-byte request and reads it back, and handles a
 * 5-byte reply. The input value defaults to true while the channel defaults to 0, unlike the other
 * channel commands here, which start at 1.
 */
using Labguard3Driver.Lg3CommunicationObjects.CustomTypes;
using Labguard3Driver.Lg3CommunicationObjects.Misc;
using System;
using System.Text;

namespace Labguard3Driver.Lg3CommunicationObjects.LabguardCommands
{
  public class SetProbeRelay : CommandCommon, ICommand, ICommandId, IHasInputChannel
  {
    public override ushort InputSize { get; } = 5;
    public override ushort OutputSize { get; } = 5;

    public byte InputChannel { get; set; }
    public bool InputValue { get; set; } = true;

    public override byte[] GetBytesFromInput()
    {
      var frame = new byte[InputSize];
      // The channel keeps 7 bits (0 to 127) so the relay value fits in bit 7 of the same byte; the
      // command id then fills bits 8 to 39.
      frame = CustomBitConverter.SetValue(frame, InputChannel, 0, 7);
      frame = CustomBitConverter.SetValue(frame, InputValue, 7);
      frame = CustomBitConverter.SetValue(frame, CommandId, 8);
      return frame;
    }

    public override byte[] GetBytesFromOutput()
    {
      var frame = new byte[OutputSize];
      System.Buffer.BlockCopy(BitConverter.GetBytes((short)StatusCommand), 0, frame, 0, 1);
      System.Buffer.BlockCopy(BitConverter.GetBytes(CommandId), 0, frame, 1, 4);
      return frame;
    }

    public override void GetInputFromBytes(byte[] frame)
    {
      InputChannel = CustomBitConverter.ToByte(frame, 0, 7);
      InputValue = CustomBitConverter.ToBoolean(frame, 7);
      CommandId = CustomBitConverter.ToUInt32(frame, 8, 32);
    }

    public override void GetOutputFromBytes(byte[] frame)
    {
      StatusCommand = (StatusCommand)frame[0];
      // Bit 8 is byte 1, where GetBytesFromOutput copies the command id after the status byte.
      CommandId = CustomBitConverter.ToUInt32(frame, 8, 32);
    }

    public uint CommandId { get; set; }
  }
}

/*
 * Serializes an LCD content description into a 27-byte bit-packed request and reads it back, and
 * handles a 5-byte reply of one status byte and a command id. The request packs two test flags, a
 * name and a unit text, a 6-bit channel, a value, an RSSI, a 3-bit battery level and eleven
 * one-bit indicators, and ends with the command id. The writer and reader use the same bit
 * offsets, so moving one field means changing it in both methods.
 */
using Labguard3Driver.Lg3CommunicationObjects.CustomTypes;
using Labguard3Driver.Lg3CommunicationObjects.Misc;
using System;
using System.Text;

namespace Labguard3Driver.Lg3CommunicationObjects.LabguardCommands
{
  public class SetLcd : CommandCommon, ICommand, ICommandId
  {
    public override ushort InputSize { get; } = 27;
    public override ushort OutputSize { get; } = 5;

    public bool ActiveTest { get; set; } = true;
    /// <summary>
    /// Content is dereferenced by every step of both input methods, so it must not be set to null
    /// before they run.
    /// </summary>
    public LCDContent Content { get; set; } = new LCDContent();
    public bool DisplayAll { get; set; } = true;

    public override byte[] GetBytesFromInput()
    {
      var frame = new byte[InputSize];
      frame = CustomBitConverter.SetValue(frame, ActiveTest, 0);
      frame = CustomBitConverter.SetValue(frame, DisplayAll, 1);
      // Name is padded with NUL characters up to 11, so shorter names fill the 88-bit field of 11
      // bytes; PadRight does not shorten longer names.
      frame = CustomBitConverter.SetValue(frame, Content.Name.PadRight(11, '\0'), 2, 88);
      // Unit is padded the same way to 6 characters for its 48-bit field from bit 90, right after
      // the name's bits 2 to 89.
      frame = CustomBitConverter.SetValue(frame, Content.Unit.PadRight(6, '\0'), 90, 48);
      // The channel keeps only 6 bits, bits 138 to 143, so channel numbers above 63 cannot be
      // represented.
      frame = CustomBitConverter.SetValue(frame, (byte)Content.Channel, 138, 6);
      frame = CustomBitConverter.SetValue(frame, Content.Value, 158);
      frame = CustomBitConverter.SetValue(frame, Content.Rssi, 161);
      // The battery level gets 3 bits, so enum values 0 to 7 fit.
      frame = CustomBitConverter.SetValue(frame, (byte)Content.BatteryLevel, 164, 3);
      // Each indicator from Ethernet through MemoryFull takes one bit, at bits 167 to 177.
      frame = CustomBitConverter.SetValue(frame, Content.Ethernet, 167);
      frame = CustomBitConverter.SetValue(frame, Content.Usb, 168);
      frame = CustomBitConverter.SetValue(frame, Content.MainSupply, 169);
      frame = CustomBitConverter.SetValue(frame, Content.Pause, 170);
      frame = CustomBitConverter.SetValue(frame, Content.Play, 171);
      frame = CustomBitConverter.SetValue(frame, Content.Down, 172);
      frame = CustomBitConverter.SetValue(frame, Content.Up, 173);
      frame = CustomBitConverter.SetValue(frame, Content.Cycle, 174);
      frame = CustomBitConverter.SetValue(frame, Content.Probe, 175);
      frame = CustomBitConverter.SetValue(frame, Content.Certificate, 176);
      frame = CustomBitConverter.SetValue(frame, Content.MemoryFull, 177);
      // The command id starts at bit 178; as 32 bits it ends at bit 209, inside the 216 bits of
      // the 27-byte frame.
      frame = CustomBitConverter.SetValue(frame, CommandId, 178);
      return frame;
    }

    public override byte[] GetBytesFromOutput()
    {
      var frame = new byte[OutputSize];
      // Only the first byte of the two-byte status is copied, which is the low byte on a
      // little-endian host; the command id follows in bytes 1 to 4.
      System.Buffer.BlockCopy(BitConverter.GetBytes((short)StatusCommand), 0, frame, 0, 1);
      System.Buffer.BlockCopy(BitConverter.GetBytes(CommandId), 0, frame, 1, 4);
      return frame;
    }

    public override void GetInputFromBytes(byte[] frame)
    {
      ActiveTest = CustomBitConverter.ToBoolean(frame, 0);
      DisplayAll = CustomBitConverter.ToBoolean(frame, 1);
      // Name and Unit are read back from the same bit ranges the writer filled.
      Content.Name = CustomBitConverter.ToString(frame, 2, 88);
      Content.Unit = CustomBitConverter.ToString(frame, 90, 48);
      Content.Channel = CustomBitConverter.ToByte(frame, 138, 6);
      Content.Value = CustomBitConverter.ToLg3Float(frame, 158);
      Content.Rssi = CustomBitConverter.ToByte(frame, 161);
      // The 3-bit value is cast to BatteryLevel without a range check, so any of 0 to 7 is
      // accepted.
      Content.BatteryLevel = (BatteryLevel)(int)CustomBitConverter.ToByte(frame, 164, 3);
      Content.Ethernet = CustomBitConverter.ToBoolean(frame, 167);
      Content.Usb = CustomBitConverter.ToBoolean(frame, 168);
      Content.MainSupply = CustomBitConverter.ToBoolean(frame, 169);
      Content.Pause = CustomBitConverter.ToBoolean(frame, 170);
      Content.Play = CustomBitConverter.ToBoolean(frame, 171);
      Content.Down = CustomBitConverter.ToBoolean(frame, 172);
      Content.Up = CustomBitConverter.ToBoolean(frame, 173);
      Content.Cycle = CustomBitConverter.ToBoolean(frame, 174);
      Content.Probe = CustomBitConverter.ToBoolean(frame, 175);
      Content.Certificate = CustomBitConverter.ToBoolean(frame, 176);
      Content.MemoryFull = CustomBitConverter.ToBoolean(frame, 177);
      // Reads 32 bits from bit 178, where GetBytesFromInput put the command id.
      CommandId = CustomBitConverter.ToUInt32(frame, 178, 32);
    }

    public override void GetOutputFromBytes(byte[] frame)
    {
      StatusCommand = (StatusCommand)frame[0];
      // Byte offset 1 is bit 8, where the reply's command id begins after the status byte.
      CommandId = BitConverter.ToUInt32(frame, 1);
    }

    public uint CommandId { get; set; }
  }
}

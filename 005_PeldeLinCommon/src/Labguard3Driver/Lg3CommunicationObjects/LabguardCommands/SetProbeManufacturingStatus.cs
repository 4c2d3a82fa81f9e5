/*
 * Encodes manufacturing infos for one channel into a 14-byte request and decodes them, and handles
 * a 5-byte reply of a status byte and a command id. The date travels as a 32-bit CTime made by
 * CTimeConverter and is turned back into a DateTime when read.
 */
using Labguard3Driver.Lg3CommunicationObjects.CustomTypes;
using Labguard3Driver.Lg3CommunicationObjects.Misc;
using System;

namespace Labguard3Driver.Lg3CommunicationObjects.LabguardCommands
{
  public class SetProbeManufacturingStatus : CommandCommon, ICommand, ICommandId, IHasInputChannel
  {
    public override ushort InputSize { get; } = 14;
    public override ushort OutputSize { get; } = 5;

    public ManufacturingInfos InputManufacturingInfos { get; set; } = new ManufacturingInfos();
    public byte InputChannel { get; set; } = 1;

    public override byte[] GetBytesFromInput()
    {
      var frame = new byte[InputSize];
      // The channel is a whole byte at byte 0. The layout then runs status at bit 8, date at bits
      // 16 to 47, test bench id at 48 to 79 and command id at 80 to 111, filling the 112 bits of
      // 14 bytes exactly.
      frame[0] = InputChannel;
      frame = CustomBitConverter.SetValue(frame, InputManufacturingInfos.Status, 8);
      frame = CustomBitConverter.SetValue(frame, CTimeConverter.ConvertToCTime(InputManufacturingInfos.Date), 16);
      frame = CustomBitConverter.SetValue(frame, InputManufacturingInfos.TestBenchId, 48);
      frame = CustomBitConverter.SetValue(frame, CommandId, 80);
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
      InputChannel = frame[0];
      InputManufacturingInfos.Status = CustomBitConverter.ToByte(frame, 8, 8);
      // Byte offset 2 is the same place as bit 16, where the writer put the CTime date.
      var d = BitConverter.ToUInt32(frame, 2);
      InputManufacturingInfos.Date = CTimeConverter.ConvertCTime(d);
      InputManufacturingInfos.TestBenchId = CustomBitConverter.ToUInt32(frame, 48);
      CommandId = CustomBitConverter.ToUInt32(frame, 80);
    }

    public override void GetOutputFromBytes(byte[] frame)
    {
      StatusCommand = (StatusCommand)frame[0];
      // Bit 8 is byte 1, just after the status byte.
      CommandId = CustomBitConverter.ToUInt32(frame, 8);
    }

    public uint CommandId { get; set; }
  }
}

/*
 * Encodes manufacturing infos into a 13-byte request and decodes them, and handles a 5-byte reply.
 * It uses the layout of SetProbeManufacturingStatus without the leading channel byte, so every
 * field sits 8 bits earlier than there.
 */
using Labguard3Driver.Lg3CommunicationObjects.CustomTypes;
using Labguard3Driver.Lg3CommunicationObjects.Misc;
using System;

namespace Labguard3Driver.Lg3CommunicationObjects.LabguardCommands
{
  public class SetProductManufacturingStatus : CommandCommon, ICommand, ICommandId
  {
    public override ushort InputSize { get; } = 13;
    public override ushort OutputSize { get; } = 5;
    public uint CommandId { get; set; }
    public ManufacturingInfos InputManufacturingInfos { get; set; } = new ManufacturingInfos();

    public override byte[] GetBytesFromInput()
    {
      var frame = new byte[InputSize];
      // Status takes byte 0, the 32-bit CTime date bits 8 to 39, the test bench id bits 40 to 71
      // and the command id bits 72 to 103, filling 13 bytes exactly.
      frame = CustomBitConverter.SetValue(frame, InputManufacturingInfos.Status, 0);
      frame = CustomBitConverter.SetValue(frame, CTimeConverter.ConvertToCTime(InputManufacturingInfos.Date), 8);
      frame = CustomBitConverter.SetValue(frame, InputManufacturingInfos.TestBenchId, 40);
      frame = CustomBitConverter.SetValue(frame, CommandId, 72);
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
      InputManufacturingInfos.Status = CustomBitConverter.ToByte(frame, 0);
      // Byte offset 1 is the bit 8 where the date was written.
      var d = BitConverter.ToUInt32(frame, 1);
      InputManufacturingInfos.Date = CTimeConverter.ConvertCTime(d);
      InputManufacturingInfos.TestBenchId = CustomBitConverter.ToUInt32(frame, 40);
      CommandId = CustomBitConverter.ToUInt32(frame, 72);
    }

    public override void GetOutputFromBytes(byte[] frame)
    {
      StatusCommand = (StatusCommand)frame[0];
      CommandId = BitConverter.ToUInt32(frame, 1);
    }
  }
}

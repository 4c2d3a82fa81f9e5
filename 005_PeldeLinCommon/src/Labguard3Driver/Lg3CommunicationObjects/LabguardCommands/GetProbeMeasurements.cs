using System;
using System.Collections.Generic;
using Labguard3Driver.Lg3CommunicationObjects.CustomTypes;
using Labguard3Driver.Lg3CommunicationObjects.Misc;

namespace Labguard3Driver.Lg3CommunicationObjects.LabguardCommands
{
  public class GetProbeMeasurements : CommandCommon, ICommand, ICommandId, IHasInputChannel
  {
    #region properties
    public uint CommandId { get; set; }
    public byte InputChannel { get; set; } = 1;
    public ushort Start { get; set; }
    public ushort Last { get; set; }
    public MeasurementRequestType RequestType { get; set; }
    public List<Measurement> Measurements { get; set; } = new List<Measurement>();
    public override ushort CountSize { get; } = 2;
    public override ushort ElementSize { get; } = 56;
    public override ushort InputSize { get; } = 10;
    public override ushort OutputSize { get; } = 7;
    #endregion

    #region public methods
    public override byte[] GetBytesFromInput()
    {
      var bytes = new byte[InputSize];
      bytes = CustomBitConverter.SetValue(bytes, CommandId, 0);
      bytes = CustomBitConverter.SetValue(bytes, InputChannel, 32);
      bytes = CustomBitConverter.SetValue(bytes, Start, 40);
      bytes = CustomBitConverter.SetValue(bytes, Last, 56);
      bytes = CustomBitConverter.SetValue(bytes, (byte)RequestType, 72);
      return bytes;
    }

    public override void GetInputFromBytes(byte[] frame)
    {
      CommandId = BitConverter.ToUInt32(frame, 0);
      InputChannel = frame[4];
      Start = BitConverter.ToUInt16(frame, 5);
      Last = BitConverter.ToUInt16(frame, 7);
      RequestType = (MeasurementRequestType)frame[9];
    }

    public override byte[] GetBytesFromOutput()
    {
      var bytes = new byte[OutputSize + Measurements.Count * ElementSize / 8];
      bytes = CustomBitConverter.SetValue(bytes, (byte)StatusCommand, 0);
      bytes = CustomBitConverter.SetValue(bytes, CommandId, 8);
      bytes = CustomBitConverter.SetValue(bytes, (ushort)Measurements.Count, 40);
      var p = 56;
      foreach (var measurement in Measurements)
      {
        bytes = CustomBitConverter.SetValue(bytes, measurement, p);
        p += ElementSize;
      }
      return bytes;
    }

    public override void GetOutputFromBytes(byte[] frame)
    {
      StatusCommand = (StatusCommand)frame[0];
      CommandId = BitConverter.ToUInt32(frame, 1);
      var count = BitConverter.ToUInt16(frame, 5);
      Measurements = new List<Measurement>();
      for (var i = 0; i < count; i++)
      {
        Measurements.Add(CustomBitConverter.ToMeasurement(frame, 56 + i * ElementSize));
      }
    }

    public override string GetInputData() => InputChannel + " " + Start + " " + Last + " " + RequestType;
    public override string GetOutputData() => Measurements.Count + " measurements";
    public override string ToString() => GetInputData();
    #endregion
  }
}

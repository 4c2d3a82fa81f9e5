using System;
using System.Collections.Generic;
using Labguard3Driver.Lg3CommunicationObjects.CustomTypes;
using Labguard3Driver.Lg3CommunicationObjects.Misc;

namespace Labguard3Driver.Lg3CommunicationObjects.LabguardCommands
{
  public class EventVersion : CommandCommon, ICommand
  {
    #region properties
    public FactoryParameters Infos { get; set; } = new FactoryParameters();
    public FirmwareInfos Firmware { get; set; } = new FirmwareInfos();
    public byte NumberOfConnectedProbes { get; set; }
    public List<ProbeIdentity> ProbeIdentities { get; set; } = new List<ProbeIdentity>();
    public DateTime OutputDate { get; set; } = CTimeConverter.ConvertCTime(0);
    public override ushort CountSize { get; } = 1;
    public override ushort ElementSize { get; } = 64;
    public override ushort InputSize { get; } = 13;
    public override ushort OutputSize { get; } = 5;
    #endregion

    #region public methods
    public override byte[] GetBytesFromInput()
    {
      var bytes = new byte[InputSize + ProbeIdentities.Count * ElementSize / 8];
      bytes = CustomBitConverter.SetValue(bytes, (ushort)Infos.ProductCode, 0);
      bytes = CustomBitConverter.SetValue(bytes, Infos.SerialNumber, 16);
      bytes = CustomBitConverter.SetValue(bytes, Firmware.Major, 48);
      bytes = CustomBitConverter.SetValue(bytes, Firmware.Minor, 56);
      bytes = CustomBitConverter.SetValue(bytes, Firmware.Build, 64);
      bytes = CustomBitConverter.SetValue(bytes, Firmware.Protocol, 80);
      bytes = CustomBitConverter.SetValue(bytes, (byte)ProbeIdentities.Count, 96);
      var p = 104;
      foreach (var probe in ProbeIdentities)
      {
        bytes = CustomBitConverter.SetValue(bytes, probe.Channel, p);
        bytes = CustomBitConverter.SetValue(bytes, probe.DataVersion, p + 8);
        bytes = CustomBitConverter.SetValue(bytes, (ushort)probe.ProductCode, p + 16);
        bytes = CustomBitConverter.SetValue(bytes, probe.SerialNumber, p + 32);
        p += ElementSize;
      }
      return bytes;
    }

    public override byte[] GetBytesFromOutput()
    {
      var bytes = new byte[OutputSize];
      bytes[0] = (byte)StatusCommand;
      Buffer.BlockCopy(BitConverter.GetBytes(CTimeConverter.ConvertToCTime(DateTime.UtcNow)), 0, bytes, 1, 4);
      return bytes;
    }

    public override void GetInputFromBytes(byte[] frame)
    {
      Infos = new FactoryParameters { ProductCode = (ProductCode)CustomBitConverter.ToUInt16(frame, 0), SerialNumber = CustomBitConverter.ToUInt32(frame, 16) };
      Firmware = new FirmwareInfos { Major = frame[6], Minor = frame[7], Build = BitConverter.ToUInt16(frame, 8), Protocol = BitConverter.ToUInt16(frame, 10) };
      NumberOfConnectedProbes = frame[12];
      ProbeIdentities = new List<ProbeIdentity>();
      var p = 104;
      for (var i = 0; i < NumberOfConnectedProbes; i++)
      {
        ProbeIdentities.Add(new ProbeIdentity
        {
          Channel = CustomBitConverter.ToByte(frame, p),
          DataVersion = CustomBitConverter.ToByte(frame, p + 8),
          ProductCode = (ProductCode)CustomBitConverter.ToUInt16(frame, p + 16),
          SerialNumber = CustomBitConverter.ToUInt32(frame, p + 32)
        });
        p += ElementSize;
      }
    }

    public override void GetOutputFromBytes(byte[] frame)
    {
      StatusCommand = (StatusCommand)frame[0];
      OutputDate = CTimeConverter.ConvertCTime(CustomBitConverter.ToUInt32(frame, 8));
    }

    public override string GetInputData() => Infos.ProductCode + " " + Infos.SerialNumber + " " + Firmware.Firmware + "; " + ProbeIdentities.Count + " Probes";
    public override string GetOutputData() => OutputDate.ToString();
    public override string ToString() => GetInputData();
    #endregion
  }
}

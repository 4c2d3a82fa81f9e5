using System;
using System.Collections.Generic;
using Labguard3Driver.Lg3CommunicationObjects.CustomTypes;
using Labguard3Driver.Lg3CommunicationObjects.Misc;

namespace Labguard3Driver.Lg3CommunicationObjects.LabguardCommands
{
  // Réponse au format de EventStatus, précédée de StatusCommand et CommandId
  public class GetTransmitterStatus : CommandCommon, ICommand, ICommandId
  {
    #region properties
    public uint CommandId { get; set; }
    public List<ProbeEventStatus> ProbeStatus { get; set; } = new List<ProbeEventStatus>();
    public TransmitterEventStatus TransmitterStatus { get; set; } = new TransmitterEventStatus();
    public override ushort CountSize { get; } = 1;
    public override ushort ElementSize { get; } = 103;
    public override ushort InputSize { get; } = 4;
    public override ushort OutputSize { get; } = 10;
    #endregion

    #region public methods
    public override byte[] GetBytesFromInput() => BitConverter.GetBytes(CommandId);

    public override void GetInputFromBytes(byte[] frame) => CommandId = BitConverter.ToUInt32(frame, 0);

    public override byte[] GetBytesFromOutput()
    {
      var status = new EventStatus { ProbeStatus = ProbeStatus, TransmitterStatus = TransmitterStatus }.GetBytesFromInput();
      var bytes = new byte[status.Length + 5];
      bytes[0] = (byte)StatusCommand;
      Buffer.BlockCopy(BitConverter.GetBytes(CommandId), 0, bytes, 1, 4);
      Buffer.BlockCopy(status, 0, bytes, 5, status.Length);
      return bytes;
    }

    public override void GetOutputFromBytes(byte[] frame)
    {
      StatusCommand = (StatusCommand)frame[0];
      CommandId = BitConverter.ToUInt32(frame, 1);
      var status = new EventStatus();
      var bytes = new byte[frame.Length - 5];
      Buffer.BlockCopy(frame, 5, bytes, 0, bytes.Length);
      status.GetInputFromBytes(bytes);
      ProbeStatus = status.ProbeStatus;
      TransmitterStatus = status.TransmitterStatus;
    }

    public override string GetOutputData() => new EventStatus { ProbeStatus = ProbeStatus, TransmitterStatus = TransmitterStatus }.GetInputData();
    public override string ToString() => GetOutputData();
    #endregion
  }
}

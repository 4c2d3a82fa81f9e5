/*
 * Encodes a probe's factory parameters together with its channel into a 19-byte bit-packed request
 * and decodes them, and handles a 5-byte reply. Field positions are named bit offsets shared by
 * the writer and the reader, so moving a field means changing one constant. The electronic offset
 * and the range limits travel as Lg3Float values, converted by CustomBitConverter.
 */
using Labguard3Driver.Lg3CommunicationObjects.CustomTypes;
using Labguard3Driver.Lg3CommunicationObjects.Misc;

namespace Labguard3Driver.Lg3CommunicationObjects.LabguardCommands
{
  public class SetProbeProductInfos : CommandCommon, ICommand, ICommandId, IHasInputChannel
  {
    #region const

    /// <summary>
    /// The gaps between these bit offsets give each width: channel 8 bits, serial number 32 (bits 8
    /// to 39), product code 16 (40 to 55), then 20 bits each for offset, minimum and maximum (56 to
    /// 115). The 32-bit command id runs from 116 to 147, which fits the 152 bits of 19 bytes.
    /// </summary>
    const int InputChannelAddress = 0;
    const int InputCommandId = 116;
    const int InputMaximumOfRange = 96;
    const int InputMinimumOfRange = 76;
    const int InputOffset = 56;
    const int InputProductCode = 40;
    const int InputSerialNumber = 8;
    const int OutputCommandId = 8;
    const int OutputStatusCommand = 0;

    #endregion const

    #region properties

    public uint CommandId { get; set; }

    public override ushort InputSize { get; } = 19;
    public override ushort OutputSize { get; } = 5;

    public ProbeFactoryParameters Parameters { get; set; } = new ProbeFactoryParameters();
    public byte InputChannel { get; set; } = 1;

    #endregion properties

    #region methods

    public override byte[] GetBytesFromInput()
    {
      var frame = new byte[InputSize];
      frame = CustomBitConverter.SetValue(frame, InputChannel, InputChannelAddress);
      frame = CustomBitConverter.SetValue(frame, (Parameters.SerialNumber), InputSerialNumber);
      // ProductCode is written as a ushort to match its 16-bit field and is cast back to the enum
      // when read.
      frame = CustomBitConverter.SetValue(frame, (ushort)Parameters.ProductCode, InputProductCode);
      frame = CustomBitConverter.SetValue(frame, Parameters.ElectronicOffset, InputOffset);
      frame = CustomBitConverter.SetValue(frame, Parameters.MinimumOfRange, InputMinimumOfRange);
      frame = CustomBitConverter.SetValue(frame, Parameters.MaximumOfRange, InputMaximumOfRange);
      frame = CustomBitConverter.SetValue(frame, CommandId, InputCommandId);
      return frame;
    }

    public override byte[] GetBytesFromOutput()
    {
      var frame = new byte[OutputSize];
      frame = CustomBitConverter.SetValue(frame, (byte)StatusCommand, 0);
      frame = CustomBitConverter.SetValue(frame, CommandId, OutputCommandId);
      return frame;
    }

    public override void GetInputFromBytes(byte[] frame)
    {
      InputChannel = CustomBitConverter.ToByte(frame, 0);
      Parameters.SerialNumber = CustomBitConverter.ToUInt32(frame, InputSerialNumber);
      Parameters.ProductCode = (ProductCode)CustomBitConverter.ToUInt16(frame, InputProductCode);
      Parameters.ElectronicOffset = CustomBitConverter.ToLg3Float(frame, InputOffset);
      Parameters.MinimumOfRange = CustomBitConverter.ToLg3Float(frame, InputMinimumOfRange);
      Parameters.MaximumOfRange = CustomBitConverter.ToLg3Float(frame, InputMaximumOfRange);
      CommandId = CustomBitConverter.ToUInt32(frame, InputCommandId);
    }

    public override void GetOutputFromBytes(byte[] frame)
    {
      StatusCommand = (StatusCommand)CustomBitConverter.ToByte(frame, OutputStatusCommand);
      CommandId = CustomBitConverter.ToUInt32(frame, OutputCommandId);
    }

    #endregion methods
  }
}

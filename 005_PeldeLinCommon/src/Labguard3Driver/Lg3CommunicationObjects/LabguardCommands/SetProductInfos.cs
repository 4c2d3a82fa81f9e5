/*
 * Packs a product's serial number and product code into a 10-byte request and reads them back, and
 * handles a 5-byte reply of a status byte and a command id.
 */
using Labguard3Driver.Lg3CommunicationObjects.CustomTypes;
using Labguard3Driver.Lg3CommunicationObjects.Misc;

namespace Labguard3Driver.Lg3CommunicationObjects.LabguardCommands
{
  public class SetProductInfos : CommandCommon, ICommand, ICommandId
  {
    public override ushort InputSize { get; } = 10;
    public override ushort OutputSize { get; } = 5;

    public FactoryParameters ProductInfos { get; set; } = new FactoryParameters();

    public override byte[] GetBytesFromInput()
    {
      var frame = new byte[InputSize];
      // The serial number fills bits 0 to 31, the product code cast to ushort fills bits 32 to 47,
      // and the command id fills bits 48 to 79, exactly the 80 bits of 10 bytes.
      frame = CustomBitConverter.SetValue(frame, ProductInfos.SerialNumber, 0);
      frame = CustomBitConverter.SetValue(frame, (ushort)ProductInfos.ProductCode, 32);
      frame = CustomBitConverter.SetValue(frame, CommandId, 48);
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
      ProductInfos.SerialNumber = CustomBitConverter.ToUInt32(frame, 0);
      ProductInfos.ProductCode = (ProductCode)CustomBitConverter.ToUInt16(frame, 32);
      CommandId = CustomBitConverter.ToUInt32(frame, 48);
    }

    public override void GetOutputFromBytes(byte[] frame)
    {
      StatusCommand = (StatusCommand)frame[0];
      // Bit 8 is byte 1, right after the status byte written at bit 0.
      CommandId = CustomBitConverter.ToUInt32(frame, 8, 32);
    }

    public uint CommandId { get; set; }
  }
}

/*
 * Describes a probe as a channel byte, a product code enum and a 32-bit serial, registered in that
 * order with AbstractBin. The payload constructor reads them right after registering, while the
 * others only set values.
 */
using Labguard3Driver.Lg3CommunicationObjects.CustomTypes;

namespace PeldeLin.Binary
{
    public class BinLbgProbeIdentity : AbstractBin
    {
        public BinByte Channel { get; set; }
        public BinEnumShort<ProductCode> ProductCode { get; set; }
        public BinUInt32 Serial { get; set; }

        public BinLbgProbeIdentity()
        {
            Channel = new BinByte();
            ProductCode = new BinEnumShort<ProductCode>();
            Serial = new BinUInt32();

            // All three constructors pass the parts in the same order.
            Register(new IBinReadableWritable[] { Channel, ProductCode, Serial });
        }

        public BinLbgProbeIdentity(byte[] payload)
        {
            Channel = new BinByte();
            ProductCode = new BinEnumShort<ProductCode>();
            Serial = new BinUInt32();

            Register(new IBinReadableWritable[] { Channel, ProductCode, Serial });
            // Register comes before Read, so the parsed values land in these three objects.
            Read(payload);
        }

        public BinLbgProbeIdentity(byte channel, ProductCode productCode, uint serial)
        {
            Channel = new BinByte(channel);
            ProductCode = new BinEnumShort<ProductCode>(productCode);
            Serial = new BinUInt32(serial);

            Register(new IBinReadableWritable[] { Channel, ProductCode, Serial });
        }
    }
}

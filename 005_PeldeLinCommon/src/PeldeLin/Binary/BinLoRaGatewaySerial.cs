/*
 * Holds a gateway serial as exactly 8 ASCII characters, read and written as a fixed 8-byte block
 * with no length prefix, so GetSize is constant.
 */
using PeldeLin.Common.Exceptions;
using PeldeLin.Common.Utils;
using System.Text;

namespace PeldeLin.Binary
{
    public class BinLoRaGatewaySerial : IBinReadableWritable
    {
        const byte SIZE = 8;

        public string Serial { get; set; }

        public BinLoRaGatewaySerial()
        {
        }

        public BinLoRaGatewaySerial(string serial)
        {
            // Only the constructor checks the length; a serial assigned through the property is
            // not checked.
            if (serial.Length != SIZE)
            {
                throw new MessageException("Le numéro de série de la Gateway doit avoir 8 caractères : " + serial);
            }

            this.Serial = serial;
        }

        public void FromBin(byte[] data, ref int offset)
        {
            Serial = Encoding.ASCII.GetString(data, offset, SIZE);
            offset += SIZE;
        }

        public void ToBin(byte[] data, ref int offset)
        {
            // Only the first 8 characters are encoded, and characters outside ASCII become '?'.
            byte[] b = System.Text.UTF8Encoding.ASCII.GetBytes(Serial.ToCharArray(), 0, SIZE);

            ByteUtils.memcpy(data, offset, b, 0, SIZE);
            offset += SIZE;
        }

        public int GetSize()
        {
            return SIZE;
        }
    }
}

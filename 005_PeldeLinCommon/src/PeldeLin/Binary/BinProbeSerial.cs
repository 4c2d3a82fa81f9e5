using PeldeLin.Common.Exceptions;
using PeldeLin.Common.Utils;
using System;
using System.Text;

namespace PeldeLin.Binary
{
    /// <summary>
    /// Permet de stocker un numero de série d'un equipement Modbus (long 32 bits), ou d'une sonde filaire (qui accepte des lettre) sur 12 caractères
    /// </summary>
    public class BinProbeSerial : IBinReadableWritable
    {
        const int LENGTH = 12;

        public BinByteArray Serial { get; set; }

        /// <summary>
        /// Booléen indiquant si la sonde est de type modbus, et donc si le serial est un nombre
        /// </summary>
        public bool IsModbus { get; set; }

        public BinProbeSerial(bool isModbus)
        {
            Serial = new BinByteArray(LENGTH);
            IsModbus = isModbus;
        }

        public void FromBin(byte[] data, ref int offset)
        {
            Serial.FromBin(data, ref offset);
        }

        public string SerialString
        {
            get
            {
                if (IsModbus)
                {
                    return ByteUtils.ToInt32(Serial.Bytes, 0).ToString();
                }
                else
                {
                    return Encoding.ASCII.GetString(Serial.Bytes, 0, LENGTH).Trim();


                }

            }
        }


        public int GetSize()
        {
            return LENGTH;
        }

        public void ToBin(byte[] data, ref int offset)
        {
            if (IsModbus)
            {
                ByteUtils.memcpy(data, offset, Serial.Bytes, 0, LENGTH);
                offset += LENGTH;
                return;
            }

            byte[] b = Encoding.ASCII.GetBytes(SerialString);

            if (b.Length >= LENGTH)
            {
                ByteUtils.memcpy(data, offset, b, 0, LENGTH);

            }
            else
            {
                int nb = LENGTH - b.Length;
                for (int i = 0; i < nb; i++)
                {
                    data[offset + i] = (byte)32;
                }
                ByteUtils.memcpy(data, offset + nb, b, 0, b.Length);
            }

            offset += LENGTH;
        }
    }
}

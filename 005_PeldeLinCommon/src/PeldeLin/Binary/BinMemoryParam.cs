/*
 * One memory parameter, laid out as a 16-bit address, a byte-sized length and then that many value
 * bytes, read and written in this order.
 */
using PeldeLin.Common;
using PeldeLin.Common.Exceptions;
using PeldeLin.Common.Utils;
using System;

namespace PeldeLin.Binary
{
    public class BinMemoryParam : IBinReadableWritable
    {
        //adresse
        public BinInt16 Adress
        {
            get;
            set;
        }

        //Taille en octets du paramètre
        public BinByte Size
        {
            get;
            set;
        }

        //Paramètre
        public BinByteArray Value
        {
            get;
            set;
        }

        /// <summary>
        /// Leaves all three fields null. ToBin and GetSize need them set first, either by FromBin
        /// or by assigning the properties.
        /// </summary>
        public BinMemoryParam()
        {
        }

        public BinMemoryParam(Int16 adress, byte[] value)
        {
            Adress = new BinInt16(adress);
            // The length must fit the byte-sized Size field, so values of more than 255 bytes are
            // refused with MessageException.
            if (value.Length > 255)
            {
                throw new MessageException("La taille du paramètre mémoire ne doit pas dépasser 255 : " + value.Length.ToString());
            }
            Size = new BinByte((byte)value.Length);
            Value = new BinByteArray(value);
        }

        #region IBinReadable Membres
        public void FromBin(byte[] data, ref int offset)
        {
            Adress = new BinInt16();
            Adress.FromBin(data, ref offset);

            Size = new BinByte();
            Size.FromBin(data, ref offset);

            // The value is created from the length just read, which is why Size must be read
            // before Value.
            Value = new BinByteArray((int)Size.Value);
            Value.FromBin(data, ref offset);
        }
        #endregion

        #region IBinWritable Membres
        public void ToBin(byte[] data, ref int offset)
        {
            Adress.ToBin(data, ref offset);
            Size.ToBin(data, ref offset);
            Value.ToBin(data, ref offset);
        }
        #endregion

        public int GetSize()
        {
            return Adress.GetSize() + Size.GetSize() + Value.GetSize();
        }
    }
}

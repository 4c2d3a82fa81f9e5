using System;
using System.Text;

namespace PeldeLin.Common.Utils
{
    /// <summary>
    /// Lecture et écriture d'entiers dans un tampon d'octets (octet de poids fort en premier)
    /// </summary>
    public static class ByteUtils
    {
        #region Lecture / écriture avec décalage

        public static void readByteR(byte[] data, ref int offset, ref byte value) { value = data[offset++]; }

        public static void writeByteR(byte[] data, ref int offset, byte value) { data[offset++] = value; }

        public static void readInt16R(byte[] data, ref int offset, ref short value) { value = (short)Read(data, ref offset, 2); }

        public static void writeInt16R(byte[] data, ref int offset, short value) { Write(data, ref offset, 2, value); }

        public static void readUInt16R(byte[] data, ref int offset, ref ushort value) { value = (ushort)Read(data, ref offset, 2); }

        public static void writeUInt16R(byte[] data, ref int offset, ushort value) { Write(data, ref offset, 2, value); }

        public static void readInt32R(byte[] data, ref int offset, ref int value) { value = (int)Read(data, ref offset, 4); }

        public static void writeInt32R(byte[] data, ref int offset, int value) { Write(data, ref offset, 4, value); }

        public static void readUInt32R(byte[] data, ref int offset, ref uint value) { value = (uint)Read(data, ref offset, 4); }

        public static void writeUInt32R(byte[] data, ref int offset, uint value) { Write(data, ref offset, 4, value); }

        public static void readInt64R(byte[] data, ref int offset, ref long value) { value = (long)Read(data, ref offset, 8); }

        public static void writeInt64R(byte[] data, ref int offset, long value) { Write(data, ref offset, 8, value); }

        private static ulong Read(byte[] data, ref int offset, int size)
        {
            ulong value = 0;
            for (int i = 0; i < size; i++)
                value = (value << 8) | data[offset++];
            return value;
        }

        private static void Write(byte[] data, ref int offset, int size, long value)
        {
            for (int i = size - 1; i >= 0; i--)
                data[offset++] = (byte)(value >> (8 * i));
        }

        #endregion

        #region Lecture / écriture à une position

        public static byte readByte(byte[] data, int offset) { return data[offset]; }

        public static short readInt16(byte[] data, int offset) { return ToInt16(data, offset); }

        public static int readInt32(byte[] data, int offset) { return ToInt32(data, offset); }

        public static uint readUInt32(byte[] data, int offset) { return (uint)ToInt32(data, offset); }

        public static void writeInt16(byte[] data, int offset, short value) { Write(data, ref offset, 2, value); }

        public static void writeInt32(byte[] data, int offset, int value) { Write(data, ref offset, 4, value); }

        public static short ToInt16(byte[] data, int offset) { return (short)Read(data, ref offset, 2); }

        public static int ToInt32(byte[] data, int offset) { return (int)Read(data, ref offset, 4); }

        public static long ToInt64(byte[] data, int offset) { return (long)Read(data, ref offset, 8); }

        public static ushort BigBufferToUInt16(byte[] data, int offset) { return (ushort)Read(data, ref offset, 2); }

        public static byte[] UInt16ToBigBuffer(ushort value)
        {
            var data = new byte[2];
            int offset = 0;
            writeUInt16R(data, ref offset, value);
            return data;
        }

        public static byte[] UInt32ToBigBuffer(uint value)
        {
            var data = new byte[4];
            int offset = 0;
            writeUInt32R(data, ref offset, value);
            return data;
        }

        public static short TwoByteToSInt16(byte hi, byte lo) { return (short)((hi << 8) | lo); }

        public static int twoBytes2int(byte hi, byte lo) { return (hi << 8) | lo; }

        public static void memcpy(byte[] dst, int dstOffset, byte[] src, int srcOffset, int length)
        {
            Buffer.BlockCopy(src, srcOffset, dst, dstOffset, length);
        }

        #endregion

        #region Hexadécimal et BCD

        public static byte twoHexaCharsToByte(char hi, char lo) { return Convert.ToByte(new string(new[] { hi, lo }), 16); }

        public static string byteArrayToString(byte[] data)
        {
            var sb = new StringBuilder(data.Length * 2);
            foreach (var b in data)
                sb.Append(b.ToString("X2"));
            return sb.ToString();
        }

        public static byte[] stringToByteArray(string hexa)
        {
            var data = new byte[hexa.Length / 2];
            for (int i = 0; i < data.Length; i++)
                data[i] = twoHexaCharsToByte(hexa[2 * i], hexa[2 * i + 1]);
            return data;
        }

        public static byte BCDToDec(byte bcd) { return (byte)((bcd >> 4) * 10 + (bcd & 0x0F)); }

        public static byte DecToBCD(byte dec) { return (byte)(((dec / 10) << 4) | (dec % 10)); }

        #endregion
    }
}

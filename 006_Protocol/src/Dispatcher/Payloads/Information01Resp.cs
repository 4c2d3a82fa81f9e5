/*
 * Encodes the client count per type as a sequence of 3-byte entries, each a type byte followed by
 * an Int16 count.
 */
using PeldeLin.Binary;
using PeldeLin.Common.Utils;
using System.Collections.Generic;

namespace PeldeLin.Protocol.Dispatcher.Payloads
{
    public class Information01Resp : IBinObject
    {
        #region Properties
        public Dictionary<EnumClientType, short> NbClientsByType { get; set; }
        #endregion Properties

        #region Constructor
        public Information01Resp(Dictionary<EnumClientType, short> nbClientsByType)
        {
            NbClientsByType = nbClientsByType;
        }

        public Information01Resp(byte[] bytes)
        {
            Read(bytes);
        }
        #endregion Constructor

        #region IBinObject Members
        public void Read(byte[] bytes)
        {
            //Init 
            NbClientsByType = new Dictionary<EnumClientType, short>();
            int offset = 0;

            // Entries are read until the buffer is consumed. A type that appears twice makes
            // `Dictionary.Add` throw.
            while (offset < bytes.Length)
            {
                byte tempEnumClientType = 0x00;
                ByteUtils.readByteR(bytes, ref offset, ref tempEnumClientType);

                short tmpNb = 0x00;
                ByteUtils.readInt16R(bytes, ref offset, ref tmpNb);

                NbClientsByType.Add((EnumClientType)tempEnumClientType, tmpNb);
            }
        }

        public byte[] GetBytes()
        {
            // Each entry takes exactly 3 bytes, so two client types give a 6-byte payload.
            byte[] bytesOut = new byte[NbClientsByType.Count * 3];
            int offset = 0;

            foreach (EnumClientType key in NbClientsByType.Keys)
            {
                ByteUtils.writeByteR(bytesOut, ref offset, (byte)key);
                ByteUtils.writeInt16R(bytesOut, ref offset, NbClientsByType[key]);
            }
            return bytesOut;
        }
        #endregion IBinObject Members
    }
}

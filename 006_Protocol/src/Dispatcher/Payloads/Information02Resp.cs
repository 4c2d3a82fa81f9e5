/*
 * Holds a client's IP address, creation time and last message time, and converts them to and from
 * a fixed 12-byte block. The block has four address bytes, then the creation timestamp and then
 * the last message timestamp, each as a 32-bit unsigned value. Read and GetBytes keep the same
 * field order and each advances one running index through the ByteUtils helpers. Dates pass
 * through TimestampUtils in both directions.
 */
using PeldeLin.Binary;
using PeldeLin.Common.Utils;
using System;
using System.Net;

namespace PeldeLin.Protocol.Dispatcher.Payloads
{
    public class Information02Resp : IBinObject
    {
        public IPAddress IpAddress { get; set; }
        public DateTime CreationDate { get; set; }
        public DateTime LastMessageDate { get; set; }
        public Information02Resp(IPAddress ipAdress, DateTime creationDate, DateTime lastMessageDate)
        {
            this.IpAddress = ipAdress;
            this.CreationDate = creationDate;
            this.LastMessageDate = lastMessageDate;
        }
        public Information02Resp(byte[] bytes)
        {
            this.Read(bytes);
        }

        #region Bytes
        /// <summary>
        /// Reads from offset 0: bytes 0 to 3 build the address, 4 to 7 the creation timestamp and 8
        /// to 11 the last message timestamp.
        /// </summary>
        public void Read(byte[] bytes)
        {
            int index = 0;
            byte[] ipbytes = new byte[4];

            ByteUtils.readByteR(bytes, ref index, ref ipbytes[0]);
            ByteUtils.readByteR(bytes, ref index, ref ipbytes[1]);
            ByteUtils.readByteR(bytes, ref index, ref ipbytes[2]);
            ByteUtils.readByteR(bytes, ref index, ref ipbytes[3]);
            this.IpAddress = new IPAddress(ipbytes);

            uint creationTimestamp = 0;
            ByteUtils.readUInt32R(bytes, ref index, ref creationTimestamp);
            this.CreationDate = TimestampUtils.GetDateFromTimestamp(creationTimestamp);

            uint lastMessageTimestamp = 0;
            ByteUtils.readUInt32R(bytes, ref index, ref lastMessageTimestamp);
            this.LastMessageDate = TimestampUtils.GetDateFromTimestamp(lastMessageTimestamp);
        }
        public byte[] GetBytes()
        {
            // 12 bytes are 4 address bytes plus two 4-byte timestamps.
            var bytes = new byte[12];
            int i = 0;
            // Only the first four address bytes are written, matching the four that Read takes
            // back.
            byte[] ipbytes = this.IpAddress.GetAddressBytes();

            ByteUtils.writeByteR(bytes, ref i, ipbytes[0]);
            ByteUtils.writeByteR(bytes, ref i, ipbytes[1]);
            ByteUtils.writeByteR(bytes, ref i, ipbytes[2]);
            ByteUtils.writeByteR(bytes, ref i, ipbytes[3]);

            uint creationTimestamp = TimestampUtils.GetTimestampFromDate(this.CreationDate);
            ByteUtils.writeUInt32R(bytes, ref i, creationTimestamp);

            uint lastMessageTimestamp = TimestampUtils.GetTimestampFromDate(this.LastMessageDate);
            ByteUtils.writeUInt32R(bytes, ref i, lastMessageTimestamp);


            return bytes;
        }
        #endregion
    }
}

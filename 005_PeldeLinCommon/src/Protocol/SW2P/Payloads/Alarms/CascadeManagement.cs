/*
 * Carries a cascade identifier and a customer identifier as an eight-byte payload. The bytes are
 * converted by hand with BitConverter rather than through registered binary fields.
 */
using PeldeLin.Binary;
using System;
using System.Linq;
using System.Text;

namespace PeldeLin.Common.Protocol.SW2P.Payloads.Alarms
{
    public class CascadeManagement : IBinObject
    {
        public int Id { get; private set; }

        public int CustomerId { get; private set; }

        /// <summary>
        /// Construire un payload
        /// </summary>
        public CascadeManagement(int id, int customerId)
        {
            Id = id;
            CustomerId = customerId;
        }

        /// <summary>
        /// Lire un payload correspondant à la classe
        /// </summary>
        public CascadeManagement(byte[] bytes)
        {
            Read(bytes);
        }

        public byte[] GetBytes()
        {
            // Id fills bytes 0–3 and CustomerId fills bytes 4–7, each in the platform's byte
            // order. For example, Id 1 on a little-endian host begins 01 00 00 00.
            return BitConverter.GetBytes(Id)
                .Concat(BitConverter.GetBytes(CustomerId))
                .ToArray();
        }

        public void Read(byte[] bytes)
        {
            // Needs at least eight bytes, because BitConverter.ToInt32 throws on a shorter array.
            // Bytes past the eighth are ignored.
            Id = BitConverter.ToInt32(bytes, 0);
            CustomerId = BitConverter.ToInt32(bytes, 4);
        }
    }
}

/*
 * Places a 32-bit customer id at offset 0 ahead of an opaque payload. Read needs at least 4 bytes;
 * for example, a 10-byte input gives the id from bytes 0 to 3 and a 6-byte payload. GetBytes
 * rebuilds the same layout.
 */
using PeldeLin.Binary;
using PeldeLin.Common.Utils;

namespace PeldeLin.Common.Protocol.SW2P.Payloads
{
	public class PayloadWithCustomerId : IBinObject
	{
		public int CustomerId { get; set; }

		public byte[] Payload { get; set; }

		public PayloadWithCustomerId(int customerId, byte[] payload)
		{
			CustomerId = customerId;
			Payload = payload;
		}

		public PayloadWithCustomerId(byte[] fullPayload)
		{
			Read(fullPayload);
		}

		public void Read(byte[] fullPayload)
		{
			CustomerId = ByteUtils.readInt32(fullPayload, 0);
			Payload = new byte[fullPayload.Length - 4];
			ByteUtils.memcpy(Payload, 0, fullPayload, 4, fullPayload.Length - 4);
		}

		public byte[] GetBytes()
		{
			byte[] bytes = new byte[4 + Payload.Length];
			ByteUtils.writeInt32(bytes, 0, CustomerId);
			ByteUtils.memcpy(bytes, 4, Payload, 0, Payload.Length);
			return bytes;
		}
	}
}

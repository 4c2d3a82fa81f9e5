/*
 * Carries a JSON string as UTF-8 bytes. The 800 limit counts characters rather than encoded bytes,
 * and only the string constructor enforces it; Read accepts bytes of any length.
 */
using PeldeLin.Binary;
using System;
using System.Text;

namespace PeldeLin.Common.Protocol.SW2P.Payloads
{
    class JsonMessage : IBinObject
    {
		public JsonMessage(string json)
		{
			Json = json;
			if (Json.Length > 800)
			{
				throw new ArgumentException("Limit size 800");
			}
		}

		public JsonMessage(byte[] bytes)
		{
			Read(bytes);
		}

		public string Json { get; private set; }

        public byte[] GetBytes()
        {
			return Encoding.UTF8.GetBytes(this.Json);
        }

        public void Read(byte[] bytes)
		{
			Json = Encoding.UTF8.GetString(bytes);
        }
    }
}

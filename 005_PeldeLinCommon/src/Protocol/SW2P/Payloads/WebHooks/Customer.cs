/*
 * Customer notification holding a 32-bit customer id followed by a one-byte configuration type,
 * registered in that order. There are three constructors: one parses a payload, one sets both
 * values, and the one-argument constructor leaves Type at its default so that only the id is
 * given.
 */
using System;
using PeldeLin.Binary;
using PeldeLin.Common.Enums;

namespace PeldeLin.Common.Protocol.SW2P.Payloads.WebHooks
{
	public class Customer : AbstractBin
	{
		public BinInt32 CustomerId { get; set; }
		public BinEnumByte<EnumWebHookConfigurationType> Type { get; set; }
		
		public Customer(byte[] payload)
		{
			CustomerId = new BinInt32();
			Type = new BinEnumByte<EnumWebHookConfigurationType>();

			Register(CustomerId);
			Register(Type);
			
			Read(payload);
		}

		public Customer(int customerId, EnumWebHookConfigurationType type)
		{
			CustomerId = new BinInt32(customerId);
			Type = new BinEnumByte<EnumWebHookConfigurationType>(type);

			Register(CustomerId);
			Register(Type);
		}
		
		public Customer(int customerId)
		{
			CustomerId = new BinInt32(customerId);
			Type = new BinEnumByte<EnumWebHookConfigurationType>();

			Register(CustomerId);
			Register(Type);
		}
	}
}

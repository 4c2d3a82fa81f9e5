/*
 * Splits a byte payload into three-byte measure items, consuming everything from the given offset
 * to the end of the array.
 */
using PeldeLin.Binary;
using PeldeLin.Common.Exceptions;
using System.Collections.Generic;

namespace PeldeLin.AccessPointDalrilin.Binary
{
	/// <summary>
	/// Repeated FromBin calls append to Items rather than replacing them.
	/// </summary>
	public class BinMeasureBuffer : IBinReadable
	{
		public List<BinMeasureBufferItem> Items { get; private set; }

		public BinMeasureBuffer()
		{
			Items = new List<BinMeasureBufferItem>();
		}

		public void FromBin(byte[] data, ref int offset)
		{
			// The remaining length must divide by 3, or a MessageException reports that length;
			// for example, 7 remaining bytes throw and 9 yield three items.
			if (((data.Length - offset) % 3) != 0)
			{
				throw new MessageException("La taille du buffer n'est pas un multiple de 3 : " + (data.Length - offset));
			}

			var itemsQuantity = (data.Length - offset) / 3;

			for (var i = 0; i < itemsQuantity; i++)
			{
				var tmpItem = new BinMeasureBufferItem();
				// The same offset is passed by reference to each item in turn.
				tmpItem.FromBin(data, ref offset);
				Items.Add(tmpItem);
			}
		}

		/// <summary>
		/// Size is derived from the item count, three bytes per item.
		/// </summary>
		public int GetSize()
		{
			return Items.Count * 3;
		}
	}

	/// <summary>
	/// Registers its three bytes, in order, with the base binary reader.
	/// </summary>
	public class BinMeasureBufferItem : AbstractBin
	{
		public BinByte Byte1 { get; set; }
		public BinByte Byte2 { get; set; }
		public BinByte Byte3 { get; set; }

		public BinMeasureBufferItem()
		{
			Byte1 = new BinByte();
			Byte2 = new BinByte();
			Byte3 = new BinByte();
			Register(Byte1, Byte2, Byte3);
		}
	}
}

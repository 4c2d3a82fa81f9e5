/*
 * Serializes a fixed list of binary fields back to back. Each item's read or write is delegated in
 * list order, using the same offset.
 */
using System.Collections.Generic;
using PeldeLin.Common.Utils;

namespace PeldeLin.Binary
{
    public class BinList<T> : IBinReadableWritable where T : IBinReadableWritable, new()
    {
        public List<T> Items { get; private set; }

        /// <summary>
        /// Pre-fills the list with size default items. FromBin only fills the items already present
        /// and never adds or removes any, so the count must match the data before reading.
        /// </summary>
        public BinList(int size)
        {
            Items = new List<T>();
            for (var i = 0; i < size; i++)
            {
                T val = new T();
                Items.Add(val);
            }
        }

        /// <summary>
        /// Stores the given list itself, not a copy, so later changes to that list are what gets
        /// serialized.
        /// </summary>
        public BinList(List<T> list)
        {
            Items = list;
        }

        public void FromBin(byte[] data, ref int offset)
        {
            foreach (var item in Items)
            {
                item.FromBin(data, ref offset);
            }
        }

        public void ToBin(byte[] data, ref int offset)
        {
            foreach (var item in Items)
            {
                item.ToBin(data, ref offset);
            }
        }

        public int GetSize()
        {
            // Assumes every element has the size of a newly constructed T; for example, three
            // BinUInt16 items give 3 * 2 = 6 bytes.
            int elemSize = (new T()).GetSize();
            return Items.Count * elemSize;
        }

        public byte[] GetBytes()
        {
            int offset = 0;
            byte[] data = new byte[GetSize()];
            ToBin(data, ref offset);
            return data;
        }

        public void Read(byte[] message)
        {
            int offset = 0;
            FromBin(message, ref offset);
        }
    }
}

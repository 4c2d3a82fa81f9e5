using System;
using System.Collections.Generic;
using System.Linq;

namespace PeldeLin.Binary
{
    /// <summary>
    /// Gestion d'une liste binaire d'objet dont la longueur occupe une place sur un octet.
    /// Ainsi, la longueur de la liste est stockée au début de cette liste sur un seul octet.
    /// Utilisé pour conserver un maximum d'espace possible dans un message
    /// </summary>
    public class BinListWithByteSize<T> : IBinReadableWritable
        where T : IBinReadableWritable, new()
    {
        public List<T> Items { get; set; }

        public int Count
        {
            get 
            {
                return Items.Count;
            }
        }

        /// <summary>
        /// Constructeur utilisé à la deserialisation
        /// </summary>
        public BinListWithByteSize()
        {
        }

        /// <summary>
        /// Contruit l'objet à partir d'une liste. Si le nombre d'éléments est supérieur à 255 alors seul les 255 premiers éléments sont pris en compte
        /// </summary>
        public BinListWithByteSize(List<T> list)
        {
            if (list == null)
            {
                list = new List<T>();
            }

            // The count is written on a single byte, so 255 is the largest length the prefix can
            // hold. Longer lists keep only their first 255 items.
            if (list.Count <= 255)
            {
                Items = list;
            }
            else
            {
                list = list.GetRange(0, 255);
                Items = list;
            }
        }

        /// <summary>
        /// Ajoute un élément au tableau. Si la limite d'élément autorisé (255) est atteinte alors l'élément n'est pas ajouté et la fonction retourne false
        /// </summary>
        public bool TryAddItem(T item)
        {
            // Items is still null after the parameterless constructor, so it is created on the
            // first add.
            if (Items == null)
            {
                Items = new List<T>();
            }

            // Uses the same one-byte limit as the constructor.
            if (Items.Count == 255)
            {
                return false;
            }

            Items.Add(item);
            return true;
        }
        

        public void FromBin(byte[] data, ref int offset)
        {
            BinByte nbItem = new BinByte();
            nbItem.FromBin(data, ref offset);

            // The count prefix is read first. A count of zero gives an empty list.
            byte max = nbItem.Value;

            Items = new List<T>();

            for (int i = 0; i < max; i++)
            {
                T item = new T();
                item.FromBin(data, ref offset);
                Items.Add(item);
            }
        }

        public void ToBin(byte[] data, ref int offset)
        {
            // The cast keeps only the low byte, so the count must stay at or below 255 for the
            // prefix to match the items that follow.
            BinByte nbItem = new BinByte((byte)Items.Count);
            nbItem.ToBin(data, ref offset);

            foreach (T item in Items)
            {
                item.ToBin(data, ref offset);
            }
        }

        public int GetSize()
        {
            T item = new T();
            // Assumes every item has the size of a freshly built T. For example, 3 items of 4
            // bytes give 3 * 4 + 1 = 13, where the 1 is the count byte.
            int itemSize = item.GetSize();

            return Items.Count * itemSize + 1;
        }
    }
}

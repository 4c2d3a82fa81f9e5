using System;
using System.Text;
using PeldeLin.Common.Enums;
using PeldeLin.Common.Utils;

namespace PeldeLin.Binary
{
    /// <summary>
    /// Permet de stocker un évènement dans le menu historique
    /// </summary>
    public class BinEventArchive : IBinReadableWritable
    {
        /// <summary>
        /// Date de l'évènement
        /// </summary>
        public BinDateTime DateEvent { get; set; }

        /// <summary>
        /// Type de l'évènement : voir EnumEventType
        /// </summary>
        public BinByte Type { get; set; }

        /// <summary>
        /// Longueur de la zone de commentaire éventuelle
        /// </summary>
        public BinByte CommentSize { get; set; }

        /// <summary>
        /// zone de commentaire Ascii.
        /// </summary>
        public BinByteArray Comment { get; set; }


        /// <summary>
        /// Indique s'il y a une date de fin associé.
        /// </summary>
        public BinBoolean HasEndDate { get; set; }

        /// <summary>
        /// date de fin associée. Sizeof(BinDateTime) octets réservé
        /// </summary>
        public BinDateTime EndDate { get; set; }

        public BinEventArchive()
        {
        }

        public BinEventArchive(DateTime date, byte type, string comment)
        {
            DateEvent = new BinDateTime(date);
            Type = new BinByte(type);

            if (comment != null)
            {
                byte[] commentBytes = System.Text.Encoding.UTF8.GetBytes(comment);
                CommentSize = new BinByte((byte)Math.Min(commentBytes.Length, byte.MaxValue));
                Comment = new BinByteArray(commentBytes, CommentSize.Value);
            }
            else
            {
                CommentSize = new BinByte((byte)0);
            }

            HasEndDate = new BinBoolean();
            EndDate = new BinDateTime();
        }



        public void FromBin(byte[] data, ref int offset)
        {
            DateEvent = new BinDateTime();
            DateEvent.FromBin(data, ref offset);

            Type = new BinByte();
            Type.FromBin(data, ref offset);

            CommentSize = new BinByte();
            CommentSize.FromBin(data, ref offset);

            if (CommentSize.Value > 0)
            {
                Comment = new BinByteArray((byte)CommentSize);
                Comment.FromBin(data, ref offset);
            }

            HasEndDate = new BinBoolean();
            HasEndDate.FromBin(data, ref offset);
            EndDate = new BinDateTime();
            EndDate.FromBin(data, ref offset);
        }

        public void ToBin(byte[] data, ref int offset)
        {
            DateEvent.ToBin(data, ref offset);
            Type.ToBin(data, ref offset);
            CommentSize.ToBin(data, ref offset);

            if (CommentSize.Value > 0)
            {
                Comment.ToBin(data, ref offset);
            }

            HasEndDate.ToBin(data, ref offset);
            EndDate.ToBin(data, ref offset);
        }

        public int GetSize()
        {
            int size = 0;
            if (Comment != null)
            {
                size = Comment.GetSize();
            }

            return DateEvent.GetSize() + Type.GetSize() + CommentSize.GetSize() + size + 
                HasEndDate.GetSize() + EndDate.GetSize();
        }

        /// <summary>
        /// S'il s'agit d'un event utilisateur, le label sera le commentaire,
        /// Sinon, le type de l'event, suivi du commentaire s'il existe
        /// </summary>
        public string Label
        {
            get
            {
                if (Type.Value == (byte)EnumEventType.User)
                {
                    return Comment != null ? System.Text.Encoding.UTF8.GetString(Comment.Bytes) : string.Empty;
                }

                string eventTypeStr = I18n.GetEnum((EnumEventType)Type.Value);

                if (Comment != null && !string.IsNullOrWhiteSpace(System.Text.Encoding.UTF8.GetString(Comment.Bytes)))
                {
                    return $"{eventTypeStr} - {System.Text.Encoding.UTF8.GetString(Comment.Bytes)}";
                }

                return eventTypeStr;
            }
        }
    }
}

using PeldeLin.Common.Utils;
using System;
using System.Text;

namespace PeldeLin.Binary
{
    /// <summary>
    /// Permet de stocker une chaine de 65K maximum
    /// </summary>
    public class BinString65ko : IBinReadableWritable
    {
        public string Value { get; set; }

        /// <summary>
        /// Constructeur utilisé pour mettre en forme les données
        /// </summary>
        public BinString65ko()
        {
            Value = string.Empty;
        }

        /// <summary>
        /// Constructeur utilisé pour l'envoi de la requête sur la TB
        /// </summary>
        /// <param name="value">Valeur de la chaine</param>
        public BinString65ko(string value)
        {
            if (value == null)
            {
                Value = String.Empty;
                return;
            }

            Value = value;
        }

        public void FromBin(byte[] data, ref int offset)
        {
            // A two-byte length prefix is followed by that many UTF-8 bytes, at most 65535.
            ushort length = ReadLength(data, ref offset);

            this.Value = UTF8Encoding.UTF8.GetString(data, offset, length);
            offset += length;
        }

        /// <summary>
        /// Retourne la longueur de la chaine en tenant compte des caractères accentués
        /// </summary>
        /// <returns>Longueur en octet de la chaine UTF8</returns>
        public int GetSize()
        {
            // Counts UTF-8 bytes, not characters: "é" counts 2, so "café" gives 5 + 2 = 7.
            return UTF8Encoding.UTF8.GetBytes(Value).Length + 2;
        }

        /// <summary>
        /// Ecrit la chaine en format binaire avec préfixe d'une séquence indiquant la longueur
        /// </summary>
        public void ToBin(byte[] data, ref int offset)
        {
            // A null value is written as an empty string with a length of 0.
            if (Value == null)
            {
                Value = String.Empty;
            }

            byte[] str = UTF8Encoding.UTF8.GetBytes(Value);
            int longueur = str.Length;

            //Troncature si nécessaire
            if (longueur > ushort.MaxValue)
            {
                // A string longer than 65535 bytes is cut to that many bytes, which may fall
                // inside a multi-byte character.
                longueur = ushort.MaxValue;
            }

            ushort taille = (ushort)longueur;

            //Stockage de la longueur
            new BinUInt16(taille).ToBin(data, ref offset);

            //Stockage le la chaine
            ByteUtils.memcpy(data, offset, str, 0, taille);
            offset += taille;
        }

        /// <summary>
        /// Extrait uniquement la taille de la chaine à partir du tableau de données
        /// </summary>
        internal static ushort ReadLength(byte[] data, ref int offset)
        {
            // Moves offset forward by 2, leaving it at the first byte of the string.
            ushort length = 0;
            ByteUtils.readUInt16R(data, ref offset, ref length);
            return length;
        }
    }
}

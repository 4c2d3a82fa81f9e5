using PeldeLin.Common.Protocol.SW2P;
using System.IO;
using System.Linq;

namespace PeldeLin.Protocol
{
    /// <summary>
    /// Découpage du flux TCP en messages SW2P (utilisé par le dispatcher et par les clients)
    /// </summary>
    public static class SW2PStream
    {
        #region Read / Write
        /// <summary>
        /// Lit un message complet : 3 + longueur de l'id + 2 + longueur du payload (+ 4 pour le customerId si version != 0).
        /// Renvoie null quand le flux est fermé.
        /// </summary>
        public static Message Read(Stream stream)
        {
            byte[] header = ReadBytes(stream, 3);
            if (header == null)
                return null;

            int idLength = header[2] & 0x1F;
            byte[] idAndLength = ReadBytes(stream, idLength + 2);
            if (idAndLength == null)
                return null;

            int payloadLength = (idAndLength[idLength] << 8) | idAndLength[idLength + 1];
            int version = (header[0] >> 4) & 0x07;
            byte[] payloadAndCustomerId = ReadBytes(stream, payloadLength + (version != 0 ? 4 : 0));
            if (payloadAndCustomerId == null)
                return null;

            return Message.FromBytes(header.Concat(idAndLength).Concat(payloadAndCustomerId).ToArray());
        }

        public static void Write(Stream stream, Message message)
        {
            byte[] bytes = message.GetBytes();
            stream.Write(bytes, 0, bytes.Length);
        }

        private static byte[] ReadBytes(Stream stream, int count)
        {
            byte[] bytes = new byte[count];
            int offset = 0;
            while (offset < count)
            {
                int read = stream.Read(bytes, offset, count - offset);
                if (read <= 0)
                    return null;
                offset += read;
            }
            return bytes;
        }
        #endregion Read / Write
    }
}

/*
 * Fixed-capacity frame buffer where Size counts the valid bytes in Data, at most 230. Copy gives
 * the destination a new 230-byte array, so the source Data must not be longer.
 */
namespace Labguard3Driver.Lg3Communication.ComFrameTransmission
{
    public struct CommunicationFrame
    {
        public const int MaximumSize = 230;

        public byte[] Data;

        public byte Size;

        public static void Copy(CommunicationFrame source, ref CommunicationFrame destination)
        {
            destination.Data = new byte[MaximumSize];
            destination.Size = source.Size;

            source.Data.CopyTo(destination.Data, 0);
        }
    }
}

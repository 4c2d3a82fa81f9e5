/*
 * Holds the parts of one communication frame as independently settable values, with no checks or
 * logic of its own.
 */
namespace Labguard3Driver.Lg3Communication.Lg3CommunicationFrameAnalyzing
{
    using Protocol;
    
    #region Using

    #endregion

    public class Lg3CommunicationFrame
    {
        #region Public Properties

        public byte[] Data
        {
            get;
            set;
        }

        /// <summary>
        /// Set separately from Data, so nothing here keeps it equal to Data.Length, and as a byte
        /// it only holds 0 to 255.
        /// </summary>
        public byte DataSize
        {
            get;
            set;
        }

        public Protocol.FrameType FrameType
        {
            get;
            set;
        }

        public byte FrameIndex
        {
            get;
            set;
        }
        public uint SerialNumber
        {
            get;
            set;
        }

        #endregion
    }
}

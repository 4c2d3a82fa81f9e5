namespace Labguard3Driver.Model.Connection.Entity
{
    using Labguard3Driver.Lg3Communication.Protocol;

    /// <summary>
    /// Entity of a communication frame.
    /// </summary>
    internal class CommunicationFrameEntity
    {
        /// <summary>
        /// Gets or sets the communication frame data.
        /// </summary>
        public byte[] Data { get; set; }

        /// <summary>
        /// Gets or sets the size of the communication frame.
        /// </summary>
        public byte Size { get; set; }

        /// <summary>
        /// Gets or sets the endpoint of the communication frame.
        /// </summary>
        public string EndPoint { get; set; }

        /// <summary>
        /// Gets or sets the frame type of the communication frame.
        /// </summary>
        public FrameType FrameType { get; set; }

        /// <summary>
        /// Gets or sets the frame index of the communication frame.
        /// </summary>
        public uint FrameIndex { get; set; }

        /// <summary>
        /// Gets or sets the serial number of the communication frame.
        /// </summary>
        public uint SerialNumber { get; set; }
    }
}

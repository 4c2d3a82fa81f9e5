namespace Labguard3Driver.Model.Connection.Entity
{
    /// <summary>
    /// Entity of reception state.
    /// </summary>
    internal class ReceptionStateEntity
    {
        /// <summary>
        /// Gets or sets the endpoint of the reception state.
        /// </summary>
        public string EndPoint { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether a frame is in reception.
        /// </summary>
        public bool FrameInReception { get; set; }

        /// <summary>
        /// Gets or sets the lastly byte received of a communication frame.
        /// </summary>
        public byte LastByteReceived { get; set; }

        /// <summary>
        /// Gets or sets the data of the reception state.
        /// </summary>
        public byte[] Data { get; set; }

        /// <summary>
        /// Gets or sets the size of the data of the reception state.
        /// </summary>
        public byte Size { get; set; }
    }
}

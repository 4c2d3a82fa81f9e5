namespace Labguard3Driver.Model.Connection.Entity
{
    /// <summary>
    /// Entity of a encapsulated frame.
    /// </summary>
    internal class EncapsulatedFrameEntity
    {
        /// <summary>
        /// Gets or sets the endpoint of the encapsulated frame.
        /// </summary>
        public string EndPoint { get; set; }

        /// <summary>
        /// Gets or sets the data of the encapsulated frame.
        /// </summary>
        public byte[] Data { get; set; }
    }
}

namespace Labguard3Driver.Model.Connection.Entity
{
    /// <summary>
    /// Entity of the connection frame data.
    /// </summary>
    internal class ConnectionFrameEntity
    {
        /// <summary>
        /// Gets or sets the data of the connection frame.
        /// </summary>
        public byte[] Data { get; set; }
    }
}

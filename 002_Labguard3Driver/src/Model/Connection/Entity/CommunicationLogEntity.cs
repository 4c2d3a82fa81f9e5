namespace Labguard3Driver.Model.Connection.Entity
{
    using System;
    using Labguard3Driver.Lg3Communication.Protocol;

    /// <summary>
    /// Entity of a log of communication.
    /// </summary>
    internal class CommunicationLogEntity
    {
        /// <summary>
        /// Gets or sets the date of the log entity.
        /// </summary>
        public DateTime Date { get; set; }

        /// <summary>
        /// Gets or sets the endpoint of the log entity.
        /// </summary>
        public string EndPoint { get; set; }

        /// <summary>
        /// Gets or sets the serial number of the log entity related communication.
        /// </summary>
        public uint SerialNumber { get; set; }

        /// <summary>
        /// Gets or sets the frame index of the log entity related communication.
        /// </summary>
        public uint FrameIndex { get; set; }

        /// <summary>
        /// Gets or sets the frame type of the log entity related communication.
        /// </summary>
        public FrameType FrameType { get; set; }

        /// <inheritdoc/>
        public override string ToString()
        {
            // The fields are separated by semicolons, in the order Date, EndPoint, SerialNumber,
            // FrameIndex, FrameType. Date is formatted with the current culture, and the
            // repository prepends the direction.
            return $"{this.Date};{this.EndPoint};{this.SerialNumber};{this.FrameIndex};{this.FrameType}";
        }
    }
}

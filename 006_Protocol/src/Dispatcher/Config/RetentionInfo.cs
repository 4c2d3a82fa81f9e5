/*
 * Holds, for one message type, the retained-message cap and how many minutes a retained message
 * stays deliverable.
 */
namespace PeldeLin.Protocol.Dispatcher.Config
{
    class RetentionInfo
    {
        #region Properties
        public int QueueSize { get; set; }
        public int RetentionMinutes { get; set; }
        #endregion Properties

        #region Constructors
        public RetentionInfo(int queueSize, int retentionMinutes)
        {
            QueueSize = queueSize;
            RetentionMinutes = retentionMinutes;
        }
        #endregion Constructors
    }
}

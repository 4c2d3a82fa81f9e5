/*
 * Holds the repository set as plain auto-properties with no defaults, so every slot starts null
 * and must be assigned before any service reads it. Because this is a class, holders of the same
 * collector share it, and replacing a repository here changes what all of them see.
 */
using Labguard3Driver.Model.CommandsProcessing.Repository;
using Labguard3Driver.Model.Connection.Repository;
using Labguard3Driver.Model.EndPoint.Repository;
using Labguard3Driver.Model.Processor.Repository;
using Labguard3Driver.Model.Request.Repository;

namespace Labguard3Driver.InstanceCollector
{
    internal class InstanceCollector : IInstanceCollector
    {
        public IPendingRequestRepository PendingRequestRepository { get; set; }
        public IInputCommunicationFrameRepository InputCommunicationFrameRepository { get; set; }
        public INetworkRepository NetworkRepository { get; set; }
        public ICommandsProcessorStateRepository CommandsProcessorStateRepository { get; set; }
        public IWorkingPendingFrameRepository WorkingPendingFrameRepository { get; set; }
        public IReceptionStateRepository ReceptionStateRepository { get; set; }
        public IOutputConnectionRepository OutputConnectionRepository { get; set; }
        public IEndPointTaskRepository EndPointTaskRepository { get; set; }
        public ICommunicationLogRepository CommunicationLogRepository { get; set; }
        public INetworkNotificationRepository NetworkNotificationRepository { get; set; }
    }
}

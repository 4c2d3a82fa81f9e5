/*
 * Declares one settable slot for each of the ten repositories the driver's services use: pending
 * requests, input frames, network topology, processor state, working frames, reception state,
 * outbound sends, endpoint tasks, communication logs and network notifications. Gathering them
 * lets one object be passed around instead of ten references; nothing here creates or checks them.
 */
using Labguard3Driver.Model.CommandsProcessing.Repository;
using Labguard3Driver.Model.Connection.Repository;
using Labguard3Driver.Model.EndPoint.Repository;
using Labguard3Driver.Model.Processor.Repository;
using Labguard3Driver.Model.Request.Repository;

namespace Labguard3Driver.InstanceCollector
{
    internal interface IInstanceCollector
    {
        IPendingRequestRepository PendingRequestRepository { get; set; }
        IInputCommunicationFrameRepository InputCommunicationFrameRepository { get; set; }
        INetworkRepository NetworkRepository { get; set; }
        ICommandsProcessorStateRepository CommandsProcessorStateRepository { get; set; }
        IWorkingPendingFrameRepository WorkingPendingFrameRepository { get; set; }
        IReceptionStateRepository ReceptionStateRepository { get; set; }
        IOutputConnectionRepository OutputConnectionRepository { get; set; }
        IEndPointTaskRepository EndPointTaskRepository { get; set; }
        ICommunicationLogRepository CommunicationLogRepository { get; set; }
        INetworkNotificationRepository NetworkNotificationRepository { get; set; }
    }
}

/*
 * Emits communication logs: outbound ones as a batch, inbound ones one at a time.
 */
using System.Collections.Generic;
using Labguard3Driver.Model.Connection.Entity;

namespace Labguard3Driver.Model.Connection.Repository
{
    interface ICommunicationLogRepository
    {
        void SendOutputLogs(List<CommunicationLogEntity> communicationLogEntity);
        void SendInputLogs(CommunicationLogEntity communicationLogEntity);
    }
}

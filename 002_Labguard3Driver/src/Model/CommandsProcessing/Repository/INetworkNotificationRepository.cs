/*
 * Publishes a batch of network notification entities in one call.
 */
using System.Collections.Generic;
using Labguard3Driver.Model.CommandsProcessing.Entity;

namespace Labguard3Driver.Model.CommandsProcessing.Repository
{
    interface INetworkNotificationRepository
    {
        void Send(IEnumerable<NetworkNotificationEntity> commandNetworkPathEntity);
    }
}

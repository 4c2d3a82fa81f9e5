/*
 * Derives network notifications from commands received on an endpoint.
 */
using System.Collections.Generic;
using Labguard3Driver.Lg3CommunicationObjects;

namespace Labguard3Driver.Model.CommandsProcessing.Service
{
    interface INetworkNotificationService
    {
        void Process(string endPoint, List<ICommand> commands);
    }
}

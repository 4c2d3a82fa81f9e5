/*
 * Updates the network model from commands seen on an endpoint; Clear resets it.
 */
using System.Collections.Generic;
using Labguard3Driver.Lg3CommunicationObjects;

namespace Labguard3Driver.Model.CommandsProcessing.Service
{
    interface INetworkService
    {
        void Update(string endPoint,List<ICommand> commands);
        void Clear();
    }
}

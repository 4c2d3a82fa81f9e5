/*
 * Processes commands received on an endpoint and returns the functional frames to send in reply;
 * Clear resets its state.
 */
using System.Collections.Generic;
using Labguard3Driver.Lg3CommunicationObjects;
using Labguard3Driver.Model.Common.Entity;
using Labguard3Driver.Model.CommandsProcessing.Entity;
using Labguard3Driver.Model.CommandsProcessing.Service.Processors;

namespace Labguard3Driver.Model.CommandsProcessing.Service
{
    interface ICommandsService
    {
        List<FunctionalFrameEntity> Process(string endPoint, List<ICommand> commands);
        void Clear();
    }
}

/*
 * One processing step: takes an endpoint's commands and its stored state, with a logger, and
 * returns the frames to send.
 */
using System.Collections.Generic;
using Labguard3Driver.Lg3CommunicationObjects;
using Labguard3Driver.Model.Common.Entity;
using Labguard3Driver.Model.CommandsProcessing.Entity;

namespace Labguard3Driver.Model.CommandsProcessing.Service.Processors
{
    interface ICommandProcessor
    {
        List<FunctionalFrameEntity> Process(string endPoint, List<ICommand> commands, CommandsProcessorStatetEntity state, ILogger logger);
    }
}

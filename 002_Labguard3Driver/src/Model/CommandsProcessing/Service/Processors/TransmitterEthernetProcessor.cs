/*
 * Handles an endpoint known to be an Ethernet transmitter, using helpers inherited from
 * CommandsProcessor. A null command list is a poll and yields request frames for the transmitter's
 * serial number. Otherwise answers and events are sent to the integrator separately.
 */
using System.Collections.Generic;
using System.Linq;
using Labguard3Driver.Lg3CommunicationObjects;
using Labguard3Driver.Model.CommandsProcessing.Entity;
using Labguard3Driver.Model.Common.Entity;

namespace Labguard3Driver.Model.CommandsProcessing.Service.Processors
{
    internal class TransmitterEthernetProcessor : CommandsProcessor,ICommandProcessor
    {
        public override List<FunctionalFrameEntity> Process(string endPoint, List<ICommand> commands, CommandsProcessorStatetEntity state, ILogger logger)
        {
            var result = new List<FunctionalFrameEntity>();
            if (commands != null)
            {
                var answers = commands.Where(c => !IsEvent(c)).ToList();
                if (answers.Count > 0)
                {
                    SendAnswersToIntegrator(answers);
                }
                var events = commands.Where(IsEvent).ToList();
                // Acknowledges cover the whole list, answers included, but are returned only when
                // an event exists and the send succeeds; otherwise nothing is acknowledged.
                if (events.Count > 0 && SendEventsToIntegrator(events))
                {
                    result = BuildAcknowledgesFrames(endPoint, commands);
                }            
            } 
            else
            {
                var serialNumber = NetworkRepository.GetTransmitterSerialNumber(endPoint);
                result = BuildRequestsFrames( endPoint, serialNumber);         
            }
            return result;
        }
    }
}

/*
 * Handles a batch of commands arriving on a receiver endpoint. The device type of the first
 * command's serial number decides whether the batch came from the receiver itself or from a
 * transmitter. Receiver batches only forward answers to the integrator and return no frames.
 * Transmitter batches also store events, acknowledge them and append pending request frames. A
 * null or empty batch returns the receiver's pending request frames instead.
 */
using System.Collections.Generic;
using System.Linq;
using Labguard3Driver.Lg3CommunicationObjects;
using Labguard3Driver.Model.CommandsProcessing.Entity;
using Labguard3Driver.Model.Common.Entity;

namespace Labguard3Driver.Model.CommandsProcessing.Service.Processors
{
    internal class ReceiverProcessor: CommandsProcessor,ICommandProcessor
    {
        public override List<FunctionalFrameEntity> Process(string endPoint, List<ICommand> commands,CommandsProcessorStatetEntity state, ILogger logger)
        {
            var result = new List<FunctionalFrameEntity>();
            if (commands?.Count > 0)
            {
                var commandSerialNumbers = commands.Select(c => c.SerialNumber).Distinct().ToList();
                // A batch with mixed serial numbers is only logged. Processing continues with the
                // first serial number for the device-type check and as the transmitter address,
                // while all commands are still passed on.
                if(commandSerialNumbers.Count()>1)
                { 
                    logger.Error("ReceiverProcessor : serial numbers must be unique");
                }
                var commandSerialNumber = commandSerialNumbers.First();
                // In the receiver branch result stays empty, so no acknowledge or request frames
                // are returned.
                if (NetworkRepository.GetDeviceType(commandSerialNumber) == DeviceType.Receiver)
                {
                    SendReceiverAnswersToIntegrator(commands);
                }
                else
                {
                    var serialNumber2Send = commandSerialNumbers.First();
                    result = BuildRadioTransmitterAckAndRequestCommunicationFrames(endPoint, serialNumber2Send, commands);
                }
            }
            else
            {
                result = BuildReceiverRequestsFrames(endPoint);               
            }
            return result;
        }

        private List<FunctionalFrameEntity> BuildRadioTransmitterAckAndRequestCommunicationFrames(string endPoint, uint transmitterSerialNumber, List<ICommand> commands)
        {
            var result = new List<FunctionalFrameEntity>();
            // Answers are forwarded before events are handled, and nothing about their outcome
            // affects the frames built.
            var answers = commands.Where(c => !IsEvent(c)).ToList();
            if (answers.Count > 0)
            {
                SendAnswersToIntegrator(answers);
            }
            var events = commands.Where(IsEvent).ToList();
            // Acknowledges are built only when WriteEvents reports success, so events that failed
            // to store get no ack. Request frames are appended after any acks in either case.
            if (events.Count > 0 && CommandsForIntegratorRepository.WriteEvents(events))
            {
                result.AddRange(BuildAcknowledgesFrames( endPoint, events));
            }
            result.AddRange( BuildRequestsFrames(endPoint, transmitterSerialNumber)) ;
            return result;
        }

        /// <summary>
        /// Only non-event commands are forwarded here; events in a receiver batch are neither
        /// written nor acknowledged.
        /// </summary>
        private void SendReceiverAnswersToIntegrator(List<ICommand>commands)
        {
            var answers = commands.Where(c => !IsEvent(c)).ToList();
            if (answers.Count > 0)
            {
                SendAnswersToIntegrator(answers);
            }
        }
    }
}

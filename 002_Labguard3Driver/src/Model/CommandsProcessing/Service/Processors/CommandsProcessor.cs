/*
 * Builds the outgoing frames for one device exchange and passes decoded commands to the integrator
 * repository. Subclasses implement Process by combining the protected helpers. Events are grouped
 * by serial number, and each group gets one acknowledge frame. Pending requests for a
 * serial-number family are pulled one at a time, and each goes into its own request frame.
 * KeepAlive on a frame is set when more requests remain for the family. The repository and adapter
 * properties are shared state read by every helper.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Labguard3Driver.Lg3CommunicationObjects;
using Labguard3Driver.Lg3CommunicationObjects.LabguardCommands;
using Labguard3Driver.Model.CommandsProcessing.Adapter;
using Labguard3Driver.Model.CommandsProcessing.Entity;
using Labguard3Driver.Model.CommandsProcessing.Repository;
using Labguard3Driver.Model.Common.Entity;
using Labguard3Driver.Model.Request.Repository;

namespace Labguard3Driver.Model.CommandsProcessing.Service.Processors
{
    internal abstract class CommandsProcessor
    {
        /// <summary>
        /// Implementations return the frames to send back to endPoint; the list can be empty when
        /// nothing is to be sent.
        /// </summary>
        public abstract List<FunctionalFrameEntity> Process(string endPoint, List<ICommand> commands, CommandsProcessorStatetEntity state, ILogger logger);
        /// <summary>
        /// Assigned through setters, and every helper dereferences these without null checks, so
        /// all four must be set before Process is called.
        /// </summary>
        public INetworkRepository NetworkRepository { get; set; }
        public IPendingRequestRepository PendingRequestRepository { get; set;  }
        public ICommandsForIntegratorRepository CommandsForIntegratorRepository { get; set; }
        public ILg3Adapter Lg3Adapter { get; set; }

        /// <summary>
        /// Returns the repository's success flag unchanged, so a caller can make acknowledgement
        /// depend on it.
        /// </summary>
        protected bool SendEventsToIntegrator(List<ICommand> commands)
        {
            return CommandsForIntegratorRepository.WriteEvents(commands);
        }

        protected void SendAnswersToIntegrator(List<ICommand> commands)
        {
             CommandsForIntegratorRepository.WriteAnswers( commands);
        }     

        /// <summary>
        /// Each frame carries exactly one request, and it is addressed to transmitterSerialNumber
        /// even when it was queued for another member of the same family.
        /// </summary>
        protected List<FunctionalFrameEntity> BuildRequestsFrames(string endPoint, uint transmitterSerialNumber)
        {
            var frames = new List<FunctionalFrameEntity>();
            var serialNumberFamily = NetworkRepository.GetSerialNumberFamily(transmitterSerialNumber);
            var request = PendingRequestRepository.GetNextRequest(serialNumberFamily);
            for (;request!= null;)
            {
                var commands2Send = new List<ICommand> { request };
                // Fetching the next request before building this frame tells whether more follow.
                // For three queued requests the frames get KeepAlive true, true, false. The loop
                // ends only when GetNextRequest returns null.
                request = PendingRequestRepository.GetNextRequest(serialNumberFamily);
                var hasRequest = request != null;
                var requestFrame = Lg3Adapter.BuildRequestFrame(transmitterSerialNumber, commands2Send, hasRequest);
                frames.Add(new FunctionalFrameEntity { Frame = requestFrame, SerialNumber = transmitterSerialNumber, EndPoint = endPoint, KeepAlive = hasRequest, FrameType = FunctionalFrameType.Request});
            }
            return frames;
        }


        /// <summary>
        /// Receiver variant: only the receiver's own serial number is queried, every frame is built
        /// with hasRequest false, and KeepAlive keeps its default of false.
        /// </summary>
        protected List<FunctionalFrameEntity> BuildReceiverRequestsFrames(string endPoint)
        {
            var frames = new List<FunctionalFrameEntity>();
            var serialNumber = NetworkRepository.GetReceiverSerialNumber(endPoint);
            var serialNumbers = new List<uint>{ serialNumber };
            var requestCommand = PendingRequestRepository.GetNextRequest(serialNumbers);
            for (; requestCommand != null;)
            {
                var commands2Send = new List<ICommand> { requestCommand };
                var requestFrame = Lg3Adapter.BuildRequestFrame(serialNumber, commands2Send,false);
                frames.Add(new FunctionalFrameEntity{EndPoint = endPoint, SerialNumber = serialNumber,Frame = requestFrame,FrameType = FunctionalFrameType.Request});
                requestCommand = PendingRequestRepository.GetNextRequest(serialNumbers);
            }
            return frames;
        }

        /// <summary>
        /// Produces one acknowledge frame per distinct serial number, in the order each serial
        /// number first appears in commands.
        /// </summary>
        protected List<FunctionalFrameEntity> BuildAcknowledgesFrames(string endPoint, List<ICommand> commands)
        {
            var frames = new List<FunctionalFrameEntity>();
            var commandsBySerialNumbers  = GetCommandsBySerialNumber(commands);
            foreach (var commandsBySerialNumber in commandsBySerialNumbers)
            { 
                var serialNumbersFamily = GetSerialNumbersFamily(commandsBySerialNumber);
                var acknowledgeFrame = BuildAcknowledgeFrame(endPoint,serialNumbersFamily,commandsBySerialNumber);
                frames.Add(acknowledgeFrame);
            }
            return frames;
        }

        private FunctionalFrameEntity BuildAcknowledgeFrame(string endPoint,List<uint> serialNumbersFamily, CommandsBySerialNumberEntity data)
        {
            var rootSerialNumber = GetRootSerialNumber(data.Commands);
            // The acknowledgement carries whether any request is pending for the whole family, and
            // the frame's KeepAlive is set to the same value.
            var hasRequest = PendingRequestRepository.HasRequest(serialNumbersFamily);
            var acknowledgeFrame = Lg3Adapter.BuildAckFrame(rootSerialNumber, data.Commands, hasRequest);
            return new FunctionalFrameEntity { Frame = acknowledgeFrame, SerialNumber = rootSerialNumber, EndPoint = endPoint, KeepAlive =hasRequest, FrameType = FunctionalFrameType.AckEvent};
        }


        /// <summary>
        /// Groups commands by serial number, keeping first-seen order. For serials 5, 7, 5 this
        /// gives group 5 holding the first and third commands and group 7 holding the second. A
        /// null list yields no groups. Each command scans the groups found so far.
        /// </summary>
        private static IEnumerable<CommandsBySerialNumberEntity> GetCommandsBySerialNumber(List<ICommand> commands)
        {
            var commandsBySerialNumbers = new List<CommandsBySerialNumberEntity>();
            commands?.ForEach(command =>
            {
                // A new group is created before the lookup below, so FirstOrDefault always finds
                // one and the null-conditional add never skips a command.
                if (commandsBySerialNumbers.All(c => c.SerialNumber != command.SerialNumber))
                {
                    commandsBySerialNumbers.Add(new CommandsBySerialNumberEntity{SerialNumber = command.SerialNumber, Commands = new List<ICommand>()});
                }
                var commandsOfSerialNumber = commandsBySerialNumbers.FirstOrDefault(c => c.SerialNumber == command.SerialNumber);
                commandsOfSerialNumber?.Commands.Add(command);
            });
            return commandsBySerialNumbers;
        }

        /// <summary>
        /// Requires that the commands address exactly one serial number and throws otherwise,
        /// including on an empty list. Groups from GetCommandsBySerialNumber are non-empty and
        /// share one serial, so neither exception fires for them.
        /// </summary>
        private static uint GetRootSerialNumber(List<ICommand> commands)
        {
            var serialNumbers = commands.Select(c => c.SerialNumber).Distinct().ToList();
            if (serialNumbers.Count > 1)
            {
                throw new Exception("Commands list does not have only one destination serialNumber");
            }
            if (!serialNumbers.Any())
            {
                throw new Exception("Commands list has no destination serialNumber");
            }

            return serialNumbers.FirstOrDefault();
        }

        private List<uint> GetSerialNumbersFamily(CommandsBySerialNumberEntity data)
        {
            var rootSerialNumber = GetRootSerialNumber(data.Commands);
            var result = NetworkRepository.GetSerialNumberFamily(rootSerialNumber);
            return result;
        }

        /// <summary>
        /// Eleven event types count as events. Every other type, including any not listed, is
        /// treated as an answer.
        /// </summary>
        protected static bool IsEvent(ICommand command)
        {
            switch (command.Type)
            {
                case Lg3CommandType.EventMeasurement:
                case Lg3CommandType.EventVersion:
                case Lg3CommandType.EventStatus:
                case Lg3CommandType.EventAlarms:
                case Lg3CommandType.EventTransmitterEvents:
                case Lg3CommandType.EventProbeEvents:
                case Lg3CommandType.EventTransmitterConfiguration:
                case Lg3CommandType.EventProbeConfiguration:
                case Lg3CommandType.EventCertificate:
                case Lg3CommandType.EventAddressBook:
                case Lg3CommandType.EventCertificate2:
                    return true;
                default: return false;
            }
        }
    }
}

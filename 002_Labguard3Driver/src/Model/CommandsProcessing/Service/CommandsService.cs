/*
 * Routes each batch of commands received from, or polled for, an endpoint to a processor chosen by
 * that endpoint's stored state, then saves the state back. Process reads the state, creating an
 * Undefined one on first contact. ProcessorFactory picks the processor from the state's Type. The
 * processor builds the frames to send and may change the state, so a type learned on one call
 * selects a different processor on the next. Clear resets the pending requests and the stored
 * states.
 */
using System;
using System.Collections.Generic;
using Labguard3Driver.Context;
using Labguard3Driver.InstanceCollector;
using Labguard3Driver.Lg3CommunicationObjects;
using Labguard3Driver.Model.CommandsProcessing.Adapter;
using Labguard3Driver.Model.CommandsProcessing.Entity;
using Labguard3Driver.Model.CommandsProcessing.Repository;
using Labguard3Driver.Model.CommandsProcessing.Service.Processors;
using Labguard3Driver.Model.Common.Entity;
using Labguard3Driver.Model.Request.Repository;

namespace Labguard3Driver.Model.CommandsProcessing.Service
{
    internal class CommandsService:ICommandsService
    {
        public INetworkRepository NetworkRepository { get; set; }
        public IPendingRequestRepository PendingRequestRepository { get; set; }
        public ICommandsForIntegratorRepository CommandsForIntegratorRepository { get; set; }
        public ICommandsProcessorStateRepository CommandsProcessorStateRepository { get; set; }
        public ILg3Adapter Lg3Adapter { get; set; }
        public ILogger Logger { get; set; }

        public List<FunctionalFrameEntity> Process(string endPoint, List<ICommand> commands)
        {
            // No stored state means this endpoint has not been seen yet. A fresh one starts as
            // Undefined with LastGetVersion at DateTime.MinValue, so the first poll sends a
            // GetVersion at once.
            var state = CommandsProcessorStateRepository.Read(endPoint);
            if (state == null)
            {
                state = new CommandsProcessorStatetEntity();
                state.EndPoint = endPoint;
                state.Type = EndPointType.Undefined;
                state.LastGetVersion = DateTime.MinValue;
            }
            // The processor changes this same object in place, for example its Type, and saving it
            // after processing keeps those changes for the next call.
            var newState = state;
            var processor = ProcessorFactory(newState);
            var result = processor.Process(endPoint, commands,newState, Logger);
            CommandsProcessorStateRepository.CreateOrUpdate(newState);
            return result;
        }

        private ICommandProcessor ProcessorFactory(CommandsProcessorStatetEntity state)
        {
            ICommandProcessor processor;
            // Any type other than Undefined and EthernetTransmitter falls through to
            // ReceiverProcessor.
            switch (state.Type)
            {
                case EndPointType.Undefined:
                    processor = new UndefinedProcessor{Lg3Adapter = Lg3Adapter, Logger = Logger, NetworkRepository = NetworkRepository};
                    break;
                case EndPointType.EthernetTransmitter:
                    processor = new TransmitterEthernetProcessor {Lg3Adapter = Lg3Adapter, NetworkRepository = NetworkRepository, CommandsForIntegratorRepository = CommandsForIntegratorRepository, PendingRequestRepository = PendingRequestRepository };
                    break;
                default:
                    processor = new ReceiverProcessor{Lg3Adapter = Lg3Adapter, NetworkRepository = NetworkRepository, CommandsForIntegratorRepository = CommandsForIntegratorRepository, PendingRequestRepository = PendingRequestRepository };
                    break;
            }
            return processor;
        }


        public void Clear()
        {
            PendingRequestRepository.Clear();
            CommandsProcessorStateRepository.Clear();
        }
    }
}

namespace Labguard3Driver.Model.CommandsProcessing.Service
{
    using System.Collections.Generic;
    using Labguard3Driver.Context;
    using Labguard3Driver.InstanceCollector;
    using Labguard3Driver.Model.CommandsProcessing.Entity;
    using Labguard3Driver.Model.CommandsProcessing.Repository;
    using Labguard3Driver.Lg3CommunicationObjects;
    using Labguard3Driver.Lg3CommunicationObjects.LabguardCommands;
    using System.Linq;

    /// <summary>
    /// Implementation of network notification service.
    /// </summary>
    internal class NetworkNotificationService : INetworkNotificationService
    {
        /// <summary>
        /// Gets or sets the repository of network.
        /// </summary>
        public INetworkRepository NetworkRepository { get; set; }

        /// <summary>
        /// Gets or sets the repository of network notification.
        /// </summary>
        public INetworkNotificationRepository NetworkNotificationRepository { get; set; }

        /// <summary>
        /// Gets or sets the repository of commands processor state.
        /// </summary>
        public ICommandsProcessorStateRepository CommandsProcessorStateRepository { get; set; }

        /// <inheritdoc />
        public void Process(string endPoint, List<ICommand> commands)
        {
            var commandsProcessorState = this.CommandsProcessorStateRepository.Read(endPoint);

            if (null != commandsProcessorState && commandsProcessorState.Type == EndPointType.Undefined)
            {
                return;
            }

            var networkNotificationEntities = new List<NetworkNotificationEntity>();

            commands?.ForEach(command =>
                              {
                                  networkNotificationEntities.Add(this.BuilNetworkNotificationEntity(endPoint, command));
                              });

            this.NetworkNotificationRepository.Send(networkNotificationEntities);
        }

        /// <summary>
        /// Build the notification entity for the network transmitters and receiver.
        /// </summary>
        /// <param name="endPoint">The endpoint</param>
        /// <param name="command">The command from canal</param>
        /// <returns>The notification network entity</returns>
        private NetworkNotificationEntity BuilNetworkNotificationEntity(string endPoint, ICommand command)
        {
            var networkReceiverSerialNumber = this.NetworkRepository.GetReceiverSerialNumber(endPoint);

            if (networkReceiverSerialNumber == command.SerialNumber)
            {
                return this.BuildNotificationNetworkReceiver(endPoint, networkReceiverSerialNumber);
            }

            return !IsEvent(command) ? null : this.BuildNotificationNetworkTransmitter(endPoint, networkReceiverSerialNumber, command.SerialNumber);
        }

        /// <summary>
        /// Build notification for network of transmitters
        /// </summary>
        /// <param name="endPoint">The endpoint</param>
        /// <param name="receiverSerialNumber">The serial number of the receiver</param>
        /// <param name="serialNumber">The serial number of the transmitter</param>
        /// <returns>The notification network of transmitter</returns>
        private NetworkNotificationEntity BuildNotificationNetworkTransmitter(string endPoint, uint receiverSerialNumber, uint serialNumber)
        {
            return new NetworkNotificationEntity
            {
                Endpoint = endPoint,
                IsReceiver = receiverSerialNumber != 0,
                ReceiverSerialNumber = receiverSerialNumber,
                Transmitters = new List<TransmitterEntity>
                               {
                                   new TransmitterEntity
                                   {
                                       SerialNumber = serialNumber,
                                       Probes = this.NetworkRepository.GetProbesSerialNumber(serialNumber).Select(p => new ProbeEntity { SerialNumber = p }).ToList()
                                   }
                               }
            };
        }

        /// <summary>
        /// Build notification for network of transmitters with founded receiver
        /// </summary>
        /// <param name="endPoint">The endpoint</param>
        /// <param name="serialNumber">The serial number of the receiver</param>
        /// <returns>The notification network with receiver</returns>
        private NetworkNotificationEntity BuildNotificationNetworkReceiver(string endPoint, uint serialNumber)
        {
            return new NetworkNotificationEntity
            {
                Endpoint = endPoint,
                IsReceiver = true,
                ReceiverSerialNumber = serialNumber,
                Transmitters = this.NetworkRepository.GetTransmittersSerialNumber(endPoint)
                                   .Select(sn => new TransmitterEntity
                                                 {
                                                     SerialNumber = sn,
                                                     Probes = this.NetworkRepository.GetProbesSerialNumber(sn).Select(p => new ProbeEntity { SerialNumber = p }).ToList()
                                                 })
                                   .ToList()
            };
        }

        /// <summary>
        /// Indicate if the command is an event.
        /// </summary>
        /// <param name="command">The command of the canal</param>
        /// <returns>True if command is in the list of events;otherwise false</returns>
        private static bool IsEvent(ICommand command)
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

    /// <summary>
    /// Builder for <see cref="NetworkNotificationService"/>.
    /// </summary>
    internal class NetworkNotificationServiceBuilder
    {
        /// <summary>
        /// Gets the instance of the network notification service.
        /// </summary>
        /// <param name="context">Driver context</param>
        /// <param name="instanceCollector">Intances collector</param>
        /// <returns>The singleton of the network notification service</returns>
        public static INetworkNotificationService GetInstance(ILabguard3DriverContext context, IInstanceCollector instanceCollector)
        {
            return new NetworkNotificationService
            {
                NetworkRepository = NetworkRepositoryBuilder.GetInstance(instanceCollector),
                NetworkNotificationRepository = NetworkNotificationRepositoryBuilder.GetInstance(context, instanceCollector),
                CommandsProcessorStateRepository = CommandsProcessorStateRepositoryBuilder.GetInstance(instanceCollector)
            };
        }
    }
}

/*
 * Adapts decoded command lists into outgoing frames. BuildAckFrame answers each recognized event
 * command with an empty command of the same type that has its status set, and writes them as one
 * output frame. BuildRequestFrame writes the commands as an input frame. ConvertEndPointType maps
 * the product code from version data to an endpoint type.
 */
namespace Labguard3Driver.Model.CommandsProcessing.Adapter
{
    #region Using

    using System.Collections.Generic;

    using Entity;
    using Lg3Communication;
    using Lg3CommunicationObjects;
    using Lg3CommunicationObjects.CustomTypes;
    using Lg3CommunicationObjects.LabguardCommands;

    #endregion

    internal class Lg3Adapter : ILg3Adapter
    {
        #region Public methods

        /// <summary>
        /// Acknowledgements keep the order of the incoming commands. Commands of other types get
        /// none, and when no command qualifies the method returns null instead of a frame.
        /// </summary>
        public byte[] BuildAckFrame(uint deviceId, List<ICommand> commands, bool keepAlive)
        {
            var ackCommands = new List<ICommand>();

            foreach (var command in commands)
            {
                bool sendAck = false;
                var ackCommand = GetAckCommand(command.Type, ref sendAck);

                // EventStatus and EventVersion are acknowledged with ERROR; every other
                // acknowledged event gets STATUS_SUCCESS.
                if (sendAck)
                {
                    ((CommandCommon)ackCommand).StatusCommand = ackCommand is EventStatus || ackCommand is EventVersion
                        ? StatusCommand.ERROR
                        : StatusCommand.STATUS_SUCCESS;
                    ackCommands.Add(ackCommand);
                }
            }

            if (ackCommands.Count != 0)
            {
                return Communication.BuildOutputFrame(ackCommands);
            }

            return null;
        }

        /// <summary>
        /// Frames the commands with their input-side bytes as an input body.
        /// </summary>
        public byte[] BuildRequestFrame(uint deviceId, List<ICommand> commands, bool keepAlive)
        {
            return Communication.BuildInputFrame(commands);
        }

        public EndPointType ConvertEndPointType(GetVersion getVersion)
        {
            // Only receivers and Ethernet transmitters are recognized; any other product code
            // gives Undefined.
            switch (getVersion.Infos.ProductCode)
            {
                case ProductCode.RECEIVER:
                    return EndPointType.Receiver;
                case ProductCode.TRANSMITTER_ETHERNET:
                    return EndPointType.EthernetTransmitter;
                default:
                    return EndPointType.Undefined;
            }
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// sendAck is only ever set to true here, so callers must start it at false, as
        /// BuildAckFrame does for each command.
        /// </summary>
        private static ICommand GetAckCommand(Lg3CommandType lg3CommandType, ref bool sendAck)
        {
            UpdateSendAck(lg3CommandType, ref sendAck);
            return BuildGetAckCommand(lg3CommandType);
        }

        /// <summary>
        /// Returns null for any type without a case. This list must match UpdateSendAck, because a
        /// type that is flagged there but has no case here would be cast and used as null.
        /// </summary>
        private static ICommand BuildGetAckCommand(Lg3CommandType lg3CommandType)
        {
            switch (lg3CommandType)
            {
                case Lg3CommandType.EventVersion:
                    return new EventVersion();
                case Lg3CommandType.EventStatus:
                    return new EventStatus();
                case Lg3CommandType.EventAlarms:
                    return new EventAlarms();
                case Lg3CommandType.EventTransmitterEvents:
                    return new EventTransmitterEvents();
                case Lg3CommandType.EventProbeEvents:
                    return new EventProbeEvents();
                case Lg3CommandType.EventMeasurement:
                    return new EventMeasurement();
                case Lg3CommandType.EventTransmitterConfiguration:
                    return new EventTransmitterConfiguration();
                case Lg3CommandType.EventProbeConfiguration:
                    return new EventProbeConfiguration();
                case Lg3CommandType.EventCertificate:
                    return new EventCertificate();
                case Lg3CommandType.EventAddressBook:
                    return new EventAddressBook();
                case Lg3CommandType.EventCertificate2:
                    return new EventCertificate2();
                default:
                    return null;
            }
        }

        /// <summary>
        /// Flags the same eleven event types that BuildGetAckCommand can build; any other type
        /// leaves sendAck unchanged.
        /// </summary>
        private static void UpdateSendAck(Lg3CommandType lg3CommandType, ref bool sendAck)
        {
            switch (lg3CommandType)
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
                    sendAck = true;
                    break;
            }
        }

        #endregion
    }
}

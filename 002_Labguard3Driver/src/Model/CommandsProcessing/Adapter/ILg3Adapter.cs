/*
 * Builds outgoing acknowledgement and request frame bytes for a device from its commands,
 * optionally flagged keep-alive, and maps a version reply to an endpoint type.
 */
using System.Collections.Generic;
using Labguard3Driver.Lg3CommunicationObjects;
using Labguard3Driver.Lg3CommunicationObjects.LabguardCommands;
using Labguard3Driver.Model.CommandsProcessing.Entity;

namespace Labguard3Driver.Model.CommandsProcessing.Adapter
{
    interface ILg3Adapter
    {
        byte[] BuildAckFrame(uint deviceId, List<ICommand> commands, bool keepAlive);
        byte[] BuildRequestFrame(uint deviceId, List<ICommand> commands, bool keepAlive);

        EndPointType ConvertEndPointType(GetVersion getVersion);
    }
}

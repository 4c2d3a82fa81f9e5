/*
 * Keeps the network repository's picture of endpoints and transmitters in step with received
 * commands. Update looks at each command in turn by its runtime type. Status and version events
 * report the serial numbers of the probes behind a transmitter. A GetVersion answer registers the
 * endpoint with its product code, and any other command refreshes the transmitter with no probe
 * list.
 */
using Labguard3Driver.Lg3CommunicationObjects;
using Labguard3Driver.Lg3CommunicationObjects.LabguardCommands;
using Labguard3Driver.Model.CommandsProcessing.Repository;
using System.Collections.Generic;
using System.Linq;

namespace Labguard3Driver.Model.CommandsProcessing.Service
{
    internal class NetworkService:INetworkService
    {
        public INetworkRepository NetworkRepository { get; set; }
    
        public void Clear()
        {
            NetworkRepository.Clear();
        }

        public void Update(string endPoint, List<ICommand> commands)
        {
            // A null command list leaves the repository untouched.
            commands?.ForEach(command =>
            {
                switch (command)
                {
                    case EventStatus evs:
                        NetworkRepository.UpdateTransmitterPaths(endPoint, command.SerialNumber, evs.ProbeStatus.Select(ps => ps.SerialNumber).ToList());
                        break;
                    case EventVersion evv:
                        NetworkRepository.UpdateTransmitterPaths(endPoint, command.SerialNumber, evv.ProbeIdentities.Select(ps => ps.SerialNumber).ToList());
                        break;
                    case GetVersion gv:
                        NetworkRepository.AddNewEndPoint(endPoint,command.SerialNumber, gv.Infos.ProductCode);
                        break;
                    default:
                        NetworkRepository.UpdateTransmitterPaths(endPoint,command.SerialNumber, null);
                        break;
                }
            });
        }
    }
}

/*
 * Drives an endpoint whose device type is not yet known. On polls it sends a GetVersion request at
 * most once every 30 seconds. When the answer arrives, the device type is taken from it and stored
 * in the shared state, and the endpoint is registered, so the CommandsService picks a
 * type-specific processor on the next call. Any commands that arrive before that answer are
 * dropped without acknowledgement.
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

namespace Labguard3Driver.Model.CommandsProcessing.Service.Processors
{
    internal class UndefinedProcessor : ICommandProcessor
    {
        public ILg3Adapter Lg3Adapter { get; internal set; }
        public ILogger Logger { get; internal set; }
        public INetworkRepository NetworkRepository { get; internal set; }

        public List<FunctionalFrameEntity> Process(string endPoint, List<ICommand> commands, CommandsProcessorStatetEntity state, ILogger logger)
        {
            var result = new List<FunctionalFrameEntity>();
            if (commands == null)
            {
                // If a GetVersion was sent at time t, polls up to t+30s return no frames and the
                // first poll after that sends again. The initial DateTime.MinValue makes the very
                // first poll send.
                if (DateTime.UtcNow > state.LastGetVersion.AddSeconds(30))
                {
                    result =  AddGetVersion(endPoint);
                    state.LastGetVersion = DateTime.UtcNow;
                    Logger.Info($"Send GetVersion on endPoint: {endPoint}");
                }
            }
            else
            {
                // SingleOrDefault throws if the list holds more than one GetVersion command.
                var getVersion = commands.SingleOrDefault(c => c.Type == Lg3CommandType.GetVersion);
                if (getVersion is GetVersion getVersionValue)
                {
                    state.Type = Lg3Adapter.ConvertEndPointType(getVersionValue);
                    Logger.Info($"Device on {endPoint} is {state.Type}");
                    NetworkRepository.AddNewEndPoint(endPoint, getVersion.SerialNumber, getVersionValue.Infos.ProductCode);
                }
                else
                {
                    Logger.Info($"Commands are received on {endPoint} before reception of answer of GetVersion. Commands are not acknowledge.");
                }
            }
            return result;
        }

        private List<FunctionalFrameEntity> AddGetVersion(string endPoint)
        {
            var result = new List<FunctionalFrameEntity>();
            // Serial number 0 is used throughout, because no serial number for this endpoint is
            // known until the GetVersion answer arrives.
            var getVersion = new GetVersion { CommandId = 0 };
            ((CommandCommon)getVersion).SerialNumber = 0;
            var commands = new List<ICommand> { getVersion };
            var frame = Lg3Adapter.BuildRequestFrame(0, commands, false);
            result.Add(new FunctionalFrameEntity
            {
                EndPoint = endPoint,
                FrameType = FunctionalFrameType.Request,
                SerialNumber = 0,
                Frame = frame
            });
            return result;
        }
    }
}

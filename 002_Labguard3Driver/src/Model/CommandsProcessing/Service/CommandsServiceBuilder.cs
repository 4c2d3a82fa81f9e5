/*
 * Wires up a CommandsService with all its collaborators in one call. The network, pending-request
 * and processor-state repositories come through their builders from the instance collector. The
 * commands-for-integrator repository comes from the driver context, the adapter from its own
 * builder with no arguments, and the logger straight from the context. Callers receive the service
 * only through its ICommandsService interface.
 */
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
    internal class CommandsServiceBuilder
    {
        public static ICommandsService GetInstance(ILabguard3DriverContext context, IInstanceCollector instanceCollector)
        {
             return new CommandsService
            {
                NetworkRepository = NetworkRepositoryBuilder.GetInstance(instanceCollector),
                PendingRequestRepository = PendingRequestRepositoryBuilder.GetInstance(instanceCollector),
                CommandsForIntegratorRepository = CommandsForIntegratorRepositoryBuilder.GetInstance(context),
                CommandsProcessorStateRepository = CommandsProcessorStateRepositoryBuilder.GetInstance(instanceCollector),
                Lg3Adapter = Lg3AdapterBuilder.GetInstance(),
                Logger = context.Logger
             };
        }
    }
}

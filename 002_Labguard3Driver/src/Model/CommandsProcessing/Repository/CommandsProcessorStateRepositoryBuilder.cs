/*
 * Creates the state repository on first use and stores it on the instance collector, so each later
 * call returns that same shared instance.
 */
using Labguard3Driver.InstanceCollector;

namespace Labguard3Driver.Model.CommandsProcessing.Repository
{
    internal static class CommandsProcessorStateRepositoryBuilder
    {
        public static ICommandsProcessorStateRepository GetInstance(IInstanceCollector instanceCollector)
        {
            instanceCollector.CommandsProcessorStateRepository = instanceCollector.CommandsProcessorStateRepository ?? new CommandsProcessorStateRepository();
            return instanceCollector.CommandsProcessorStateRepository;
        }
    }
}

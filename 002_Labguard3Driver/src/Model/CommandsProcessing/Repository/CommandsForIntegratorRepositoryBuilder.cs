/*
 * Builds a new repository bound to the given context on every call; unlike the other builders,
 * nothing is cached on a collector.
 */
using Labguard3Driver.Context;

namespace Labguard3Driver.Model.CommandsProcessing.Repository
{
    internal static class CommandsForIntegratorRepositoryBuilder
    {
        public static ICommandsForIntegratorRepository GetInstance(ILabguard3DriverContext context)
        {
            return new CommandsForIntegratorRepository() { Labguard3DriverContext = context };
        }
    }
}

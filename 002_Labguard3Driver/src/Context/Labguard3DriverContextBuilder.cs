/*
 * Builds a driver context from the three given parts in one call; arguments are stored exactly as
 * passed, null included, and each call returns a new instance.
 */
namespace Labguard3Driver.Context
{
    internal class Labguard3DriverContextBuilder
    {
        public static ILabguard3DriverContext GetInstance(IConnection connection, ICommandsReceiver commandsReceiver, ILogger logger)
        {
            return new Labguard3DriverContext
                       {
                           Connection = connection,
                           CommandsReceiver = commandsReceiver,
                           Logger = logger
                       };
        }
    }
}

/*
 * Public entry point that creates a Driver from a connection, a receiver and a logger.
 */
namespace Labguard3Driver
{
	public class DriverBuilder
	{
		public static IDriver GetInstance(IConnection connection, ICommandsReceiver commandsReceiver, ILogger logger)
		{
			return new Driver(connection, commandsReceiver, logger);
		}
	}
}

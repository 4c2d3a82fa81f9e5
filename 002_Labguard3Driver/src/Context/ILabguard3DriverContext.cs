/*
 * Holds the connection, command receiver and logger the driver shares, each one replaceable.
 */
namespace Labguard3Driver.Context
{
    internal interface ILabguard3DriverContext
    {
        IConnection Connection { get; set; }
        ICommandsReceiver CommandsReceiver { get; set; }
        ILogger Logger { get; set; }
    }
}

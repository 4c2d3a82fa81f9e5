/*
 * Property-only context implementation with no validation, so any of the three may be null.
 */
namespace Labguard3Driver.Context
{
    internal class Labguard3DriverContext : ILabguard3DriverContext
    {
        public IConnection Connection { get; set; }
        public ICommandsReceiver CommandsReceiver { get; set; }
        public ILogger Logger { get; set; }
    }
}

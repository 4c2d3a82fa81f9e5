namespace Labguard3Driver.Model.Connection.Repository
{
    using Labguard3Driver.Context;
    using Labguard3Driver.InstanceCollector;
    using Labguard3Driver.Model.Connection.Entity;

    /// <summary>
    /// Implementation of repository of output connection.
    /// </summary>
    internal class OutputConnectionRepository : IOutputConnectionRepository
    {
        /// <summary>
        /// Gets or sets the context of the driver.
        /// </summary>
        public ILabguard3DriverContext Labguard3DriverContext { get; set; }

        /// <inheritdoc />
        public void Send(EncapsulatedFrameEntity encapsulatedFrameEntity)
        {
            // The whole encapsulated buffer goes to the endpoint in one Send call.
            this.Labguard3DriverContext.Connection.Send(encapsulatedFrameEntity.EndPoint, encapsulatedFrameEntity.Data);
        }
    }

    /// <summary>
    /// Builder for <see cref="OutputConnectionRepository"/>.
    /// </summary>
    internal static class OutputConnectionRepositoryBuilder
    {
        /// <summary>
        /// Gets the instance of the repository of output connection.
        /// </summary>
        /// <param name="context">Driver context</param>
        /// <param name="instanceCollector">Intances collector</param>
        /// <returns>The singleton of the output connection repository</returns>
        public static IOutputConnectionRepository GetInstance(ILabguard3DriverContext context, IInstanceCollector instanceCollector)
        {
            // The instance is created once and kept in the collector. The context is fixed by the
            // first caller.
            instanceCollector.OutputConnectionRepository = instanceCollector.OutputConnectionRepository ?? new OutputConnectionRepository
            {
                Labguard3DriverContext = context
            };
            return instanceCollector.OutputConnectionRepository;
        }
    }
}

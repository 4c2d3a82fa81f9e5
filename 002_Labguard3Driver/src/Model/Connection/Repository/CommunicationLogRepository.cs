namespace Labguard3Driver.Model.Connection.Repository
{
    using System.Collections.Generic;
    using Labguard3Driver.Context;
    using Labguard3Driver.InstanceCollector;
    using Labguard3Driver.Model.Connection.Entity;

    /// <summary>
    /// Implementation of the repository of communication logs.
    /// </summary>
    internal class CommunicationLogRepository : ICommunicationLogRepository
    {
        /// <summary>
        /// Gets or sets the context of the driver.
        /// </summary>
        public ILabguard3DriverContext Labguard3DriverContext { get; set; }

        /// <inheritdoc/>
        public void SendOutputLogs(List<CommunicationLogEntity> communicationLogEntities)
        {
            // Each entry is written as its own log line. A null entry logs just "OUTPUT;" instead
            // of throwing.
            communicationLogEntities.ForEach(c => this.Labguard3DriverContext.Logger.WriteCommunicationLogs("OUTPUT;" + c?.ToString()));
        }

        /// <inheritdoc/>
        public void SendInputLogs(CommunicationLogEntity communicationLogEntity)
        {
            // Concatenation calls ToString implicitly. A null entity yields "INPUT;" without
            // throwing.
            this.Labguard3DriverContext.Logger.WriteCommunicationLogs("INPUT;" + communicationLogEntity);
        }
    }

    /// <summary>
    /// Builder for <see cref="CommunicationLogRepository"/>.
    /// </summary>
    internal class CommunicationLogRepositoryBuilder
    {
        /// <summary>
        /// Get the instance of the communication log repository.
        /// </summary>
        /// <param name="context">Driver context</param>
        /// <param name="instanceCollector">Intances collector</param>
        /// <returns>The singleton of the communication log repository</returns>
        public static ICommunicationLogRepository GetInstance(ILabguard3DriverContext context, IInstanceCollector instanceCollector)
        {
            // The instance is created once and kept in the collector. Later calls get that
            // instance even when they pass a different context.
            instanceCollector.CommunicationLogRepository = instanceCollector.CommunicationLogRepository ?? new CommunicationLogRepository
            {
                Labguard3DriverContext = context
            };
            return instanceCollector.CommunicationLogRepository;
        }
    }
}

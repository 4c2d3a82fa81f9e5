namespace Labguard3Driver.Model.Connection.Service
{
    using System.Collections.Generic;
    using System.Linq;
    using Labguard3Driver.Context;
    using Labguard3Driver.InstanceCollector;
    using Labguard3Driver.Model.Common.Entity;
    using Labguard3Driver.Model.Connection.Adapter;
    using Labguard3Driver.Model.Connection.Entity;
    using Labguard3Driver.Model.Connection.Repository;

    /// <summary>
    /// Implementation of the service of the output connection.
    /// </summary>
    internal class OutputConnectionService : IOutputConnectionService
    {
        /// <summary>
        /// Gets or sets the repository of output connections.
        /// </summary>
        public IOutputConnectionRepository OutputConnectionRepository { get; set; }

        /// <summary>
        /// Gets or sets the repository of communication logs.
        /// </summary>
        public ICommunicationLogRepository CommunicationLogRepository { get; set; }

        /// <summary>
        /// Gets or sets the adapter of Labguard3 communication.
        /// </summary>
        public ILg3CommunicationAdapter Lg3CommunicationAdapter { get; set; }

        /// <inheritdoc/>
        public void Send(FunctionalFrameEntity functionalFrame)
        {
            // Frames are built and logged before they are encapsulated and sent, so a failing send
            // still leaves its output log entries.
            var communicationFrameEntities = this.Lg3CommunicationAdapter.BuildCommunicationFrameEntity(functionalFrame);

            var communicationFramesLogs = BuildCommunicationsLogEntities(communicationFrameEntities);

            // One log entry is written per communication frame, not per functional frame.
            this.CommunicationLogRepository.SendOutputLogs(communicationFramesLogs);

            // If the adapter returns no frames, First throws inside encapsulation after an empty
            // log call.
            var encapsulatedFrameEntity = this.Lg3CommunicationAdapter.BuildEncapsulatedFrameEntity(communicationFrameEntities);

            this.OutputConnectionRepository.Send(encapsulatedFrameEntity);
        }

        /// <summary>
        /// Build the list of communication log entity based on a list of communication frame entity.
        /// </summary>
        /// <param name="communicationFrameEntities">The communication frame entities list</param>
        /// <returns>The communication log entities list</returns>
        private static List<CommunicationLogEntity> BuildCommunicationsLogEntities(IEnumerable<CommunicationFrameEntity> communicationFrameEntities)
        {
            // Each entry takes its timestamp when ToList evaluates it.
            return communicationFrameEntities.Select(c =>
            {
                return new CommunicationLogEntity
                {
                    Date = System.DateTime.Now,
                    FrameType = c.FrameType,
                    EndPoint = c.EndPoint,
                    SerialNumber = c.SerialNumber,
                    FrameIndex = c.FrameIndex
                };
            }).ToList();
        }
    }

    /// <summary>
    /// Builder for <see cref="OutputConnectionService"/>.
    /// </summary>
    internal static class OutputConnectionServiceBuilder
    {
        /// <summary>
        /// Gets the instance of the service of the output connection.
        /// </summary>
        /// <param name="context">Driver context</param>
        /// <param name="instanceCollector">Intances collector</param>
        /// <returns>The singleton of the service of the output connection</returns>
        public static IOutputConnectionService GetInstance(ILabguard3DriverContext context, IInstanceCollector instanceCollector)
        {
            // A new service is built on each call. The repositories are shared through the
            // collector, and the adapter is created fresh each time.
            return new OutputConnectionService
            {
                OutputConnectionRepository = OutputConnectionRepositoryBuilder.GetInstance(context, instanceCollector),
                CommunicationLogRepository = CommunicationLogRepositoryBuilder.GetInstance(context, instanceCollector),
                Lg3CommunicationAdapter = new Lg3CommunicationAdapter()
            };
        }
    }
}

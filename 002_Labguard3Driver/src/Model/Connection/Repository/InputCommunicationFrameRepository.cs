/*
 * Holds received communication frames in a first-in, first-out queue per endpoint. Enqueue stores
 * a copy of each frame under its endpoint, creating that endpoint's queue on first use. Dequeue
 * takes the oldest frame for one endpoint. Clear drops every queue. The builder keeps a single
 * instance in the instance collector, so all services that use it share the same queues.
 */
namespace Labguard3Driver.Model.Connection.Repository
{
    using System;
    using System.Collections.Concurrent;
    using Labguard3Driver.InstanceCollector;
    using Labguard3Driver.Model.Connection.Entity;

    /// <summary>
    /// Implementation of repository for input communication frame.
    /// </summary>
    internal class InputCommunicationFrameRepository : IInputCommunicationFrameRepository
    {
        /// <summary>
        /// Input communication frames by endpoint.
        /// </summary>
        private readonly ConcurrentDictionary<string, ConcurrentQueue<CommunicationFrameEntity>> frames = new ConcurrentDictionary<string, ConcurrentQueue<CommunicationFrameEntity>>();

        /// <inheritdoc />
        public void Enqueue(CommunicationFrameEntity frame)
        {
            if (!this.frames.ContainsKey(frame.EndPoint))
            {
                // If another thread adds the endpoint first, TryAdd returns false and the existing
                // queue stays in place.
                this.frames.TryAdd(frame.EndPoint, new ConcurrentQueue<CommunicationFrameEntity>());
            }

            // The stored copy carries only Data, Size and EndPoint; FrameType, SerialNumber and
            // FrameIndex keep their default values.
            var communicationFrameEntity = new CommunicationFrameEntity
            {
                Data = new byte[frame.Data.Length],
                Size = frame.Size,
                EndPoint = frame.EndPoint
            };

            // Copying the array keeps the queued frame unchanged if the caller later reuses or
            // edits its own buffer.
            frame.Data.CopyTo(communicationFrameEntity.Data, 0);

            this.frames[frame.EndPoint].Enqueue(communicationFrameEntity);
        }

        /// <inheritdoc />
        public CommunicationFrameEntity Dequeue(string endPoint)
        {
            if (!this.frames.ContainsKey(endPoint))
            {
                // An endpoint that never received a frame gives null.
                return null;
            }

            CommunicationFrameEntity communicationFrame;

            // When the queue is empty, TryDequeue leaves communicationFrame null, so callers get
            // null both here and for an unknown endpoint.
            this.frames[endPoint].TryDequeue(out communicationFrame);

            return communicationFrame;
        }

        /// <inheritdoc />
        public void Clear()
        {
            // Removes every endpoint together with its queue, so frames not yet read are lost.
            this.frames.Clear();
        }
    }

    /// <summary>
    /// Builder for <see cref="InputCommunicationFrameRepository"/>.
    /// </summary>
    internal static class InputCommunicationFrameRepositoryBuilder
    {
        /// <summary>
        /// Gets the instance of the repository of input communication frames.
        /// </summary>
        /// <param name="instanceCollector">Intances collector</param>
        /// <returns>The singleton of the input communication repository</returns>
        public static IInputCommunicationFrameRepository GetInstance(IInstanceCollector instanceCollector)
        {
            // Created on first request and reused afterwards.
            instanceCollector.InputCommunicationFrameRepository = instanceCollector.InputCommunicationFrameRepository ?? new InputCommunicationFrameRepository();
            return instanceCollector.InputCommunicationFrameRepository;
        }
    }
}

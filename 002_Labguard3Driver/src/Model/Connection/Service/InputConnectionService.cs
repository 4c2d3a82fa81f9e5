namespace Labguard3Driver.Model.Connection.Service
{
    using System;
    using Labguard3Driver.Context;
    using Labguard3Driver.InstanceCollector;
    using Labguard3Driver.Model.Connection.Adapter;
    using Labguard3Driver.Model.Connection.Entity;
    using Labguard3Driver.Model.Connection.Repository;
    using Labguard3Driver.Model.Common;

    /// <summary>
    /// Implementation of service for gestion of input connection.
    /// </summary>
    internal class InputConnectionService : IInputConnectionService
    {
        /// <summary>
        /// Gets or sets the context of the driver.
        /// </summary>
        public ILabguard3DriverContext Context { get; set; }

        /// <summary>
        /// Gets or sets the repository of input communication frames.
        /// </summary>
        public IInputCommunicationFrameRepository InputCommunicationFrameRepository { get; set; }

        /// <summary>
        /// Gets or sets the repository of communication logs.
        /// </summary>
        public ICommunicationLogRepository CommunicationLogRepository { get; set; }

        /// <summary>
        /// Gets or sets the repository of reception state.
        /// </summary>
        public IReceptionStateRepository ReceptionStateRepository { get; set; }

        /// <summary>
        /// Gets or sets the adapter of Labguard3 communication.
        /// </summary>
        public ILg3CommunicationAdapter Lg3CommunicationAdapter { get; set; }

        /// <inheritdoc />
        public void EnqueueFrame(string endPoint, ConnectionFrameEntity dataReceived)
        {
            // State persists between calls, so a frame split across several received chunks is
            // reassembled.
            var receptionState = this.ReceptionStateRepository.Read(endPoint);

            if (null == receptionState)
            {
                receptionState = this.ResetFrameParser(endPoint);
                this.ReceptionStateRepository.Create(receptionState);
            }

            // One chunk may complete several frames. Parsing continues with a fresh state after
            // each complete frame.
            for (var i = 0; i < dataReceived.Data.Length; i++)
            {
                if (!this.AnalyzeByte(endPoint, dataReceived.Data[i], receptionState))
                {
                    continue;
                }

                // The copy is exactly Size bytes long, so the length and CRC checks see only
                // received bytes and not the unused rest of the buffer.
                var dataReceptionDataCopy = new byte[receptionState.Size];

                Buffer.BlockCopy(receptionState.Data, 0, dataReceptionDataCopy, 0, receptionState.Size);

                // A rejected frame skips the reset below, so the same reception state goes on
                // parsing the next byte.
                if (!IsFrameHasMinimumSize(dataReceptionDataCopy))
                {
                    this.Context.Logger.Error("Invalid communication frame;Frame has not the minimum size required;" + BitConverter.ToString(dataReceptionDataCopy));
                    continue;
                }

                if (!this.Lg3CommunicationAdapter.CheckCrc(dataReceptionDataCopy))
                {
                    this.Context.Logger.Error("Invalid communication frame;CRC error;" + BitConverter.ToString(dataReceptionDataCopy));
                    continue;
                }

                // The full buffer is passed along with Size, and the adapter copies only Size
                // bytes from it.
                var communicationFrame = this.Lg3CommunicationAdapter.BuildCommunicationFrame(receptionState.EndPoint, receptionState.Data, receptionState.Size);

                var communicationLog = this.BuildCommunicationLog(communicationFrame);

                // The input log entry is written before the frame is queued.
                this.CommunicationLogRepository.SendInputLogs(communicationLog);

                this.InputCommunicationFrameRepository.Enqueue(communicationFrame);

                // The new state is stored only by the Update after the loop. The repository keeps
                // the previous entity until then.
                receptionState = this.ResetFrameParser(endPoint);
            }

            // This also stores the state of a frame still in progress, so the next chunk resumes
            // it.
            this.ReceptionStateRepository.Update(receptionState);
        }

        /// <inheritdoc />
        private bool AnalyzeByte(string endPoint, byte data, ReceptionStateEntity receptionState)
        {
            // A library exception counts as "no frame completed". The adapter's copy-back is
            // skipped, so the state is left as it was before this byte.
            try
            {
                return this.Lg3CommunicationAdapter.FrameReceive(data, receptionState);
            }
            catch (Exception e)
            {
                this.Context.Logger.Error("Invalid encapsulated data-" + endPoint + ";" + e.Message);
                return false;
            }
        }

        /// <inheritdoc />
        private ReceptionStateEntity ResetFrameParser(string endPoint)
        {
            // LastByteReceived is left at its default of zero. The buffer is the adapter's maximum
            // frame size.
            return new ReceptionStateEntity
            {
                FrameInReception = false,
                EndPoint = endPoint,
                Data = new byte[this.Lg3CommunicationAdapter.GetMaximumSizeOfCommunicationFrame()],
                Size = 0,
            };
        }

        /// <inheritdoc />
        private CommunicationLogEntity BuildCommunicationLog(CommunicationFrameEntity communicationFrame)
        {
            return new CommunicationLogEntity
            {
                Date = DateTime.Now,
                FrameType = communicationFrame.FrameType,
                EndPoint = communicationFrame.EndPoint,
                SerialNumber = communicationFrame.SerialNumber,
                FrameIndex = communicationFrame.FrameIndex
            };
        }

        /// <summary>
        /// Indicate it the frame is of a valid size
        /// </summary>
        /// <param name="data">Data of the frame</param>
        /// <returns>True if frame size is valid; otherwise false</returns>
        private static bool IsFrameHasMinimumSize(byte[] data)
        {
            // The comparison is strict, so a frame needs at least 7 bytes; 6 is rejected. The
            // adapter later reads byte 5.
            const int MinimumSize = 6;

            return data.Length > MinimumSize;
        }

        /// <inheritdoc />
        public void Clear()
        {
            // Clears the queued frames and reception states of every endpoint.
            this.InputCommunicationFrameRepository.Clear();
            this.ReceptionStateRepository.Clear();
        }
    }

    /// <summary>
    /// Builder for <see cref="InputConnectionService"/>
    /// </summary>
    internal static class InputConnectionServiceBuilder
    {
        /// <summary>
        /// Gets the instance of the input connection service.
        /// </summary>
        /// <param name="context">Driver context</param>
        /// <param name="instanceCollector">Intances collector</param>
        /// <returns>The singleton of the input connection service</returns>
        public static IInputConnectionService GetInstance(ILabguard3DriverContext context, IInstanceCollector instanceCollector)
        {
            // A new service is built on each call, but its repositories come from the collector
            // and are shared. Only the adapter is new each time.
            return new InputConnectionService
            {
                Context = context,
                InputCommunicationFrameRepository = InputCommunicationFrameRepositoryBuilder.GetInstance(instanceCollector),
                CommunicationLogRepository = CommunicationLogRepositoryBuilder.GetInstance(context, instanceCollector),
                ReceptionStateRepository = ReceptionStateRepositoryBuilder.GetInstance(instanceCollector),
                Lg3CommunicationAdapter = new Lg3CommunicationAdapter()
            };
        }
    }
}

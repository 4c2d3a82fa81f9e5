/*
 * Converts between the driver's own frame entities and the types of the Labguard3 communication
 * library, in both directions. On input, FrameReceive feeds one byte at a time to the library's
 * frame parser, and BuildCommunicationFrame turns a finished frame buffer into an entity. On
 * output, BuildCommunicationFrameEntity splits a functional frame into library communication
 * frames, and BuildEncapsulatedFrameEntity wraps them into one byte array for the connection. The
 * adapter holds no state of its own: parser progress lives in the caller's ReceptionStateEntity
 * between calls.
 */
namespace Labguard3Driver.Model.Connection.Adapter
{
    using System.Collections.Generic;
    using System.Linq;
    using Labguard3Driver.Lg3Communication;
    using Labguard3Driver.Lg3Communication.ComFrameTransmission;
    using Labguard3Driver.Lg3Communication.Protocol;
    using Labguard3Driver.Model.Connection.Entity;
    using Labguard3Driver.Model.Common.Entity;

    /// <summary>
    /// Implementation of adapter for Labguard3 communication library.
    /// </summary>
    internal class Lg3CommunicationAdapter : ILg3CommunicationAdapter
    {
        /// <inheritdoc />
        public int GetMaximumSizeOfCommunicationFrame()
        {
            // The input connection service sizes each endpoint's reception buffer from this value,
            // so a frame longer than this has no room in that buffer.
            return 230;
        }

        /// <inheritdoc />
        public bool FrameReceive(byte data, ReceptionStateEntity receptionState)
        {
            // The library parser takes its own ReceptionState by ref, so the entity's fields are
            // copied into one first.
            var lg3ReceptionState = BuildLg3ReceptionState(receptionState);

            var result = FrameTransmission.Receive(data, ref lg3ReceptionState);

            // Writing the parser's results back into the entity lets the next call, for the next
            // byte, continue the same frame.
            UpdateReceptionStateEntity(receptionState, lg3ReceptionState);

            // The input service treats true as a completed frame and then reads Data and Size from
            // the entity.
            return result;
        }

        /// <inheritdoc />
        private static ReceptionState BuildLg3ReceptionState(ReceptionStateEntity receptionState)
        {
            return new ReceptionState
            {
                FrameInReception = receptionState.FrameInReception,
                LastByteReceived = receptionState.LastByteReceived,
                Data = receptionState.Data,
                Size = receptionState.Size
            };
        }

        /// <inheritdoc />
        private void UpdateReceptionStateEntity(ReceptionStateEntity receptionStateEntity, ReceptionState receptionState)
        {
            receptionStateEntity.FrameInReception = receptionState.FrameInReception;
            receptionStateEntity.LastByteReceived = receptionState.LastByteReceived;
            receptionStateEntity.Data = receptionState.Data;
            receptionStateEntity.Size = receptionState.Size;
        }

        /// <inheritdoc />
        public CommunicationFrameEntity BuildCommunicationFrame(string endPoint, byte[] data, byte size)
        {
            var communicationFrameEntity = new CommunicationFrameEntity
            {
                EndPoint = endPoint,
                Data = new byte[size],
                Size = size
            };

            // Only the first size bytes are kept; BlockCopy throws if data holds fewer than size
            // bytes.
            System.Buffer.BlockCopy(data, 0, communicationFrameEntity.Data, 0, size);

            // Header layout used here: byte 0 is the frame type and byte 5 the frame index, so
            // data must have at least six bytes; the input service rejects frames of six bytes or
            // fewer before this call.
            communicationFrameEntity.FrameType = (FrameType)data[0];
            communicationFrameEntity.SerialNumber = ProtocolTools.GetSerialNumber(data);
            communicationFrameEntity.FrameIndex = data[5];

            return communicationFrameEntity;
        }

        /// <inheritdoc />
        public List<CommunicationFrameEntity> BuildCommunicationFrameEntity(FunctionalFrameEntity functionalFrame)
        {
            var communicationFrameEntities = new List<CommunicationFrameEntity>();
            // Starts at 0 on every call and is passed by ref to the library.
            byte frameIndex = 0;

            // The frame length is cast to ushort, so it must fit in 0 to 65535.
            ProtocolTools.BuildCommunicationFrame(functionalFrame.Frame, (ushort)functionalFrame.Frame.Length, functionalFrame.SerialNumber, true, ConvertFrameType(functionalFrame.FrameType, functionalFrame.KeepAlive), ref frameIndex)
                .ForEach(c =>
                {
                    // Type and index are read back from bytes 0 and 5 of each library frame, the
                    // same layout as in BuildCommunicationFrame; serial number and endpoint come
                    // from the functional frame.
                    communicationFrameEntities.Add(new CommunicationFrameEntity
                    {
                        Data = c.Data,
                        Size = c.Size,
                        FrameIndex = c.Data[5],
                        SerialNumber = functionalFrame.SerialNumber,
                        FrameType = (FrameType)c.Data[0],
                        EndPoint = functionalFrame.EndPoint
                    });
                });

            return communicationFrameEntities;
        }

        /// <summary>
        /// Convert the type of frame from the functional usage to appened communication usage.
        /// </summary>
        /// <param name="functionalFrameType">The functional frame type</param>
        /// <param name="keepAlive">Indicate if the communication must be kept alive</param>
        /// <returns>Type of frame for Labguard3 communication library</returns>
        private static FrameType ConvertFrameType(FunctionalFrameType functionalFrameType, bool keepAlive)
        {
            // keepAlive changes only AckEvent and Request; Event and Answer ignore it, e.g.
            // Request with keepAlive true gives RequestKeepAlive.
            switch (functionalFrameType)
            {
                case FunctionalFrameType.Event: return FrameType.Event;

                case FunctionalFrameType.AckEvent:
                {
                    if (keepAlive)
                    {
                        return FrameType.AckEventKeepAlive;
                    }

                    return FrameType.AckEvent;
                }

                case FunctionalFrameType.Answer: return FrameType.Answer;

                case FunctionalFrameType.Request:
                {
                    if (keepAlive)
                    {
                        return FrameType.RequestKeepAlive;
                    }

                    return FrameType.Request;
                }

                // Any other functional type is sent as Event.
                default: return FrameType.Event;
            }
        }

        /// <inheritdoc />
        public EncapsulatedFrameEntity BuildEncapsulatedFrameEntity(List<CommunicationFrameEntity> communicationFrameEntities)
        {
            // First throws on an empty list; the first frame's endpoint is used for the whole
            // encapsulated output.
            var endPoint = communicationFrameEntities.First().EndPoint;

            var encapsulatedData = Communication.EncapsulateCommunicationFrames(communicationFrameEntities
                                                              .Select(communicationFrameEntity => new CommunicationFrame
                                                                  {
                                                                      Data = communicationFrameEntity.Data,
                                                                      Size = communicationFrameEntity.Size
                                                                  })
                                                              .ToList());

            // The library's encapsulated pieces are concatenated in order into one array.
            return new EncapsulatedFrameEntity
            {
                Data = encapsulatedData.SelectMany(f => f.ToList()).ToArray(),
                EndPoint = endPoint
            };
        }

        /// <inheritdoc />
        public bool CheckCrc(byte[] data)
        {
            // The input service calls this before BuildCommunicationFrame, so only frames that
            // pass the CRC check become entities.
            return ProtocolTools.CheckCrc(data);
        }
    }
}

/*
 * Validates a raw decoded frame and splits it into header fields and payload. The length must be 8
 * to 230 bytes; then ProtocolTools.CheckCrc runs on a copy padded into a 230-byte buffer, and only
 * after both checks pass are the fields read. On any failure the out value is null.
 */
using System;
using Labguard3Driver.Lg3Communication.ComFrameTransmission;
using Labguard3Driver.Lg3Communication.Protocol;

namespace Labguard3Driver.Lg3Communication.Lg3CommunicationFrameAnalyzing
{
    public enum ResultType
    {
        OK = 0,
        InvalidCrc,
        InvalidSize
    }

    public class Lg3CommunicationFrameAnalyzer
    {
        private const int MinimumFrameSize = 8;

        public static ResultType AnalyzeFrame(byte[] frame, out Lg3CommunicationFrame communicationFrame)
        {
            communicationFrame = null;

            if (frame.Length < MinimumFrameSize || frame.Length > CommunicationFrame.MaximumSize)
            {
                return ResultType.InvalidSize;
            }

            if (!ProtocolTools.CheckCrc(BuildCommunicationFrame(frame).Data))
            {
                return ResultType.InvalidCrc;
            }

            communicationFrame = new Lg3CommunicationFrame
                                     {
                                         FrameType = (FrameType)frame[0],
                                         SerialNumber = BitConverter.ToUInt32(frame, 1),
                                         SequenceNumber = frame[5]
                                     };

            // Payload length excludes header and footer, e.g. a 20-byte frame gives 12 bytes
            // starting at index 6.
            var dataLength = frame.Length - Lg3CommunicationFrame.HeaderSize - Lg3CommunicationFrame.FooterSize;

            communicationFrame.Data = new byte[dataLength];
            Buffer.BlockCopy(frame, Lg3CommunicationFrame.HeaderSize, communicationFrame.Data, 0, dataLength);
            

            return ResultType.OK;
        }

        /// <summary>
        /// Pads the frame into a full-size CommunicationFrame for the CRC check; the byte cast of
        /// Length is exact because AnalyzeFrame calls it only with 8 to 230 bytes.
        /// </summary>
        private static CommunicationFrame BuildCommunicationFrame(byte[] frame)
        {
            var result = new CommunicationFrame
                             {
                                 Size = (byte)frame.Length,
                                 Data = new byte[CommunicationFrame.MaximumSize]
                             };

            Buffer.BlockCopy(frame, 0, result.Data, 0, frame.Length);

            return result;
        }
    }
}

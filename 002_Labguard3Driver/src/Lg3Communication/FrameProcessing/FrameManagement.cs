/*
 * Turns received link frames into driver commands. BuildPendingFrames splits one frame into its
 * header fields and payload; BuildCommandsFromWorkingFrames joins the payloads of several such
 * pieces, in list order, hands the result to ProtocolTools.Analyze, then builds one command per
 * analyzed entry. Failures while joining or analyzing are written to the console and yield an
 * empty list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Labguard3Driver.Lg3Communication.ComFrameTransmission;
using Labguard3Driver.Lg3Communication.Lg3CommunicationFrameAnalyzing;
using Labguard3Driver.Lg3Communication.Protocol;
using Labguard3Driver.Lg3CommunicationObjects;

namespace Labguard3Driver.Lg3Communication.FrameProcessing
{
    public static class FrameManagement
    {
        public static List<ICommand> BuildCommandsFromWorkingFrames(uint deviceId, List<PendingFrame> workingFrames, bool isClient)
        {
            var commands = new List<ICommand>();
            var frameContent = new FrameContent();
            var status = FrameStatus.IncompleteFrame;
            // workingFrames must be non-empty: its first entry, read before the try, decides
            // whether the whole set is parsed as input or as output.
            var isInput = FrameTypeComparer.IsInput(workingFrames[0].FrameType);

            try
            {
                // Total payload length is summed as ushort, e.g. pieces of 12 and 30 bytes give a
                // 42-byte buffer filled in list order.
                var dataSize = workingFrames.Aggregate((ushort)0, (current, t) => (ushort)(current + t.Data.Length));
                var concatFrame = new byte[dataSize];
                int arrayDataPosition = 0;

                foreach (var frame in workingFrames)
                {
                    Array.Copy(frame.Data, 0, concatFrame, arrayDataPosition, frame.Data.Length);
                    arrayDataPosition += frame.Data.Length;
                }

                try
                {
                    status = ProtocolTools.Analyze(concatFrame, dataSize, isInput, isClient, out frameContent);
                }
                catch (Exception ex)
                {
                    Console.WriteLine("Analyzing working frames failed : " + ex.Message + " - " + ex.StackTrace);
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("Building concatenated frame failed : " + ex.Message + " - " + ex.StackTrace);
            }

            // Status stays IncompleteFrame if anything threw, so no commands are returned;
            // otherwise the first CmdNumber entries of Commands and Data are used pairwise.
            if (status == FrameStatus.OK)
            {
                for (int i = 0; i < frameContent.CommandHeader.CmdNumber; i++)
                {
                    var cmd = CommandFactory.BuildOutput(frameContent.Commands[i]);

                    if (isInput)
                    {
                        cmd.GetInputFromBytes(frameContent.Data[i]);
                    }
                    else
                    {
                        cmd.GetOutputFromBytes(frameContent.Data[i]);
                    }

                    cmd.SerialNumber = deviceId;
                    commands.Add(cmd);
                }
            }
            return commands;
        }

        public static PendingFrame BuildPendingFrames(CommunicationFrame frame)
        {
            // Header layout: byte 0 frame type, bytes 1 to 4 serial number read by BitConverter in
            // host byte order, byte 5 sequence number.
            var serialNumber = BitConverter.ToUInt32(frame.Data, 1);
            var seqNumber = frame.Data[5];
            var frameType = (FrameType)frame.Data[0];

            var payload = GetPayLoad(frame);

            return new PendingFrame
                       {
                           Date = DateTime.UtcNow,
                           SerialNumber = serialNumber,
                           Data = payload,
                           FrameType = frameType,
                           InternalIndex = seqNumber
                       };
        }

        public static byte[] GetPayLoad(CommunicationFrame frame)
        {
            // The payload lies between the 6-byte header and the 2-byte footer, e.g. Size 20 gives
            // 12 bytes copied from index 6.
            var payLoadLength = frame.Size - Lg3CommunicationFrame.HeaderSize - Lg3CommunicationFrame.FooterSize;

            // Frames shorter than 8 bytes, with no Data, or whose Data is too short, yield an
            // empty payload instead of throwing.
            if (payLoadLength < 0 || frame.Data == null || Lg3CommunicationFrame.HeaderSize + payLoadLength > frame.Data.Length)
            {
                return new byte[0];
            }

            var payload = new byte[payLoadLength];

            Buffer.BlockCopy(frame.Data, Lg3CommunicationFrame.HeaderSize, payload, 0, payLoadLength);

            return payload;
        }
    }
}

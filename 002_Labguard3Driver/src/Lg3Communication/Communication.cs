/*
 * Turns lists of commands into byte frames for the Labguard 3 protocol. BuildInputFrame and
 * BuildOutputFrame write each command's input-side or output-side bytes into one body through
 * ProtocolTools.BuildFrame. BuildEventFrame and BuildAnswerFrame then split that body into
 * communication frames that carry the serial number and a running index. They hand that list to
 * FrameTransmission for encapsulation.
 */
namespace Labguard3Driver.Lg3Communication
{
    #region Using

    using System;
    using System.Collections.Generic;
    using System.Linq;

    using ComFrameTransmission;
    using Lg3CommunicationObjects;
    using Lg3CommunicationObjects.LabguardCommands;
    using Protocol;

    #endregion

    public class Communication
    {
        #region Public methods

        /// <summary>
        /// Pairs each command's type with its input-side bytes in list order and marks the body as
        /// input, so fixed-size commands are copied with their input size.
        /// </summary>
        public static byte[] BuildInputFrame(List<ICommand> commands)
        {
            var commandTypes = new Lg3CommandType[commands.Count];
            var dataFrame = new byte[commands.Count][];

            for (int i = 0; i < commands.Count; i++)
            {
                commandTypes[i] = commands[i].Type;
                dataFrame[i] = commands[i].GetBytesFromInput();
            }

            return BuildFrame(true, (byte)commands.Count, commandTypes, dataFrame);
        }

        /// <summary>
        /// Works like BuildInputFrame, but uses each command's output-side bytes and output sizes.
        /// </summary>
        public static byte[] BuildOutputFrame(List<ICommand> commands)
        {
            var commandTypes = new Lg3CommandType[commands.Count];
            var dataFrame = new byte[commands.Count][];

            for (int i = 0; i < commands.Count; i++)
            {
                commandTypes[i] = commands[i].Type;
                dataFrame[i] = commands[i].GetBytesFromOutput();
            }

            return BuildFrame(false, (byte)commands.Count, commandTypes, dataFrame);
        }

        /// <summary>
        /// index goes up by one for every communication frame produced, so the caller's counter
        /// carries on across calls. Event frames are built from the input body with isClient set to
        /// false.
        /// </summary>
        public static List<byte[]> BuildEventFrame(List<ICommand> commandList, uint serialNumber, ref byte index)
        {
            var inputFrame = BuildInputFrame(commandList);
            var commFrames = ProtocolTools.BuildCommunicationFrame(inputFrame, (ushort)inputFrame.Length, serialNumber, false, FrameType.Event, ref index);

            return EncapsulateCommunicationFrames(commFrames);
        }

        /// <summary>
        /// Answer frames are built from the output body and are passed isClient true and
        /// FrameType.Answer.
        /// </summary>
        public static List<byte[]> BuildAnswerFrame(List<ICommand> commandList, uint serialNumber, ref byte index)
        {
            var outputFrame = BuildOutputFrame(commandList);
            var commFrames = ProtocolTools.BuildCommunicationFrame(outputFrame, (ushort)outputFrame.Length, serialNumber, true, FrameType.Answer, ref index);

            return EncapsulateCommunicationFrames(commFrames);
        }

        public static List<byte[]> EncapsulateCommunicationFrames(List<CommunicationFrame> communicationFrames)
        {
            return FrameTransmission.EncapsulateFrames(communicationFrames);
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Builds into a scratch buffer of MaximumFrameSize bytes, then copies only the frameSize
        /// bytes written, so the returned array is exactly the body length.
        /// </summary>
        private static byte[] BuildFrame(bool isInputFrame, byte numberOfCommands, Lg3CommandType[] commands, byte[][] dataFrame)
        {
            var tbuf = new byte[ProtocolTools.MaximumFrameSize];
            ushort frameSize;
            frameSize = ProtocolTools.BuildFrame(tbuf, isInputFrame, numberOfCommands, commands, dataFrame);
            var buf = new byte[frameSize];
            Buffer.BlockCopy(tbuf, 0, buf, 0, frameSize);
            return buf;
        }

        #endregion
    }
}

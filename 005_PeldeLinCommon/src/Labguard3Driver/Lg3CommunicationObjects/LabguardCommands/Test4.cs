/*
 * Encodes a test command as byte frames and decodes replies. Outgoing output frames are laid out
 * as status byte, two-byte count, then data. GetOutputFromBytes parses the same layout and resizes
 * OutputData to the received count. Input frames are three bytes long, with the argument in the
 * first byte.
 */
using System;
using System.Text;
using Labguard3Driver.Lg3CommunicationObjects.CustomTypes;

namespace Labguard3Driver.Lg3CommunicationObjects.LabguardCommands
{
    public class Test4 : CommandCommon, ICommand
    {
        public override byte[] GetBytesFromOutput()
        {
            // Build output frame
            byte[] frame = new byte[OutputSize + DataCount];
            frame[0] = (byte)StatusCommand;
            int firstByte = 1;
            byte[] serializedObject = BitConverter.GetBytes(OutputCount);
            Buffer.BlockCopy(serializedObject, 0, frame, firstByte, serializedObject.Length);
            // The offset advances by the count's length, 2, so the data lands at index 3.
            firstByte += serializedObject.Length;
            Buffer.BlockCopy(OutputData, 0, frame, firstByte, OutputData.Length);
            return frame;
        }

        public override byte[] GetBytesFromInput()
        {
            byte[] frame = new byte[InputSize];
            frame[0] = InputArgument;
            return frame;
        }
        public override void GetOutputFromBytes(byte[] frame)
        {
            StatusCommand = (StatusCommand)frame[0];
            OutputCount = BitConverter.ToUInt16(frame, 1);
            // A zero count leaves OutputData empty and the loop does not run.
            OutputData = new byte[OutputCount];
            ushort firstByte = 3;
            for (int i = 0; i < OutputCount; i++)
            {
                OutputData[i] = frame[firstByte + i];
            }
        }

        public const int DataCount = 500;
        public const byte DataValue = 17;

        /// <summary>
        /// Defaults to 17, so an input frame from a fresh instance starts with that byte.
        /// </summary>
        public byte InputArgument { get; set; } = DataValue;

        public ushort OutputCount { get; set; } = DataCount;

        public byte[] OutputData { get; set; } = new byte[DataCount];

        public override ushort CountSize
        {
            get;
        } = 2;

        public override ushort ElementSize
        {
            get;
        } = 8;

        public override ushort InputSize
        {
            get;
        } = 3;

        public override ushort OutputSize
        {
            get;
        } = 3;
    }
}

/*
 * Sends a content block in a fixed 200-byte frame and takes back a one-byte status reply.
 * GetInputFromBytes parses nothing.
 */
using System;
using System.Text;
using Labguard3Driver.Lg3CommunicationObjects.CustomTypes;

namespace Labguard3Driver.Lg3CommunicationObjects.LabguardCommands
{
    public class TransfersFirmware : CommandCommon, ICommand
    {
        public override ushort OutputSize
        {
            get;
        } = 1;

        private readonly ushort inputSize = 200;
        
        public override ushort InputSize
        {
            get { return inputSize; }
        }

        private byte[] content;
        /// <summary>
        /// Lazily creates a zeroed 200-byte buffer on first read. Content shorter than 200 bytes is
        /// zero-padded in the frame; longer content makes the BlockCopy in GetBytesFromInput throw.
        /// </summary>
        public byte[] Content
        {
            get 
            {
                if (content == null)
                {
                    content = new byte[inputSize];
                }
                return content;
            }
            set { content = value; }
        }

        public override byte[] GetBytesFromInput()
        {
            byte[] frame = new byte[InputSize];
            Buffer.BlockCopy(Content, 0, frame, 0, Content.Length);
            return frame;
        }
        public override byte[] GetBytesFromOutput()
        {
            byte[] frame = new byte[OutputSize];
            // Only the first byte of the two-byte short is copied, which on a little-endian host
            // is the low byte of the status value.
            Buffer.BlockCopy(BitConverter.GetBytes((short)StatusCommand), 0, frame, 0, 1);
            return frame;
        }
        public override void GetInputFromBytes(byte[] frame)
        {

        }
        public override void GetOutputFromBytes(byte[] frame)
        {
            StatusCommand = (StatusCommand)frame[0];
        }
    }
}

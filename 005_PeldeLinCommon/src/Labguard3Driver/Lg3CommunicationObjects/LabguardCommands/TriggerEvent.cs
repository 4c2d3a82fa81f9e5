/*
 * Frames a trigger-event command. The input frame is 9 bytes: CommandId in bytes 0 to 3,
 * SerialNumberOfProduct in bytes 4 to 7, and the event type in byte 8. The output frame is 5
 * bytes: CommandId in bytes 0 to 3 and the status in byte 4. Writes use BitConverter in machine
 * byte order, and reads use CustomBitConverter.
 */
using System;
using System.Text;
using Labguard3Driver.Lg3CommunicationObjects.CustomTypes;
using Labguard3Driver.Lg3CommunicationObjects.Misc;

namespace Labguard3Driver.Lg3CommunicationObjects.LabguardCommands
{
    // This test allow us tu trigger a event
    public class TriggerEvent : CommandCommon, ICommand, ICommandId
    {
        public override ushort InputSize
        {
            get;
        } = 9;

        public override ushort OutputSize
        {
            get;
        } = 5;

        public uint SerialNumberOfProduct { get; set; }

        /// <summary>
        /// Defaults to EventVersion. Only the low byte of the enum value goes into the frame.
        /// </summary>
        public Lg3CommandType EventType { get; set; }
            = Lg3CommandType.EventVersion;

        public override byte[] GetBytesFromInput()
        {
            byte[] frame = new byte[InputSize];
            Buffer.BlockCopy(BitConverter.GetBytes(CommandId),0, frame, 0, 4);
            Buffer.BlockCopy(BitConverter.GetBytes(SerialNumberOfProduct), 0, frame, 4, 4);
            frame[8] = (byte)EventType;
            return frame;
        }

        public override byte[] GetBytesFromOutput()
        {
            byte[] frame = new byte[OutputSize];
            Buffer.BlockCopy(BitConverter.GetBytes(CommandId), 0, frame, 0, 4);
            frame[4] = (byte)StatusCommand;
            return frame;
        }

        /// <summary>
        /// The offsets passed to CustomBitConverter are 0, 32 and 64, unlike the byte offsets 0, 4
        /// and 8 that GetBytesFromInput writes. Change them only together with CustomBitConverter's
        /// offset rule.
        /// </summary>
        public override void GetInputFromBytes(byte[] frame)
        {
            CommandId = CustomBitConverter.ToUInt32(frame, 0);
            SerialNumberOfProduct = CustomBitConverter.ToUInt32(frame, 32);
            EventType = (Lg3CommandType)CustomBitConverter.ToByte(frame, 64);
        }
        /// <summary>
        /// Reads the status from byte 4, where GetBytesFromOutput writes it, so the frame must hold
        /// at least 5 bytes.
        /// </summary>
        public override void GetOutputFromBytes(byte[] frame)
        {
            CommandId = CustomBitConverter.ToUInt32(frame, 0);
            StatusCommand = (StatusCommand)frame[4];
        }

        public uint CommandId { get; set; }
    }
}

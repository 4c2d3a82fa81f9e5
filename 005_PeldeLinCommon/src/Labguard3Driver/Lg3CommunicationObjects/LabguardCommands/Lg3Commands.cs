/*
 * Defines commands that lay out their own fixed-size frames instead of using the structured
 * Builder path, plus one structured event command. Each fixed command writes fields into a zeroed
 * array of InputSize or OutputSize bytes and reads them back at matching positions. The first
 * output byte carries the StatusCommand value.
 */
using System;
using Labguard3Driver.Lg3CommunicationObjects.CustomTypes;
using Labguard3Driver.Lg3CommunicationObjects.Misc;

namespace Labguard3Driver.Lg3CommunicationObjects.LabguardCommands
{
    public class AddTransmitterRadio : CommandCommon, ICommand, ICommandId
    {
        public uint CommandId { get; set; }

        public uint ProductSerialNumber { get; set; }
        public ushort RadioAddress { get; set; }

        public override ushort InputSize { get; } = 129;

        public override ushort OutputSize { get; } = 5;

        public override byte[] GetBytesFromInput()
        {
            byte[] frame = new byte[InputSize];
            frame = CustomBitConverter.SetValue(frame, CommandId, 0);
            frame = CustomBitConverter.SetValue(frame, ProductSerialNumber, 32);
            frame = CustomBitConverter.SetValue(frame, RadioAddress, 64);
            return frame;
        }

        public override byte[] GetBytesFromOutput()
        {
            byte[] frame = new byte[OutputSize];
            frame = CustomBitConverter.SetValue(frame, (byte)StatusCommand, 0);
            // Position 8 matches byte offset 1, where GetOutputFromBytes reads CommandId back
            // after the single status byte.
            frame = CustomBitConverter.SetValue(frame, CommandId, 8);
            return frame;
        }

        public override void GetInputFromBytes(byte[] frame)
        {
            CommandId = BitConverter.ToUInt32(frame, 0);
            ProductSerialNumber = CustomBitConverter.ToUInt32(frame, 32);
            RadioAddress = CustomBitConverter.ToUInt16(frame, 64);
        }

        public override void GetOutputFromBytes(byte[] frame)
        {
            StatusCommand = (StatusCommand)frame[0];
            CommandId = BitConverter.ToUInt32(frame, 1);
        }
    }

    public class BootLoader : CommandCommon, ICommand
    {
        private const String Btldrkey = "gotobootloader";

        private const String Firmkey = "gotofirmware";
        /// <summary>
        /// Defaults to the bootloader key. SetAction switches it, and a frame read through
        /// GetInputFromBytes replaces it.
        /// </summary>
        private String key = "gotobootloader";
        public override ushort InputSize { get; } = 15;

        public override ushort OutputSize { get; } = 1;

        public override byte[] GetBytesFromInput()
        {
            byte[] frame = new byte[InputSize];
            // The key is padded with zero characters to 15 characters, filling all 15 bytes of the
            // input frame; the 120 passed here is 15 times 8.
            frame = CustomBitConverter.SetValue(frame, key.PadRight(15, '\0'), 0, 120);
            return frame;
        }

        public override byte[] GetBytesFromOutput()
        {
            byte[] frame = new byte[OutputSize];
            byte value = (byte)StatusCommand;
            // Copies only the first byte of the two-byte short, which on a little-endian machine
            // is the status value itself.
            Buffer.BlockCopy(BitConverter.GetBytes((short)value), 0, frame, 0, 1);
            return frame;
        }

        public override void GetInputFromBytes(byte[] frame)
        {
            key = CustomBitConverter.ToString(frame, 0, 120);
        }

        public override void GetOutputFromBytes(byte[] frame)
        {
            StatusCommand = (StatusCommand)frame[0];
        }

        /// <summary>
        /// Any BootloaderAction value other than the two handled leaves the current key unchanged.
        /// </summary>
        public void SetAction(BootloaderAction action)
        {
            switch (action)
            {
                case BootloaderAction.RebootToBootloader:
                    key = BootLoader.Btldrkey;
                    break;

                case BootloaderAction.RebootToFirmware:
                    key = BootLoader.Firmkey;
                    break;
            }
        }
    }

    public class CommandHalt : CommandCommon, ICommand
    {
        /// <summary>
        /// Left at zero, so the input frame is an empty array and GetInputFromBytes reads nothing.
        /// </summary>
        public override ushort InputSize { get; }

        public override ushort OutputSize { get; } = 1;

        public override byte[] GetBytesFromInput()
        {
            byte[] frame = new byte[InputSize];
            return frame;
        }

        public override byte[] GetBytesFromOutput()
        {
            byte[] frame = new byte[OutputSize];
            byte value = (byte)StatusCommand;
            // Same single-byte status copy as BootLoader: only the first byte of the short goes
            // into the one-byte frame.
            Buffer.BlockCopy(BitConverter.GetBytes((short)value), 0, frame, 0, 1);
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

    /// <summary>
    /// Structured command: CommandCommon builds and parses its frames from the parameter list
    /// loaded under its class name.
    /// </summary>
    public class EventAddressBook : CommandCommon, ICommand, IStructuredCommand
    {
        public AddressBook AddressBook { get; set; } = new AddressBook();

        /// <summary>
        /// Starts at CTime zero; CommandCommon.GetBytesFromOutput replaces it with the current UTC
        /// time when the output frame is built.
        /// </summary>
        public DateTime Date { get; set; } = CTimeConverter.ConvertCTime(0);
    }
}

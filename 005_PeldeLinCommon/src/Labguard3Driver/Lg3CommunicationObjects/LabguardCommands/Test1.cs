
/*
 * A one-byte round-trip command. The input frame is a single byte holding InputArgument, 9 by
 * default, and the first byte of the reply frame is stored in OutputArgument.
 */
namespace Labguard3Driver.Lg3CommunicationObjects.LabguardCommands
{
    public class Test1 : CommandCommon, ICommand
    {
        public const byte DataValue = 9;

        public byte InputArgument { get; set; } = Test1.DataValue;

        public byte OutputArgument { get; set; }

        public override ushort InputSize
        {
            get;
        } = 1;

        public override ushort OutputSize
        {
            get;
        } = 1;

        public override byte[] GetBytesFromInput()
        {
            byte[] frame = new byte[InputSize];
            frame[0] = InputArgument;
            return frame;
        }

        /// <summary>
        /// Reads only index 0, so the frame must hold at least one byte. Any further bytes are
        /// ignored.
        /// </summary>
        public override void GetOutputFromBytes(byte[] frame)
        {
            OutputArgument = frame[0];
        }
    }
}

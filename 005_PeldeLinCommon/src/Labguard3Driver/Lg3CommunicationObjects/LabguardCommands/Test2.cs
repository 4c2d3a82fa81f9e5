
/*
 * A 500-byte round-trip command. The constructor fills InputArgument with 500 copies of the value
 * 2. GetBytesFromInput and the static BuildTest2 both copy the first InputSize bytes into a new
 * frame. GetOutputFromBytes copies the whole reply frame into OutputArgument.
 */
namespace Labguard3Driver.Lg3CommunicationObjects.LabguardCommands
{
    public class Test2 : CommandCommon, ICommand
    {
        public override ushort InputSize
        {
            get;
        } = 500;

        public override ushort OutputSize
        {
            get;
        } = 500;

        public const int DataValue = 2;

        public Test2()
        {
            InputArgument = new byte[InputSize];
            for (int i = 0; i < InputSize; i++)
            {
                InputArgument[i] = DataValue;
            }
        }

        public byte[] InputArgument { get; set; }

        public byte[] OutputArgument { get; set; }

        /// <summary>
        /// Produces the same frame as GetBytesFromInput, but for a given instance. InputArgument
        /// must hold at least InputSize bytes or indexing throws.
        /// </summary>
        public static byte[] BuildTest2(Test2 input)
        {
            byte[] frame = new byte[input.InputSize];
            for (int i = 0; i < input.InputSize; i++)
            {
                frame[i] = input.InputArgument[i];
            }
            return frame;
        }

        public override byte[] GetBytesFromInput() 
        {
            byte[] frame = new byte[InputSize];
            for (int i = 0; i < InputSize; i++)
            {
                frame[i] = InputArgument[i];
            }
            return frame;
        }
        /// <summary>
        /// Sizes OutputArgument from the frame length, not from OutputSize, so a reply of any
        /// length is kept whole.
        /// </summary>
        public override void GetOutputFromBytes(byte[] frame)
        {
            OutputArgument = new byte[frame.Length];
            for (int i = 0; i < frame.Length; i++)
            {
                OutputArgument[i] = frame[i];
            }
        }
    }
}

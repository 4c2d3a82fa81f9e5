/*
 * Contract for a command object with an input payload and an output payload. Each payload can be
 * converted to and from a byte frame and shown as a string, and the object also exposes its sizes,
 * its target serial number and its command kind.
 */
using Labguard3Driver.Lg3CommunicationObjects.LabguardCommands;

namespace Labguard3Driver.Lg3CommunicationObjects
{
    public interface ICommand
    {
        ushort CountSize { get; }

        ushort ElementSize { get; }

        string InputDataAsString { get; }

        ushort InputSize { get; }

        string OutputDataAsString { get; }

        ushort OutputSize { get; }

        uint SerialNumber { get; set; }

        Lg3CommandType Type { get; }

        byte[] GetBytesFromInput();

        byte[] GetBytesFromOutput();

        void GetInputFromBytes(byte[] frame);

        void GetOutputFromBytes(byte[] frame);
    }
}

/*
 * Outcome of analyzing a frame or an exchange; OK is zero and every other value is a kind of
 * failure.
 */
namespace Labguard3Driver.Lg3Communication.Protocol
{
    public enum FrameStatus
    {
        OK = 0,
        IncompleteFrame,
        InvalidCommand,
        InvalidInputSize,
        InvalidOutputSize,
        UnexpectedFrame,
        InvalidCrc,
        NoAnswer,
        NoCommunicationPort,
        UnexpectedError
    }
}

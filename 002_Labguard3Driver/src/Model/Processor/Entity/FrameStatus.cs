/*
 * Model-side frame status that mirrors the protocol FrameStatus member for member and value for
 * value.
 */
namespace Labguard3Driver.Model.Processor.Entity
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

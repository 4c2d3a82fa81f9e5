/*
 * Command header holding a command count and a status; Size gives its wire length of 2 bytes.
 */
namespace Labguard3Driver.Lg3Communication.Protocol
{
    public struct CommandHeader
    {
        public const byte Size = 2;

        public byte CmdNumber;

        public FrameStatus Status;
    }
}

/*
 * Analyzed frame body: Commands[i] and Data[i] pair up for the first CommandHeader.CmdNumber
 * entries.
 */
using Labguard3Driver.Lg3CommunicationObjects.LabguardCommands;

namespace Labguard3Driver.Lg3Communication.Protocol
{
    public struct FrameContent
    {
        public CommandHeader CommandHeader;
        
        public byte[][] Data;
        
        public Lg3CommandType[] Commands;
    }
}

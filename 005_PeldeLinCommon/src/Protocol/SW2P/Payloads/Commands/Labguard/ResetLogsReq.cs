/*
 * Probe request that adds one byte-sized LogType enum to the fields handled by its base.
 */
using PeldeLin.Binary;

using Labguard3Driver.Lg3CommunicationObjects.CustomTypes;

namespace PeldeLin.Common.Protocol.SW2P.Payloads.Commands.Labguard
{
    public class ResetLogsReq : AbstractLabguardProbeCommand
    {
        public BinEnumByte<LogType> LogType { get; private set; }

        /// <summary>
        /// No base call is written, so the parameterless base constructor runs implicitly before
        /// LogType is created and registered.
        /// </summary>
        public ResetLogsReq(byte[] payload)
        {
            LogType = new BinEnumByte<LogType>();

            Register(LogType);
            Read(payload);
        }

        public ResetLogsReq(short _commandId, uint serialNumber, byte channel, LogType logType)
            : base(_commandId, serialNumber, channel)
        {
            LogType = new BinEnumByte<LogType>(logType);

            Register(LogType);
        }
    }
}

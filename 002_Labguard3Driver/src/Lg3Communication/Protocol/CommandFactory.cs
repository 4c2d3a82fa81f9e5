/*
 * Maps a command type to a command object and reads its size descriptors. Each query builds a new
 * instance by passing the enum member's name to ReflexionTools.CreateInstance and casting the
 * result to ICommand, so the result depends on that name.
 */
namespace Labguard3Driver.Lg3Communication.Protocol
{
    #region Using


    using Lg3CommunicationObjects;
    using Lg3CommunicationObjects.LabguardCommands;
    using Lg3CommunicationObjects.Misc;

    #endregion

    public static class CommandFactory
    {
        public static ICommand BuildOutput(Lg3CommandType commandType)
        {
            return (ICommand)ReflexionTools.CreateInstance(commandType.ToString());
        }

        public static ushort GetCountSize(Lg3CommandType commandType)
        {
            var cmd = BuildOutput(commandType);
            return cmd.CountSize;
        }

        /// <summary>
        /// ProtocolTools treats a command with a non-zero element size as variable-length.
        /// </summary>
        public static ushort GetElementSize(Lg3CommandType commandType)
        {
            var cmd = BuildOutput(commandType);
            return cmd.ElementSize;
        }

        public static ushort GetInputSize(Lg3CommandType commandType)
        {
            var cmd = BuildOutput(commandType);
            return cmd.InputSize;
        }

        public static ushort GetOutputSize(Lg3CommandType commandType)
        {
            var cmd = BuildOutput(commandType);
            return cmd.OutputSize;
        }
    }
}

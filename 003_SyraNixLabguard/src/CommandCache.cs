using PeldeLin.Common.Protocol.SW2P;
using System.Collections.Generic;

namespace SyraNix.LabguardAccessPoint
{
    /// <summary>
    /// Identifiant SW2P des commandes envoyées aux appareils, retrouvé à l'arrivée de la réponse LG3
    /// </summary>
    class CommandCache
    {
        #region Attributes

        readonly Dictionary<(uint, EnumSubTypeCommand), short> commandIds = new Dictionary<(uint, EnumSubTypeCommand), short>();

        #endregion


        public void AddCommand(uint serial, EnumSubTypeCommand subType, short commandId)
        {
            lock (commandIds)
            {
                commandIds[(serial, subType)] = commandId;
            }
        }

        public short? GetCommandId(uint serial, EnumSubTypeCommand subType)
        {
            lock (commandIds)
            {
                return commandIds.TryGetValue((serial, subType), out short commandId) ? commandId : (short?)null;
            }
        }
    }
}

using System.Collections.Generic;

namespace SyraNix.LabguardAccessPoint
{
    /// <summary>
    /// Voie de la sonde visée par une commande, retrouvée à l'arrivée de la réponse LG3
    /// </summary>
    class ChannelCache
    {
        #region Attributes

        readonly Dictionary<(uint, short), byte> channels = new Dictionary<(uint, short), byte>();

        #endregion


        public void AddChannel(uint serial, byte channel, short commandId)
        {
            lock (channels)
            {
                channels[(serial, commandId)] = channel;
            }
        }

        public byte? GetChannel(uint serial, short commandId)
        {
            lock (channels)
            {
                return channels.TryGetValue((serial, commandId), out byte channel) ? channel : (byte?)null;
            }
        }
    }
}

/*
 * Describes what one endpoint reported: whether it is a receiver, the receiver's serial number,
 * and its transmitters with their probes. ToJson turns this into a JSON object by string
 * concatenation.
 */
using System;
using System.Collections.Generic;

namespace Labguard3Driver.Model.CommandsProcessing.Entity
{
    public class NetworkNotificationEntity
    {
        public string Endpoint { get; set; }
        public bool IsReceiver { get; set; }
        public UInt32 ReceiverSerialNumber { get; set; }
        public List<TransmitterEntity> Transmitters { get;set; } = new List<TransmitterEntity> ();

        public string ToJson()
        {
            // Separators go only between items, so an empty Transmitters list gives
            // "Transmitters":[]. Two transmitters without probes give
            // [{"SerialNumber":1,"Probes":[]},{"SerialNumber":2,"Probes":[]}].
            string json = "{";
            json += "\"Endpoint\":\"" + Endpoint + "\",";
            // Lower-casing bool.ToString turns True and False into the JSON literals true and
            // false.
            json += "\"IsReceiver\":" + IsReceiver.ToString().ToLower() + ",";
            json += "\"ReceiverSerialNumber\":" + ReceiverSerialNumber.ToString() + ",";
            json += "\"Transmitters\":[";
            for (int i = 0; i < Transmitters.Count; i++)
            {
                json += "{\"SerialNumber\":" + Transmitters[i].SerialNumber.ToString() + ",";
                json += "\"Probes\":[";
                for (int j = 0; j < Transmitters[i].Probes.Count; j++)
                {
                    json += "{\"SerialNumber\":" + Transmitters[i].Probes[j].SerialNumber.ToString() + "}";
                    if (j < Transmitters[i].Probes.Count - 1)
                    {
                        json += ",";
                    }
                }
                json += "]";
                json += "}";
                if (i < Transmitters.Count - 1)
                {
                    json += ",";
                }
            }
            json += "]";
            json += "}";
            return json;
        }
    }
}

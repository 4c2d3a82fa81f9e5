/*
 * Models an incoming message as a tree: OrangeMessage holds the stream id, timestamp, model, tags,
 * payload wrapper and metadata. The radio details sit at Metadata.Network.Lora, and an optional
 * Location sits below that.
 */
using System;
using System.Collections.Generic;

namespace PeldeLin.Common.Protocol.LoRa
{
    public class OrangeMessage
    {
        public string StreamId { get; set; }
        public DateTime Timestamp { get; set; }
        public string Model { get; set; }
        /// <summary>
        /// The payload arrives as a string wrapped in PayloadStruct, not as bytes, so it must be
        /// decoded before it can be parsed as a binary payload.
        /// </summary>
        public PayloadStruct Value { get; set; }
        public List<string> Tags { get; set; }
        public MetadataStruct Metadata { get; set; }
    }
  

   
    public class PayloadStruct
    {
        public string Payload { get; set; }
    }
    public class MetadataStruct
    {
        public string Source { get; set; }
        public string Connector { get; set; }
        public NetworkStruct Network { get; set; }
    }
    public class NetworkStruct
    {
        public LoraStruct Lora { get; set; }
    }
    public class LoraStruct
    {
        public string DevEUI { get; set; }
        public int Port { get; set; }
        public int Fcnt { get; set; }
        /// <summary>
        /// Rssi and Snr are floats here, unlike the int RSSI in GatewayMessage and the short RSSI
        /// in LoRaProtocolData.
        /// </summary>
        public float Rssi { get; set; }
        public float Snr { get; set; }
        public int Sf { get; set; }
        public LocationStruct Location { get; set; }
        public int SignalLevel { get; set; }
    }
    public class LocationStruct
    {
        public float Lat { get; set; }
        public float Lon { get; set; }
        public float Alt { get; set; }
        public float Accuracy { get; set; }
    }
}

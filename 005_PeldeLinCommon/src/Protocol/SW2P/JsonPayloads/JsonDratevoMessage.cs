/*
 * Describes a JSON message body with a serial, a name, a block of timed measures and optional
 * sensor details, each under a short property key. It inherits GetBytes and Read from
 * AbstractJsonMesssage, so an instance is written to and read from UTF-8 JSON with those shared
 * settings. Nullable members left null are dropped from the output.
 */
using System.Collections.Generic;

namespace PeldeLin.Common.Protocol.SW2P.JsonPayloads
{
    public class JsonDratevoMessage : AbstractJsonMesssage
    {
        [Newtonsoft.Json.JsonProperty("s")]
        public string Serial { get; set; }

        [Newtonsoft.Json.JsonProperty("n")]
        public string Name { get; set; }

        [Newtonsoft.Json.JsonProperty("m")]
        public JsonMeasures MeasureData { get; set; }

        [Newtonsoft.Json.JsonProperty("i")]
        public JsonSensorInfo Infos { get; set; }

        public class JsonMeasures
        {
            [Newtonsoft.Json.JsonProperty("d")]
            public int DataloggingPeriodSec { get; set; }

            [Newtonsoft.Json.JsonProperty("cd")]
            public string CommDeviceSerial { get; set; }

            [Newtonsoft.Json.JsonProperty("m")]
            public List<JsonMeasure> Measures { get; set; }

            /// <summary>
            /// Latitude and Longitude are nullable, so a message without a position leaves out la
            /// and lo on write and reads them back as null.
            /// </summary>
            [Newtonsoft.Json.JsonProperty("la")]
            public double? Latitude { get; set; }

            [Newtonsoft.Json.JsonProperty("lo")]
            public double? Longitude { get; set; }

            public class JsonMeasure
            {
                /// <summary>
                /// A decimal keeps the digits of the JSON number as written instead of rounding
                /// them through a binary floating-point value.
                /// </summary>
                [Newtonsoft.Json.JsonProperty("v")]
                public decimal Value { get; set; }

                [Newtonsoft.Json.JsonProperty("t")]
                public uint Timestamp { get; set; }
            }
        }

        public class JsonSensorInfo
        {
            [Newtonsoft.Json.JsonProperty("mx")]
            public decimal? MaxValueProbe { get; set; }

            [Newtonsoft.Json.JsonProperty("mn")]
            public decimal? MinValueProbe { get; set; }

            [Newtonsoft.Json.JsonProperty("cdt")]
            public uint? CalibrationDateTime { get; set; }

            [Newtonsoft.Json.JsonProperty("vdt")]
            public uint? ValidityDateTime { get; set; }

            [Newtonsoft.Json.JsonProperty("b")]
            public byte? BatteryLevel { get; set; }
        }
    }
}

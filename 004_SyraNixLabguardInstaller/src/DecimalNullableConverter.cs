using System;
using System.Collections.Generic;
using System.Globalization;
using Newtonsoft.Json;

namespace PeldeLin.Labguard.Installer
{
    /// <summary>
    /// Lecture des decimal? et decimal?[] des certificats Labguard (json_command de lg3_configs).
    /// Une valeur vide, NaN ou illisible donne null.
    /// </summary>
    internal class DecimalNullableConverter : JsonConverter
    {
        public override bool CanWrite => false;

        public override bool CanConvert(Type objectType)
        {
            return objectType == typeof(decimal?) || objectType == typeof(decimal?[]);
        }

        public override object ReadJson(JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer)
        {
            if (objectType == typeof(decimal?[]))
            {
                if (reader.TokenType != JsonToken.StartArray)
                    return null;
                List<decimal?> values = new List<decimal?>();
                while (reader.Read() && reader.TokenType != JsonToken.EndArray)
                    values.Add(ReadDecimal(reader));
                return values.ToArray();
            }
            return ReadDecimal(reader);
        }

        private static decimal? ReadDecimal(JsonReader reader)
        {
            switch (reader.TokenType)
            {
                case JsonToken.Integer:
                case JsonToken.Float:
                    double d = Convert.ToDouble(reader.Value, CultureInfo.InvariantCulture);
                    if (double.IsNaN(d) || double.IsInfinity(d))
                        return null;
                    return Convert.ToDecimal(d);
                case JsonToken.String:
                    if (decimal.TryParse((string)reader.Value, NumberStyles.Float, CultureInfo.InvariantCulture, out decimal value))
                        return value;
                    return null;
                case JsonToken.Null:
                    return null;
                default:
                    throw new JsonSerializationException("decimal? attendu : " + reader.TokenType);
            }
        }

        public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer)
        {
            throw new NotSupportedException();
        }
    }
}

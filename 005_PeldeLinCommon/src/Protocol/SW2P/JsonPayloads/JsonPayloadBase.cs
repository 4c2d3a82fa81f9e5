/*
 * Gives the JSON payload classes a shared encoding. GetBytes serializes the runtime object to
 * UTF-8 JSON, and Read<T> parses UTF-8 JSON into any type T. Both use one static settings object.
 */
using System.Text;
using Newtonsoft.Json;
using Newtonsoft.Json.Serialization;

namespace PeldeLin.Common.Protocol.SW2P.JsonPayloads
{
    public class AbstractJsonMesssage
    {
        public byte[] GetBytes()
        {
            return Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(this, JsonSerializerSettings));
        }

        public static T Read<T>(byte[] bytes)
        {
            return JsonConvert.DeserializeObject<T>(Encoding.UTF8.GetString(bytes), JsonSerializerSettings);
        }

        /// <summary>
        /// Null members are left out of the output, and the explicit keys are already lowercase, so
        /// camel casing leaves them as written.
        /// </summary>
        private static readonly JsonSerializerSettings JsonSerializerSettings = new JsonSerializerSettings
        {
            ContractResolver = new CamelCasePropertyNamesContractResolver(),
            NullValueHandling = NullValueHandling.Ignore
        };
    }
}

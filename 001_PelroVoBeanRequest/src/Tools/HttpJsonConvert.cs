using Newtonsoft.Json;
using Newtonsoft.Json.Serialization;

namespace PelroVo.Tools
{
    /// <summary>
    /// JSON bodies of the requests: property names in camelCase, null values left out.
    /// </summary>
    public class HttpJsonConvert
    {
        private static readonly JsonSerializerSettings settings = new JsonSerializerSettings
        {
            ContractResolver = new DefaultContractResolver { NamingStrategy = new CamelCaseNamingStrategy() },
            NullValueHandling = NullValueHandling.Ignore
        };

        public static string SerializeObject(object value)
        {
            return JsonConvert.SerializeObject(value, settings);
        }
    }
}

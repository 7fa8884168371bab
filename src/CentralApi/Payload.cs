/*
 * Holds a JSON object's "_id" value, which Newtonsoft.Json maps to Id.
 */
using Newtonsoft.Json;

namespace belmeTix.AppCommon.CentralApi
{
    public class payload
    {
        [JsonProperty("_id")]
        public string Id { get; set; }
    }

}

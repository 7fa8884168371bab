/*
 * Plain data classes that Newtonsoft.Json maps to and from JSON. Each JsonProperty attribute ties
 * a property to its exact JSON key, so renaming a C# property keeps the wire format but editing an
 * attribute string changes it. CentralApiUploadLogger has no attributes, so its keys follow its
 * property names.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace belmeTix.AppCommon.CentralApi
{
    #region Login
    public class CentralApiUploadLogger
    {
        public int Status { get; set; }
        public string Description { get; set; }
        public string RequestHash { get; set; }

        /// <summary>
        /// The members have no explicit values, so Processing is 0 and Completed is 1; reordering
        /// them changes those numbers.
        /// </summary>
        public enum Activity
        {
            Processing,
            Completed
        }
    }
    public class Token
    {
        [JsonProperty("jwtToken")]
        public string JwtToken { get; set; }
        [JsonProperty("rabbitHostname")]
        public string RabbitHostName { get; set; }
        /// <summary>
        /// Keys here mix camelCase and snake_case ("site_id"); each must match the JSON spelling
        /// exactly.
        /// </summary>
        [JsonProperty("site_id")]
        public string SiteId { get; set; }
        [JsonProperty("channelName")]
        public string ChannelName { get; set; }
        [JsonProperty("sites")]
        public List<site> Sites { get; set; }
    }
    #endregion
    #region Download

    public class SiteProfileResponse
    {
        [JsonProperty("lastUpdate")]
        public string LastUpdate { get; set; }
        /// <summary>
        /// The leading underscore is part of the key.
        /// </summary>
        [JsonProperty("_kd")]
        public Kd Kd { get; set; }
    }

    public class StatusResponse
    {
        [JsonProperty("status")]
        public string Status { get; set; }
        [JsonProperty("detail")]
        public string detail { get; set; }
    }

    public class VerifyResponse
    {
        [JsonProperty("siteid")]
        public string SiteId { get; set; }
        [JsonProperty("sitename")]
        public string SiteName { get; set; }
    }
    /// <summary>
    /// Same keys and types as StatusResponse, so one JSON body fills either class.
    /// </summary>
    public class DownloadResponse
    {
        [JsonProperty("status")]
        public string Status { get; set; }
        [JsonProperty("detail")]
        public string detail { get; set; }
    }
    public class Integrators
    {
        [JsonProperty("pointy")]
        public Pointy Pointy { get; set; }

        [JsonProperty("mobileInventory")]
        public MobileAppInventory MobileInventory { get; set; }
    }
    public class Pointy
    {
        [JsonProperty("_id")]
        public string Id { get; set; }
        [JsonProperty("active")]
        public bool Active { get; set; }
        [JsonProperty("retailer_auth_key")]
        public string RetailerAuthKey { get; set; }
        /// <summary>
        /// Kept as a string, so no time format is parsed here.
        /// </summary>
        [JsonProperty("sendTime")]
        public string SendTime { get; set; }
    }
    #endregion
}

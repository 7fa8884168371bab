/*
 * Carries one user-named tender: its name, its category text, and the same daily, weekly, monthly,
 * annual and NrsTotals blocks as the fixed tender classes.
 */
using Newtonsoft.Json;
using System;

namespace belmeTix.AppCommon.CentralApi
{
    [Serializable]
    public class CustomTenders
    {
        [JsonProperty("name")]
        public string Name { get; set; }

        /// <summary>
        /// Free text rather than the Category enum, so nothing here checks it against the enum's
        /// names.
        /// </summary>
        [JsonProperty("category")]
        public string Category { get; set; }

        [JsonProperty("daily")]
        public Daily Daily { get; set; }

        [JsonProperty("weekly")]
        public Weekly Weekly { get; set; }

        [JsonProperty("monthly")]
        public Monthly Monthly { get; set; }

        [JsonProperty("annually")]
        public Annually Annually { get; set; }

        [JsonProperty("nrsTotals")]
        public NrsTotals NrsTotals { get; set; }

        /// <summary>
        /// Name and Category start as empty strings, not null, and every block is created, so a
        /// fresh instance serializes with all keys present.
        /// </summary>
        public CustomTenders()
        {
            Name = String.Empty;
            Category = String.Empty;
            Daily = new Daily();
            Weekly = new Weekly();
            Monthly = new Monthly();
            Annually = new Annually();
            NrsTotals = new NrsTotals();
        }

    }
}

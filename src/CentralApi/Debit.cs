/*
 * Groups the debit tender's figures into daily, weekly, monthly and annual period blocks plus an
 * NrsTotals block, each serialized under its camel-case JSON key.
 */
using Newtonsoft.Json;
using System;

namespace belmeTix.AppCommon.CentralApi
{
    [Serializable]
    public class Debit
    {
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
        /// Builds every nested block at once, so a new instance serializes with all five keys and
        /// its figures at zero, and callers need no null checks.
        /// </summary>
        public Debit()
        {
            Daily = new Daily();
            Weekly = new Weekly();
            Monthly = new Monthly();
            Annually = new Annually();
            NrsTotals = new NrsTotals();
        }

    }
}

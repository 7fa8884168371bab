/*
 * Holds a sales total and a transaction count, both decimal, zero until set, and serialized as
 * sales and transCt.
 */
using Newtonsoft.Json;
using System;

namespace belmeTix.AppCommon.CentralApi
{
    [Serializable]
    public class NrsTotals
    {
        [JsonProperty("sales")]
        public decimal Sales { get; set; }

        [JsonProperty("transCt")]
        public decimal TransCt { get; set; }


        public NrsTotals()
        {
            Sales = decimal.Zero;
            TransCt = decimal.Zero;
        }
    }
}

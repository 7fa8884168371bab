/*
 * Holds one week's figures for a tender: previous sales and transaction count and their averages,
 * all decimal and mapped to camel-case JSON keys.
 */
using Newtonsoft.Json;
using System;

namespace belmeTix.AppCommon.CentralApi
{
    [Serializable]
    public class Weekly
    {
        [JsonProperty("prevSales")]
        public decimal PrevSales { get; set; }

        [JsonProperty("prevTransCt")]
        public decimal PrevTransCt { get; set; }

        [JsonProperty("averageSales")]
        public decimal AverageSales { get; set; }

        [JsonProperty("averageTransCt")]
        public decimal AverageTransCt { get; set; }

        /// <summary>
        /// Zeroes every figure, so a key missing from incoming JSON leaves that figure at zero
        /// instead of unset.
        /// </summary>
        public Weekly()
        {
            PrevSales = decimal.Zero;
            PrevTransCt = decimal.Zero;
            AverageSales = decimal.Zero;
            AverageTransCt = decimal.Zero;

        }
    }
}

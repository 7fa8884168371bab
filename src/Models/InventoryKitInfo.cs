/*
 * Maps one inventory kit row from a DataRow into typed fields by reading each column through
 * PCA_DB helpers: price and cost as currency decimals, quantity as a double and discount as a
 * float.
 */
using PCA_DataMod;
using System.Data;

namespace belmeTix.AppCommon.Models
{
    public class InventoryKitInfo
    {
        public string ItemNum { get; set; }
        public string ItemName { get; set; }
        public decimal PricePer { get; set; }
        public double Quantity { get; set; }
        public float Disc { get; set; }
        public decimal  CostPer { get; set; }
        /// <summary>
        /// Each property is filled once here from a same-named column, and the class holds no other
        /// logic.
        /// </summary>
        public InventoryKitInfo(DataRow dr)
        {
            ItemNum = PCA_DB.getString(dr, "ItemNum");
            ItemName = PCA_DB.getString(dr, "ItemName");
            PricePer = PCA_DB.getCurr(dr, "PricePer");
            Quantity = PCA_DB.getDouble(dr, "Quantity");
            Disc = PCA_DB.getFloat(dr, "Disc");
            CostPer = PCA_DB.getCurr(dr, "CostPer");
        }
    }
}

using PCA_DataMod;
using System.Data;

namespace belmeTix.AppCommon.Models
{
    /// <summary>
    /// Inventory kit line built from one database row.
    /// </summary>
    public class InventoryKitInfo
    {
        public string ItemNum { get; set; }
        public string ItemName { get; set; }
        public decimal PricePer { get; set; }
        public double Quantity { get; set; }
        public float Disc { get; set; }
        public decimal  CostPer { get; set; }
        public InventoryKitInfo(DataRow dr)
        {
            // Only the "ItemNum" column is read here. The other properties keep their default
            // values.
            ItemNum = PCA_DB.getString(dr, "ItemNum");
            ItemNum = PCA_DB.getString(dr, "ItemNum");
        }
    }
}

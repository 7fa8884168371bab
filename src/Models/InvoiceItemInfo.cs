/*
 * Reads an invoice line's item number, quantity and unit price from a DataRow and keeps all three
 * as strings.
 */
using PCA_DataMod;
using System.Data;

namespace belmeTix.AppCommon.Models
{
    public class InvoiceItemInfo
    {
        public string ItemNum { get; set; }
        public string Quantity { get; set; }
        public string PricePer { get; set; }

        public InvoiceItemInfo(DataRow dr)
        {
            ItemNum = PCA_DB.getString(dr, "ItemNum");
            // Quantity and PricePer stay text, so callers must convert them before doing
            // arithmetic.
            Quantity = PCA_DB.getString(dr, "Quantity");
            PricePer = PCA_DB.getString(dr, "PricePer");            
        }
    }
}

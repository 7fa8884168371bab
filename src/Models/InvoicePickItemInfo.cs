/*
 * Represents one picked item, with its item number and quantity held as text, that is either read
 * from a DataRow or set by hand. Save then inserts the item into Invoice_PickItems using
 * AppInfo.ConnectionString.
 */
using System;
using System.Data;
using PCA_DataMod;
using belmeTix.AppCommon.CentralApi;
using belmeTix.Common.NonVisual;
using belmeTix.Common.NonVisual.Db;
using System.Windows.Interop;
using log4net;

namespace belmeTix.AppCommon.Models
{
    public class InvoicePickItemInfo
    {
        public string ItemNumber { get; set; }
        public string quantity { get; set; }

        public InvoicePickItemInfo(DataRow dr)
        {                     
            ItemNumber = PCA_DB.getString(dr, "ItemNum");
            quantity = PCA_DB.getString(dr, "quantity");
        }
        /// <summary>
        /// Leaves both properties null, for callers that set them before calling Save.
        /// </summary>
        public InvoicePickItemInfo() {  }
        /// <summary>
        /// Returns true only if the insert call completes; any exception is swallowed and reported
        /// as false, so its cause is lost.
        /// </summary>
        public bool Save()
        {
            try
            {
                DbUtil.ExecuteNonQuery(ItemInsertTemplate(), AppInfo.ConnectionString, false, ItemNumber, quantity);
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }
        public string ItemInsertTemplate()
        {
            // The quantity arrives as a string and is converted to float by the database through
            // CAST, not in C#.
            return "Insert into Invoice_PickItems(ItemNum, quantity) values(@p0, CAST(@p1 AS float))";
        }
    }
}

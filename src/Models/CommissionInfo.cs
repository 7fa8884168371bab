/*
 * Reads a cashier id and a commission amount from one data row, taking the amount through the
 * currency getter.
 */
using System.Data;
using PCA_DataMod;

namespace belmeTix.AppCommon.Models
{
    public class CommissionInfo
    {
        public string CashierId { get; set; }

        public decimal Commission { get; set; }

        public CommissionInfo(DataRow dr)
        {
            CashierId = PCA_DB.getString(dr,"Cashier_ID");
            Commission = PCA_DB.getCurr(dr,"Commission");
        }
    }
}

/*
 * Holds an invoice's number and its DateTime column, both read from a DataRow as strings, so no
 * date parsing happens here.
 */
using PCA_DataMod;
using System;
using System.Data;

namespace belmeTix.AppCommon.Models
{
    public class InvoiceInfo
    {
        public string Invoice_Number { get; set; }
        public string DateTime { get; set; }

        public InvoiceInfo(DataRow row)
        {
            Invoice_Number = PCA_DB.getString(row, "Invoice_Number");
            DateTime = PCA_DB.getString(row, "DateTime");
        }
    }
}

/*
 * Describes a pick list for a store and looks up the employee's Cashier_ID by email when it is
 * constructed. The lookup builds an email-and-store criteria list and passes it to
 * Utilites.GetCriteria. The resulting text is placed into the Employee query and run as a scalar
 * query. Failures are logged rather than thrown, which leaves empID as an empty string.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using PCA_DataMod;
using belmeTix.AppCommon.CentralApi;
using belmeTix.Common.NonVisual;
using belmeTix.Common.NonVisual.Db;
using System.Windows.Interop;
using log4net;

namespace belmeTix.AppCommon.Models
{
    public class Item_PicklistInfo
    {
        public string Store_ID { get; set; }
        public string emailID { get; set; }
        public string empID { get; set; }
        public string Reference { get; set; }
        public string createDateTime { get; set; }
        public List<InvoicePickItemInfo> PickItemList { get; set; }

        /// <summary>
        /// {0} is replaced by whatever text Utilites.GetCriteria builds from the criteria list.
        /// </summary>
        private const string queryString = @"Select Cashier_ID from Employee {0} ";

        public Item_PicklistInfo(string storeId,string emailId)
        {
            Store_ID = storeId;
            emailID = emailId;
            // Queries the database during construction; a failed lookup is logged and empID ends
            // up as an empty string.
            empID = FetchEmployeeByEmail(emailId, storeId);
        }
        private static void WriteToGeneralLogFile(string message)
        {
            // Logs under the CentralApiService logger name, so these messages follow that logger's
            // log4net configuration.
            ILog logger = LogManager.GetLogger(typeof(CentralApiService).Name);
            logger.Info(message);
        }
        private static List<Tuple<string, string>> GetCriteria(string emailId ,string storeId)
        {
            List<Tuple<string, string>> lstCriteria = new List<Tuple<string, string>>();
            // Each tuple pairs a column comparison with a quoted literal. Doubling single quotes
            // turns ab'c into 'ab''c' so the value stays inside the literal. A null id becomes ''
            // because the null ?. result concatenates as empty.
            lstCriteria.Add(new Tuple<string, string>(@"email =", @"'" + emailId?.Replace("'", "''") + @"' "));
            lstCriteria.Add(new Tuple<string, string>(@"Orig_Store_ID =", @"'" + storeId?.Replace("'", "''") + @"' "));
            return lstCriteria;
        }
        private static string FetchEmployeeByEmail(string emailId ,string storeid)
        {
            string EmpId = "";
            try
            {
                EmpId = DbUtil.ExecuteScalarQuery<string>(string.Format(queryString, Utilites.GetCriteria(GetCriteria(emailId, storeid))), AppInfo.ConnectionString);
                return EmpId;
            }
            catch(Exception e)
            {
                // Only the exception message is logged; the stack trace is dropped.
                WriteToGeneralLogFile(e.Message);
                return EmpId;
            }
        }

    }
}

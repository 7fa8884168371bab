/*
 * Represents one GeneralLog record, built from a DataRow or with blank defaults, and produces SQL
 * text to insert it, update its description, and select TimeClock entries. The insert template
 * assigns a RowId when none is set, and the update template targets that RowId. An update
 * therefore matches a row only after the object was loaded from one or its insert template was
 * built. String values pass through EscapeSql before they are placed inside quotes.
 */
using belmeTix.AppCommon.Util;
using PCA_DataMod;
using System;
using System.Data;
using System.Linq;

namespace belmeTix.AppCommon.Models
{
    public class GeneralLogInfo
    {
        public DateTime Creation_date { get; set; }
        public string Store_ID { get; set; }
        public string Station_ID { get; set; }
        public MessageSource MessageSource { get; set; }
        public string Cashier_ID { get; set; }
        public string Description { get; set; }
        public Guid RowId { get; set; }

        public GeneralLogInfo(DataRow row)
        {
            Cashier_ID = PCA_DB.getString(row, "Cashier_ID");
            // The integer LogType column is cast straight to MessageSource, and a number with no
            // named member still casts without error.
            MessageSource = (MessageSource)PCA_DB.getInteger(row, "LogType");
            Store_ID = PCA_DB.getString(row, "Store_ID");
            Station_ID = PCA_DB.getString(row, "Station_ID");
            Creation_date = PCA_DB.getDate(row, "Creation_date");
            Description = PCA_DB.getString(row, "Description");
            RowId = PCA_DB.getGuid(row, "RowId");
        }

        public GeneralLogInfo()
        {
            Cashier_ID = "";
            MessageSource = MessageSource.None;
            Store_ID = "";
            Station_ID = "";
            Creation_date = DateTime.Now;
            Description = "";
            RowId = Guid.Empty;
        }

        public string GetGeneralLogInsertTemplate()
        {
            // RowId is stored back on the object, so building the template twice yields the same
            // RowId both times.
            if (RowId == Guid.Empty)
            {
                RowId = Guid.NewGuid();
            }
            // The date is written in the sortable ISO form, whatever the current culture.
            return string.Format("Insert into GeneralLog(rowid,Creation_Date,store_id,station_id,logtype,cashier_id,description) values('{0}','{1}','{2}','{3}', {4},'{5}','{6}')", RowId, this.Creation_date.ToString("s"), EscapeSql(Store_ID), EscapeSql(Station_ID), (int)MessageSource, EscapeSql(Cashier_ID), EscapeSql(Description));
        }

        public string GetGeneralLogUpdateTemplate()
        {
            return string.Format("Update GeneralLog set description = '{0}' where RowId = '{1}'", EscapeSql(this.Description), RowId);
        }

        /// <summary>
        /// Both queries filter on the TimeClock log type and order newest first.
        /// </summary>
        public static string GetGeneralLogSpecificTemplate()
        {
            return string.Format("Select TOP 1 * from GeneralLog where LogType = {0}  order by Creation_Date desc ", (int)MessageSource.TimeClock);
        }

        public static string GetGeneralLogTemplate()
        {
            return string.Format("Select * from GeneralLog where LogType = {0}  order by Creation_Date desc ", (int)MessageSource.TimeClock);
        }

        private static string EscapeSql(string value)
        {
            // Doubles each single quote, so it's becomes it''s inside the quoted literal. A null
            // stays null, which string.Format writes as nothing, giving ''.
            return value?.Replace("'", "''");
        }
    }
}

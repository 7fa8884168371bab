/*
 * Loads the categories of one store by joining the Categories and Departments tables and turning
 * each result row into a CategoryInfo. FetchCategory builds the store filter with
 * GetCriteriaForCategories and fills the query's placeholder through Utilites.GetCriteria. It then
 * runs the query and maps the rows. Failures are logged and become a null result, so callers see
 * an empty list and null as two different outcomes.
 */
using System.Collections.Generic;
using System.Data;
using belmeTix.AppCommon.CentralApi;
using belmeTix.Common.NonVisual.Db;
using PCA_DataMod;

namespace belmeTix.AppCommon.Models
{
    public class CategoryInfo
    {
        /// <summary>
        /// The {0} placeholder receives the text built from the criteria. A category matches each
        /// department in the same store whose SubType equals the category id, so one category can
        /// yield several rows.
        /// </summary>
        private const string FetchAllCategories =
           "Select categories.Cat_ID ,Categories.Description,Categories.Store_ID ,Departments.Dept_ID from Categories inner Join Departments on Categories.Cat_ID= Departments.SubType and Categories.Store_ID = Departments.Store_ID  {0} ";

        public string Cat_Id { get; set; }

        public string Description { get; set; }

        public string Store_Id { get; set; }

        public string Dept_ID { get; set; }

        public CategoryInfo()
        {
            Cat_Id = string.Empty;
            Description = string.Empty;
            Store_Id = string.Empty;
            Dept_ID = string.Empty;
        }

        public CategoryInfo(DataRow dr)
        {
            Cat_Id = PCA_DB.getString(dr, "Cat_Id");
            Description = PCA_DB.getString(dr, "Description");
            Store_Id = PCA_DB.getString(dr, "Store_Id");
            Dept_ID = PCA_DB.getString(dr, "Dept_ID");
        }

        public static List<CategoryInfo> FetchCategory(string storeId, string connectionString)
        {
            try
            {
                var categoryList = new List<CategoryInfo>();

                var set = DbUtil.ExecuteSqlAdapter(
                    string.Format(FetchAllCategories,

                        Utilites.GetCriteria(GetCriteriaForCategories(storeId))), connectionString);
                // No result set, or no rows, gives an empty list. An exception, including a result
                // set with no tables, gives null. Callers must handle both.
                if (set == null || set.Tables[0].Rows.Count == 0)
                {
                    return categoryList;
                }

                foreach (DataRow dr in set.Tables[0].Rows)
                {
                    var categoryItem = new CategoryInfo(dr);
                    categoryList.Add(categoryItem);
                }
                return categoryList;

            }
            catch (System.Exception ex)
            {
                WriteToGeneralLogFile(ex.Message);
                return null;
            }
        }

        public static void WriteToGeneralLogFile(string message)
        {
            // Logs at Info level under the logger named after CentralApiService, not under this
            // class.
            log4net.ILog logger = log4net.LogManager.GetLogger(typeof(CentralApiService).Name);
            logger.Info(message);
        }

        /// <summary>
        /// Single quotes are doubled before the value is quoted, so store O'Neil becomes the
        /// literal 'O''Neil' followed by a space, ready to sit after the column fragment.
        /// </summary>
        public static List<System.Tuple<string, string>> GetCriteriaForCategories(string storeId)
        {
            return new List<System.Tuple<string, string>>()
            {
                new System.Tuple<string, string>(" categories.Store_ID =",    "'" + storeId?.Replace("'", "''") + "' ")
            };
        }
    }

}

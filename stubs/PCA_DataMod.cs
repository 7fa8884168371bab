// Stand-in for the maker's PCA_DataMod library, which no registry serves: the row readers and the
// criteria builder that this library calls, and nothing more.
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace PCA_DataMod
{
    /// <summary>
    /// Reads one column of a row, giving the type's empty value when the column holds DBNull.
    /// </summary>
    public static class PCA_DB
    {
        public static string getString(DataRow row, string column) => Read(row, column, value => value.ToString());

        public static decimal getCurr(DataRow row, string column) => Read(row, column, Convert.ToDecimal);

        public static long getLong(DataRow row, string column) => Read(row, column, Convert.ToInt64);

        public static double getDouble(DataRow row, string column) => Read(row, column, Convert.ToDouble);

        public static float getFloat(DataRow row, string column) => Read(row, column, Convert.ToSingle);

        public static int getInteger(DataRow row, string column) => Read(row, column, Convert.ToInt32);

        public static DateTime getDate(DataRow row, string column) => Read(row, column, Convert.ToDateTime);

        public static Guid getGuid(DataRow row, string column) => Read(row, column, value => value is Guid guid ? guid : Guid.Parse(value.ToString()));

        private static T Read<T>(DataRow row, string column, Func<object, T> convert)
        {
            var value = row[column];
            return value is DBNull ? EmptyValue.Of<T>() : convert(value);
        }
    }

    /// <summary>
    /// The empty value of a type: "" for a string, otherwise the type's default.
    /// </summary>
    internal static class EmptyValue
    {
        public static T Of<T>() => typeof(T) == typeof(string) ? (T)(object)string.Empty : default(T);
    }

    public static class Utilites
    {
        /// <summary>
        /// Joins each pair's field-and-operator to its already quoted value, and the pairs with
        /// AND, into a WHERE clause; no pairs give no clause.
        /// </summary>
        public static string GetCriteria(List<Tuple<string, string>> criteria)
        {
            if (criteria.Count == 0)
                return string.Empty;
            return " where " + string.Join(" and ", criteria.Select(c => c.Item1 + c.Item2));
        }
    }
}

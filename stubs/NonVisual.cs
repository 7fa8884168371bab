// Stand-in for the maker's non-visual library, which no registry serves: the connection string the
// host program sets, and plain ADO.NET through Npgsql on PostgreSQL, which stands in for the
// product's own database server.
using System;
using System.Data;
using Npgsql;
using PCA_DataMod;

namespace belmeTix.Common.NonVisual
{
    public static class AppInfo
    {
        /// <summary>
        /// Set by the host program before any query runs.
        /// </summary>
        public static string ConnectionString { get; set; }
    }
}

namespace belmeTix.Common.NonVisual.Db
{
    public static class DbUtil
    {
        public static DataSet ExecuteSqlAdapter(string sql, string connectionString)
        {
            using (var connection = new NpgsqlConnection(connectionString))
            using (var adapter = new NpgsqlDataAdapter(sql, connection))
            {
                var set = new DataSet();
                adapter.Fill(set);
                return set;
            }
        }

        /// <summary>
        /// The first column of the first row, or the type's empty value when there is none.
        /// </summary>
        public static T ExecuteScalarQuery<T>(string sql, string connectionString)
        {
            using (var connection = Open(connectionString))
            using (var command = new NpgsqlCommand(sql, connection))
            {
                var value = command.ExecuteScalar();
                return value == null || value is DBNull ? EmptyValue.Of<T>() : (T)Convert.ChangeType(value, typeof(T));
            }
        }

        /// <summary>
        /// Runs the statement, with the parameters bound in order as @p0, @p1 and so on; a failing
        /// statement throws.
        /// </summary>
        public static int ExecuteNonQuery(string sql, string connectionString, bool useTransaction, params object[] parameters)
        {
            using (var connection = Open(connectionString))
            using (var transaction = useTransaction ? connection.BeginTransaction() : null)
            using (var command = new NpgsqlCommand(sql, connection, transaction))
            {
                for (var i = 0; i < parameters.Length; i++)
                    command.Parameters.AddWithValue("p" + i, parameters[i] ?? DBNull.Value);
                var rows = command.ExecuteNonQuery();
                transaction?.Commit();
                return rows;
            }
        }

        private static NpgsqlConnection Open(string connectionString)
        {
            var connection = new NpgsqlConnection(connectionString);
            connection.Open();
            return connection;
        }
    }
}

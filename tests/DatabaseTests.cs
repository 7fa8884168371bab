/*
 * Exercises the model classes' database code against a live PostgreSQL server. Each test seeds
 * rows through DbUtil.ExecuteNonQuery with @p0-style parameters, then calls a model's fetch, save
 * or SQL-template method. It reads the result back either through that model or through a plain
 * parameterized select. The per-instance store id keeps rows of different tests and runs apart,
 * since nothing here deletes them afterwards. The constructor sets the shared connection string
 * and culture before any test body runs, and single tests switch culture where formatting is the
 * point.
 */
using System;
using System.Data;
using System.Globalization;
using System.Linq;
using belmeTix.AppCommon.Models;
using belmeTix.AppCommon.Util;
using belmeTix.Common.NonVisual;
using belmeTix.Common.NonVisual.Db;
using Npgsql;
using Xunit;

namespace belmeTix.AppCommon.Tests
{
    /// <summary>
    /// Runs against the PostgreSQL database that .ci/services.sh sets up; APPCOMMON_DB overrides
    /// the connection string. Each test writes rows under store ids of its own.
    /// </summary>
    public class DatabaseTests
    {
        private static readonly string ConnectionString = Environment.GetEnvironmentVariable("APPCOMMON_DB")
            ?? "Host=localhost;Database=appcommon;Username=appcommon;Password=appcommon";

        /// <summary>
        /// xUnit builds a new instance for each test, so every test gets a fresh 32-hex-digit id
        /// (the "N" format has no dashes); tests derive further ids from it, such as a "-2" suffix
        /// for a second store.
        /// </summary>
        private readonly string store = Guid.NewGuid().ToString("N");

        public DatabaseTests()
        {
            // Sets the shared connection string that the code under test can use when it is given
            // none, like the picklist constructor and Save. The invariant culture makes decimals
            // parse and print with a dot, e.g. "2.5" rather than "2,5".
            AppInfo.ConnectionString = ConnectionString;
            CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
        }

        private static void Insert(string sql, params object[] values)
        {
            // Runs without a transaction; values bind in order to @p0, @p1 and so on, and a null
            // becomes DBNull inside DbUtil.
            DbUtil.ExecuteNonQuery(sql, ConnectionString, false, values);
        }

        private static DataTable Select(string sql, params object[] values)
        {
            // The adapter opens and closes its own connection from the string during Fill;
            // parameters bind by the names p0, p1 and so on to match the @p placeholders, so a
            // call with no values binds none.
            using (var adapter = new NpgsqlDataAdapter(sql, ConnectionString))
            {
                for (var i = 0; i < values.Length; i++)
                    adapter.SelectCommand.Parameters.AddWithValue("p" + i, values[i]);
                var table = new DataTable();
                adapter.Fill(table);
                return table;
            }
        }

        [Fact]
        public void FetchCategoryReturnsOnlyTheStoresCategoriesWithTheirDepartments()
        {
            // A second store id with a category and department of its own shows that the fetch
            // filters by store rather than returning every row.
            var other = store + "-2";
            Insert("insert into Categories values (@p0, @p1, @p2), (@p3, @p4, @p5)", "C1", "Wine", store, "C2", "Beer", other);
            Insert("insert into Departments values (@p0, @p1, @p2), (@p3, @p4, @p5)", "D1", "C1", store, "D2", "C2", other);

            var categories = CategoryInfo.FetchCategory(store, ConnectionString);

            var category = Assert.Single(categories);
            // The single category comes back joined to its department, so Dept_ID holds D1 next to
            // the category's own fields.
            Assert.Equal(new[] { "C1", "Wine", store, "D1" }, new[] { category.Cat_Id, category.Description, category.Store_Id, category.Dept_ID });
            // An id containing a single quote must give an empty list, not an SQL error from the
            // quote breaking the statement.
            Assert.Empty(CategoryInfo.FetchCategory(store + "'-none", ConnectionString));
            // With wrong credentials the connection fails, and the fetch is expected to return
            // null instead of throwing.
            Assert.Null(CategoryInfo.FetchCategory(store, "Host=localhost;Database=appcommon;Username=nobody;Password=wrong"));
        }

        [Fact]
        public void PicklistLooksUpTheCashierByEmailAndStore()
        {
            // The apostrophe in the address checks that the lookup still matches text containing a
            // quote.
            Insert("insert into Employee values (@p0, @p1, @p2)", "CASH1", "o'neil@example.com", store);

            Assert.Equal("CASH1", new Item_PicklistInfo(store, "o'neil@example.com").empID);
            // No match by email, or a match only under another store, leaves empID as an empty
            // string, not null.
            Assert.Equal("", new Item_PicklistInfo(store, "nobody@example.com").empID);
            Assert.Equal("", new Item_PicklistInfo(store + "-2", "o'neil@example.com").empID);
        }

        [Fact]
        public void SavedPickItemReadsBack()
        {
            // The first 20 characters of the store id serve as a per-test item number. A quantity
            // that parses as a number saves and returns true; "two" makes Save return false
            // instead of throwing and, as the single row read back shows, writes nothing.
            Assert.True(new InvoicePickItemInfo { ItemNumber = store.Substring(0, 20), quantity = "2.5" }.Save());
            Assert.False(new InvoicePickItemInfo { ItemNumber = store.Substring(0, 20), quantity = "two" }.Save());

            var rows = Select("select ItemNum, quantity from Invoice_PickItems where ItemNum = @p0", store.Substring(0, 20));

            // The DataRow constructor reads the saved row back, and quantity comes out as the text
            // "2.5" under the invariant culture.
            var item = new InvoicePickItemInfo(Assert.Single(rows.Rows.Cast<DataRow>()));
            Assert.Equal(store.Substring(0, 20), item.ItemNumber);
            Assert.Equal("2.5", item.quantity);
        }

        [Fact]
        public void GeneralLogInsertsUpdatesAndReadsBack()
        {
            // Switching to en-GB, where dates print day first, checks that the generated SQL keeps
            // the date: day 13 cannot be read as a month, so culture-dependent date text would
            // fail or change the value compared below.
            CultureInfo.CurrentCulture = new CultureInfo("en-GB");
            var log = new GeneralLogInfo { Store_ID = store, Station_ID = "ST1", Cashier_ID = "CASH1", Description = "Don't close", MessageSource = MessageSource.TimeClock, Creation_date = new DateTime(2026, 1, 13, 9, 30, 15) };
            // The template is run with no parameters, so every value sits in the SQL text itself;
            // the apostrophes in both descriptions test its quoting.
            DbUtil.ExecuteNonQuery(log.GetGeneralLogInsertTemplate(), ConnectionString, false);
            // The row is found again by the model's RowId, which the insert template must
            // therefore have written.
            var inserted = ReadLog(log.RowId);
            Assert.Equal(new[] { store, "ST1", "Don't close" }, new[] { inserted.Store_ID, inserted.Station_ID, inserted.Description });
            Assert.Equal(log.Creation_date, inserted.Creation_date);
            Assert.Equal(MessageSource.TimeClock, inserted.MessageSource);

            log.Description = "Closed at 'noon'";
            // The update is built from the same object, so it must hit the row with that RowId;
            // only the changed description is checked afterwards.
            DbUtil.ExecuteNonQuery(log.GetGeneralLogUpdateTemplate(), ConnectionString, false);

            Assert.Equal("Closed at 'noon'", ReadLog(log.RowId).Description);
        }

        private static GeneralLogInfo ReadLog(Guid rowId)
        {
            // Reads every row the general-log select returns and converts each through the DataRow
            // constructor; Single with a predicate fails if the row id matches none or more than
            // one.
            var set = DbUtil.ExecuteSqlAdapter(GeneralLogInfo.GetGeneralLogTemplate(), ConnectionString);
            return Assert.Single(set.Tables[0].Rows.Cast<DataRow>().Select(r => new GeneralLogInfo(r)), l => l.RowId == rowId);
        }

        [Fact]
        public void RowReadersGiveEmptyValuesForDbNull()
        {
            // A first row of values and a second row of nulls joined by union all; the null
            // columns take the first row's types, so each reader meets DBNull in a column of the
            // expected type.
            var rows = Select("select 'CASH1' as Cashier_ID, 12.25::numeric as Commission, 3::bigint as ActiveEmployees, 'K1' as ItemNum, "
                + "'INV1' as Invoice_Number, '2026-01-05 09:00' as DateTime, 2.5::float as quantity, 1.99::numeric as PricePer, "
                + "'Kit' as ItemName, 0.5::real as Disc, 1.25::numeric as CostPer union all select null, null, null, null, null, null, null, null, null, null, null").Rows;

            var commission = new CommissionInfo(rows[0]);
            var invoice = new InvoiceInfo(rows[0]);
            var line = new InvoiceItemInfo(rows[0]);
            // The bigint 3 arrives as the decimal 3m, float 2.5 and numeric 1.99 come back as
            // text, and the column ItemNum feeds both the kit and the invoice line.
            Assert.Equal(new object[] { "CASH1", 12.25m, 3m, "K1", "INV1", "2026-01-05 09:00", "K1", "2.5", "1.99", "2.5" },
                new object[] { commission.CashierId, commission.Commission, new EmployeeGroupInfo(rows[0]).ActiveEmployees, new InventoryKitInfo(rows[0]).ItemNum,
                               invoice.Invoice_Number, invoice.DateTime, line.ItemNum, line.Quantity, line.PricePer, new InvoicePickItemInfo(rows[0]).quantity });

            commission = new CommissionInfo(rows[1]);
            invoice = new InvoiceInfo(rows[1]);
            line = new InvoiceItemInfo(rows[1]);
            // For the null row, text properties become "" and numeric ones 0m, matching the empty
            // values the row readers give for DBNull.
            Assert.Equal(new object[] { "", 0m, 0m, "", "", "", "", "", "", "" },
                new object[] { commission.CashierId, commission.Commission, new EmployeeGroupInfo(rows[1]).ActiveEmployees, new InventoryKitInfo(rows[1]).ItemNum,
                               invoice.Invoice_Number, invoice.DateTime, line.ItemNum, line.Quantity, line.PricePer, new InvoicePickItemInfo(rows[1]).quantity });
        }
    }
}

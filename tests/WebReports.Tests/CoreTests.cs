/*
 * Checks the data access layer against the test database. The tests confirm that the logon
 * settings written by the fixture reach the expected database, that parameters filter and type
 * results, that long strings round-trip, and that errors surface as SqlException without spoiling
 * the connection. Query opens its own connection per call through Settings.CreateConnection and
 * fills a DataTable, taking parameters as alternating names and values. The class joins the
 * Database collection, so it shares the fixture that started the server and loaded the data.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using RalbeTec.Configuration;
using RalbeTec.ILLiad;
using RalbeTec.Security.Authentication;
using Xunit;

namespace WebReports.Tests
{
    /// <summary>
    /// Issue 3: the logon settings reach the database, and statements, parameters, column types
    /// and errors behave as the code expects of SQL Server.
    /// </summary>
    [Collection("Database")]
    public class CoreTests
    {
        [Fact]
        public void LogonSettingsReachTheDatabaseAndSitesListParents()
        {
            using (SqlConnection conn = Settings.CreateConnection())
            {
                conn.Open();
                Assert.Equal("ILLiad", conn.Database);
            }
            // Sites lists the parent site codes, here two, compared in alphabetical order.
            Assert.Equal(new[] { "EAST", "MAIN" }, new Sites().Parents.Cast<string>());
        }

        [Fact]
        public void ParametersSelectRowsTypedAsDeclared()
        {
            DataTable groups = Query("SELECT * FROM Groups WHERE NVTGC = @NVTGC ORDER BY GroupNumber", "@NVTGC", "MAIN");
            // GroupNumber comes back boxed as int, so it compares equal to int literals.
            Assert.Equal(new object[] { 1, 2 }, groups.Rows.Cast<DataRow>().Select(r => r["GroupNumber"]));
            Assert.Equal("Local Libraries", (string)groups.Rows[0]["GroupName"]);
            Assert.Equal("East Partners", Query("SELECT GroupName FROM Groups WHERE GroupNumber = @g", "@g", 3).Rows[0][0]);
            // Staff passwords are stored as Password.Encrypt output, so encrypting the same text
            // must give the stored value.
            Assert.Equal(Password.Encrypt("secret"), Query("SELECT Password FROM Staff WHERE Username = @u", "@u", "reporter").Rows[0][0]);

            // Begin inclusive, end exclusive; datetime columns come back as DateTime, COUNT(*) as int.
            DataTable users = Query(
                "SELECT Department, COUNT(*) AS Users, MIN(CreationDate) AS First FROM Users WHERE CreationDate >= @b AND CreationDate < @e GROUP BY Department ORDER BY Department",
                "@b", new DateTime(2019, 6, 10, 9, 0, 0), "@e", new DateTime(2019, 8, 20, 14, 0, 0));
            // Each department has one user in range, and Biology's first creation date sits
            // exactly on @b.
            Assert.Equal(new object[] { "Biology", 1, new DateTime(2019, 6, 10, 9, 0, 0) }, users.Rows[0].ItemArray);
            Assert.Equal(new object[] { "History", 1, new DateTime(2019, 7, 15, 11, 30, 0) }, users.Rows[1].ItemArray);
            Assert.Equal(2, users.Rows.Count);
        }

        [Fact]
        public void LongValuesSpanSeveralPackets()
        {
            // 9003 characters, about 18 KB as UTF-16, is more than one TDS packet of the default
            // size.
            string text = new string('x', 9000) + "end";
            Assert.Equal(text, Query("SELECT @t AS Text", "@t", text).Rows[0][0]);
        }

        [Fact]
        public void FailingStatementRaisesSqlExceptionAndTheConnectionStaysUsable()
        {
            using (SqlConnection conn = Settings.CreateConnection())
            {
                conn.Open();
                // The error message must name the missing table.
                Assert.Contains("NoSuchTable", Assert.Throws<SqlException>(() => new SqlCommand("SELECT * FROM NoSuchTable", conn).ExecuteScalar()).Message);
                SqlCommand cmd = new SqlCommand("SELECT * FROM NoSuchTable WHERE Id = @id", conn);
                cmd.Parameters.AddWithValue("@id", 1);
                Assert.Throws<SqlException>(() => cmd.ExecuteScalar());
                // The same open connection still answers a query after two failed statements.
                Assert.Equal(2, new SqlCommand("SELECT COUNT(*) FROM Users WHERE Username IN ('ann', 'bob')", conn).ExecuteScalar());
            }
        }

        /// <summary>
        /// Names and values must come in pairs, and AddWithValue infers each parameter's type from
        /// its CLR value. SqlDataAdapter.Fill opens and closes the connection itself, which is why
        /// it is never opened here.
        /// </summary>
        private static DataTable Query(string sql, params object[] namesAndValues)
        {
            DataTable table = new DataTable();
            using (SqlConnection conn = Settings.CreateConnection())
            using (SqlCommand cmd = new SqlCommand(sql, conn))
            {
                for (int i = 0; i < namesAndValues.Length; i += 2)
                {
                    cmd.Parameters.AddWithValue((string)namesAndValues[i], namesAndValues[i + 1]);
                }
                new SqlDataAdapter(cmd).Fill(table);
            }
            return table;
        }
    }
}

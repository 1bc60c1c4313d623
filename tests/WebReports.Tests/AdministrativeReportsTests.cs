/*
 * Calls the administrative report generators directly and compares chosen columns of their result
 * tables with fixed strings. Small helpers build the site list and flatten rows into "a;b | c;d".
 * Wrappers call the generators that several tests share, each over a fixed month. Every test uses
 * the month its report's seeded rows fall in, so the expected values follow from those rows. Some
 * tests change one request input and run the same generator again, so the difference shows that
 * input's filter alone.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Data;
using System.Globalization;
using System.Linq;
using RalbeTec.ILLiad.Reporting.Administrative;
using Xunit;
using ProcessType = RalbeTec.ILLiad.Reporting.Administrative.RequestsByUsernameRequest.ReportProcessType;
using StaffProcessType = RalbeTec.ILLiad.Reporting.Administrative.StaffActivityByUsernameRequest.RequestProcessType;

namespace WebReports.Tests
{
    /// <summary>
    /// The administrative generators on Data/10-administrative.sql (2020, one month per report).
    /// </summary>
    [Collection("Database")]
    public class AdministrativeReportsTests
    {
        /// <summary>
        /// The Database fixture is requested but not stored; asking for it places the class in that
        /// collection's shared setup.
        /// </summary>
        public AdministrativeReportsTests(DatabaseFixture fixture)
        {
        }

        /// <summary>
        /// An empty call gives an empty collection, which the tests pass when no site is chosen.
        /// That returns rows from every site, as adm1 to adm3 show in CustomersCleared.
        /// </summary>
        private static StringCollection Sites(params string[] sites)
        {
            StringCollection collection = new StringCollection();
            collection.AddRange(sites);
            return collection;
        }

        /// <summary>
        /// Select() with no filter returns every row as an array, so both overloads share one row
        /// formatter.
        /// </summary>
        private static string Dump(DataTable table, params string[] columns) => Dump(table.Select(), columns);

        /// <summary>
        /// Each row's values are joined by ";" and rows are joined by " | ". InvariantCulture
        /// prints decimals such as 10.5 with a dot on any machine. A DBNull value converts to "",
        /// which is why empty fields appear as ";;".
        /// </summary>
        private static string Dump(DataRow[] rows, params string[] columns) =>
            string.Join(" | ", rows.Select(r => string.Join(";", columns.Select(c => Convert.ToString(r[c], CultureInfo.InvariantCulture)))));

        /// <summary>
        /// With no groups the list is empty, and the tests use that for "no group filter": all
        /// three January invoices come back.
        /// </summary>
        private static DataTable Invoices(DateTime begin, DateTime end, StringCollection sites, params int[] groups) =>
            AdministrativeReports.GenerateBorrowingInvoicesReceivedReport(new BorrowingInvoicesReceivedRequest { BeginDate = begin, EndDate = end, Sites = sites, Groups = groups.ToList() }).ResultsTable;

        /// <summary>
        /// Fixed to May 2020 at every site, so only the process type varies between calls.
        /// </summary>
        private static DataTable ByUsername(ProcessType type) =>
            AdministrativeReports.GenerateRequestsByUsernameReport(new RequestsByUsernameRequest { BeginDate = new DateTime(2020, 5, 1), EndDate = new DateTime(2020, 6, 1), Sites = Sites(), ProcessType = type }).ResultsTable;

        /// <summary>
        /// June 2020 is fixed, while the process type and the sites vary.
        /// </summary>
        private static string Staff(StaffProcessType type, StringCollection sites)
        {
            DataTable table = AdministrativeReports.GenerateStaffActivityByUsernameReport(new StaffActivityByUsernameRequest { BeginDate = new DateTime(2020, 6, 1), EndDate = new DateTime(2020, 7, 1), Sites = sites, ProcessType = type }).ResultsTable;
            // The column names are read from the table because this report has one column per
            // staff member, and that set changes with the filters. The header is put before the
            // rows, so one string checks both, e.g. "Status;clerk;reporter | Request Sent;1;2".
            string[] columns = table.Columns.Cast<DataColumn>().Select(c => c.ColumnName).ToArray();
            return string.Join(";", columns) + " | " + Dump(table, columns);
        }

        [Fact]
        public void BorrowingInvoicesReceivedListsBorrowingInvoicesWithTheirAmounts()
        {
            DataTable table = Invoices(new DateTime(2020, 1, 1), new DateTime(2020, 2, 1), Sites());
            Assert.Equal("1001;1001;LIBA;10.5;2 | 1002;1002;LIBC;20;0.5 | 1003;1003;LIBD;7;1", Dump(table, "Invoice Number", "Transaction Number", "Lending Library", "Item Amount", "Other Fees"));
            // 10.5 + 20 + 7 = 37.5, the figure the page shows in its total row as "$37.50". The
            // cast to double needs the column to hold doubles.
            Assert.Equal(37.5, table.Rows.Cast<DataRow>().Sum(r => (double)r["Item Amount"]));
        }

        /// <summary>
        /// Over 12–15 January, 1002 at midnight on the 12th is included and 1003 at midnight on the
        /// 15th is left out, so the range is half-open.
        /// </summary>
        [Fact]
        public void DatesIncludeTheBeginAndExcludeTheEnd()
        {
            // Invoice 1002 is dated 12 January 00:00, 1003 15 January 00:00.
            Assert.Equal("1002", Dump(Invoices(new DateTime(2020, 1, 12), new DateTime(2020, 1, 15), Sites()), "Invoice Number"));
        }

        /// <summary>
        /// A null site means no site filter. MAIN alone keeps 1001 and 1002, group 1 keeps 1001,
        /// and groups 2 and 3 keep 1002 and 1003.
        /// </summary>
        [Theory]
        [InlineData("MAIN", new int[0], "1001 | 1002")]
        [InlineData(null, new[] { 1 }, "1001")]
        [InlineData(null, new[] { 2, 3 }, "1002 | 1003")]
        public void SitesAndGroupsLimitTheRequests(string site, int[] groups, string expected)
        {
            Assert.Equal(expected, Dump(Invoices(new DateTime(2020, 1, 1), new DateTime(2020, 2, 1), site == null ? Sites() : Sites(site), groups), "Invoice Number"));
        }

        [Fact]
        public void CopyrightListsFeesOfFinishedOutstandingAndOrderedArticles()
        {
            CopyrightReport report = AdministrativeReports.GenerateCopyrightReport(new CopyrightRequest { BeginDate = new DateTime(2020, 2, 1), EndDate = new DateTime(2020, 3, 1), Sites = Sites(), Groups = new List<int>() });
            Assert.Equal("1101;Journal A;5 | 1102;Journal B;3.25", Dump(report.FinishedRequestsWithFeesTable, "Transaction Number", "Journal Name", "Total Fees"));
            Assert.Equal("1104;Journal D;4 | 1105;Journal E;1.5", Dump(report.OutstandingRequestsWithFeesTable, "Transaction Number", "Journal Name", "Total Fees"));
            Assert.Equal("1102;C-1;3.25 | 1103;C-2;0", Dump(report.CompletedCopyrightOrdersTable, "Transaction Number", "CCC Number", "Total Fees"));
        }

        [Fact]
        public void CustomersClearedListsCustomersRegisteredInRange()
        {
            CustomersClearedRequest request = new CustomersClearedRequest { BeginDate = new DateTime(2020, 3, 1), EndDate = new DateTime(2020, 4, 1), Sites = Sites() };
            Assert.Equal("adm1;Yes | adm2;No | adm3;B", Dump(AdministrativeReports.GenerateCustomersClearedReport(request).ResultsTable, "Username", "Cleared"));
            // Only Sites changes on the same request, so EAST alone drops adm1 and adm3.
            request.Sites = Sites("EAST");
            Assert.Equal("adm2;No", Dump(AdministrativeReports.GenerateCustomersClearedReport(request).ResultsTable, "Username", "Cleared"));
        }

        [Fact]
        public void LendingLibraryListsBorrowingRequestsNamingTheSymbol()
        {
            DataTable table = AdministrativeReports.GenerateLendingLibraryReport(new LendingLibraryRequest { BeginDate = new DateTime(2020, 4, 1), EndDate = new DateTime(2020, 5, 1), Sites = Sites(), Symbol = "LIBA" }).ResultsTable;
            // Both expected rows involve LIBA: 1301 was lent by LIBB but carries LIBA in its
            // lending string, and 1303 was lent by LIBA with an empty lending string.
            Assert.Equal("1301;LIBB;LIBA,LIBB | 1303;LIBA;", Dump(table, "Transaction Number", "Lending Library", "Lending String"));
        }

        [Fact]
        public void OutstandingRequestsListsRequestsSentAtLeastTheGivenDaysAgo()
        {
            // 1702 was sent 5 July; 1701 was sent again 10 July, five days later.
            int days = (DateTime.Now - new DateTime(2020, 7, 5, 10, 0, 0)).Days;
            // This report has no date range, so rows are filtered to transactions 1000–1999. That
            // leaves out rows seeded by other data files, such as 2001–2009.
            Func<int, string> mine = n => Dump(AdministrativeReports.GenerateOutstandingRequestsReport(new OutstandingRequestsRequest { NumberOfDaysAtRequestSent = n, Sites = Sites() })
                .ResultsTable.Select("[Transaction Number] >= 1000 AND [Transaction Number] < 2000"), "Transaction Number", "Title", "Days at Request Sent");
            // .Days truncates. If now is 20 days and 3 hours after 5 July 10:00, days is 20 and
            // 1701 shows 15. A threshold of 0 lists both requests; a threshold of days drops 1701,
            // whose count is five lower.
            Assert.Equal("1701;Journal Q;" + (days - 5) + " | 1702;Book R;" + days, mine(0));
            Assert.Equal("1702;Book R;" + days, mine(days));
        }

        [Fact]
        public void RequestsByUsernameCountsEachCustomersRequestsByType()
        {
            // The count columns are article, loan and their total: adm1 has 2 + 1 = 3.
            Assert.Equal("adm1;Biology;2;1;3 | adm2;History;0;1;1", Dump(ByUsername(ProcessType.Borrowing), "Username", "Department", "Article Requests Received", "Loan Requests Received", "Total Requests Received"));
        }

        [Fact]
        public void StaffActivityCountsEachStaffMembersChangesPerStatus()
        {
            // The same month at every site, then at EAST only. With EAST, each staff member has
            // one Request Sent and the Request Finished row is gone, but the reporter column
            // remains.
            Assert.Equal("Status;clerk;reporter | Request Finished;1;0 | Request Sent;1;2", Staff(StaffProcessType.Borrowing, Sites()));
            Assert.Equal("Status;clerk;reporter | Request Sent;1;1", Staff(StaffProcessType.Borrowing, Sites("EAST")));
        }

        [Fact]
        public void ProcessTypeSelectsTheRequests()
        {
            // DocumentDelivery counts only adm2's single article. Lending staff activity has only
            // clerk, with one Shipped, so the columns follow the process type.
            Assert.Equal("adm2;1;0;1", Dump(ByUsername(ProcessType.DocumentDelivery), "Username", "Article Requests Received", "Loan Requests Received", "Total Requests Received"));
            Assert.Equal("Status;clerk | Shipped;1", Staff(StaffProcessType.Lending, Sites()));
        }
    }
}

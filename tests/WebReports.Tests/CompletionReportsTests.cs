/*
 * Calls the report generators of the three areas directly on the seeded completion data and checks
 * their result tables, totals and chart series through text dumps. Each test builds a request with
 * the fixed range, a site filter as a string collection and, where the request has them, group
 * numbers; the expected totals show that an empty collection or list applies no filter. Dump
 * flattens a table to its column names and rows, a series to its name and argument=value points,
 * and a finished/cancelled report to its table plus its three totals, so a single string
 * comparison covers each result. The constructor receives the shared database fixture and keeps
 * nothing from it.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Data;
using System.Linq;
using DevExpress.XtraCharts;
using RalbeTec.ILLiad.Reporting;
using Xunit;
using B = RalbeTec.ILLiad.Reporting.Borrowing;
using D = RalbeTec.ILLiad.Reporting.DocumentDelivery;
using L = RalbeTec.ILLiad.Reporting.Lending;

namespace WebReports.Tests
{
    /// <summary>
    /// Fill rate, finished/cancelled and registered users on Data/60-completion.sql, range
    /// 2025-05-01 to 2025-05-04.
    /// </summary>
    [Collection("Database")]
    public class CompletionReportsTests
    {
        /// <summary>
        /// One range shared by every request in this class.
        /// </summary>
        private static readonly DateTime Begin = new DateTime(2025, 5, 1), End = new DateTime(2025, 5, 4);

        public CompletionReportsTests(DatabaseFixture fixture)
        {
        }

        /// <summary>
        /// Wraps values in a StringCollection, the type the requests take for sites and statuses;
        /// passing no values gives an empty collection.
        /// </summary>
        private static StringCollection Strings(params string[] values)
        {
            StringCollection collection = new StringCollection();
            collection.AddRange(values);
            return collection;
        }

        /// <summary>
        /// Column names and rows are separated by " | " and cells by ','; values use their default
        /// ToString, so a rate shows as the table holds it, e.g. 33.3.
        /// </summary>
        private static string Dump(DataTable table) =>
            string.Join(",", table.Columns.Cast<DataColumn>().Select(c => c.ColumnName)) + " | " +
            string.Join(" | ", table.Rows.Cast<DataRow>().Select(r => string.Join(",", r.ItemArray)));

        /// <summary>
        /// Only the first value of each point is shown.
        /// </summary>
        private static string Dump(Series series) =>
            series.Name + ":" + string.Join(",", series.Points.Select(p => p.Argument + "=" + p.Values[0]));

        /// <summary>
        /// Produces, for example, "... | Loan,1,0,1 / 3,2,5", the numbers after the slash being
        /// total finished, total cancelled and total requests.
        /// </summary>
        private static string Dump(FinishedAndCancelledReport report) =>
            Dump(report.ResultsTable) + " / " + report.TotalFinished + "," + report.TotalCancelled + "," + report.TotalRequests;

        [Theory]
        [InlineData("", new int[0], "Article,1,2,3,33.3 | Loan,2,0,2,100 | Total,3,2,5,60")]
        [InlineData("EAST", new int[0], "Article,0,0,0,0 | Loan,1,0,1,100 | Total,1,0,1,100")]
        [InlineData("", new[] { 1 }, "Article,1,0,1,100 | Loan,1,0,1,100 | Total,2,0,2,100")]
        public void BorrowingFillRateCountsRequestsCreatedInRangeThatEnded(string site, int[] groups, string expected)
        {
            // An empty site string means no site filter. EAST keeps a single filled loan, and
            // group 1 drops the unfilled articles, so the totals shift with each filter.
            B.FillRateStatisticsReport report = B.BorrowingReports.GenerateFillRateStatisticsReport(new B.FillRateStatisticsRequest
            { BeginDate = Begin, EndDate = End, Sites = site == "" ? Strings() : Strings(site), Groups = groups.ToList() });
            Assert.Equal("Request Type,Filled,Not Filled,Total,Fill Rate | " + expected, Dump(report.ResultsTable));
            // The first three cells of the expected string are the Article row's name, filled and
            // not filled, so for "Article,1,2,..." the series must read Filled=1,Not Filled=2.
            string[] article = expected.Split(',');
            Assert.Equal("Articles:Filled=" + article[1] + ",Not Filled=" + article[2], Dump(report.ArticleSeries));
        }

        [Fact]
        public void DocumentDeliveryAndLendingFillRatesUseTheirStatusesAndFilters()
        {
            D.FillRateStatisticsReport dd = D.DocumentDeliveryReports.GenerateFillRateStatisticsReport(new D.FillRateStatisticsRequest { BeginDate = Begin, EndDate = End, Sites = Strings() });
            Assert.Equal("Request Type,Filled,Not Filled,Total,Fill Rate | Article,1,1,2,50 | Loan,1,1,2,50 | Total,2,2,4,50", Dump(dd.ResultsTable));
            Assert.Equal("Loans:Filled=1,Not Filled=1", Dump(dd.LoanSeries));
            // Segment 2 of the dump, after the header and the Article row, is the Loan row; with
            // MAIN only it drops to one filled loan.
            dd = D.DocumentDeliveryReports.GenerateFillRateStatisticsReport(new D.FillRateStatisticsRequest { BeginDate = Begin, EndDate = End, Sites = Strings("MAIN") });
            Assert.Equal("Loan,1,0,1,100", Dump(dd.ResultsTable).Split('|')[2].Trim());

            L.FillRateStatisticsReport lending = L.LendingReports.GenerateFillRateStatisticsReport(new L.FillRateStatisticsRequest { BeginDate = Begin, EndDate = End, Sites = Strings(), Groups = new List<int>() });
            Assert.Equal("Request Type,Filled,Not Filled,Total,Fill Rate | Article,1,1,2,50 | Loan,1,1,2,50 | Total,2,2,4,50", Dump(lending.ResultsTable));
            // Group 1 leaves no lending loans, and a row with a zero total shows a fill rate of 0.
            lending = L.LendingReports.GenerateFillRateStatisticsReport(new L.FillRateStatisticsRequest { BeginDate = Begin, EndDate = End, Sites = Strings(), Groups = new List<int> { 1 } });
            Assert.Equal("Loan,0,0,0,0", Dump(lending.ResultsTable).Split('|')[2].Trim());
        }

        [Theory]
        [InlineData("Request Type", "", "Request Type,Finished,Cancelled,Total | Article,2,2,4 | Loan,1,0,1 / 3,2,5")]
        [InlineData("Lender", "", "Lender,Finished,Cancelled,Total | (none),0,1,1 | LIBA,2,0,2 | LIBC,0,1,1 | LIBD,1,0,1 / 3,2,5")]
        [InlineData("Department", "EAST", "Department,Finished,Cancelled,Total | History,1,0,1 / 1,0,1")]
        public void BorrowingFinishedAndCancelledCountsRequestsEndedInRangeByTheChosenField(string by, string site, string expected)
        {
            // Rows with no value for the chosen field group under (none); the table has no total
            // row, and totals are carried by the report's own properties.
            B.RequestsFinishedAndCancelledReport report = B.BorrowingReports.GenerateRequestsFinishedAndCancelledReport(new B.RequestsFinishedAndCancelledRequest
            { BeginDate = Begin, EndDate = End, Sites = site == "" ? Strings() : Strings(site), Groups = new List<int>(), GroupResultsBy = by });
            Assert.Equal(expected, Dump(report));
            // Series are checked only for the request type grouping, where both series hold an
            // Article and a Loan point even when a count is zero.
            if (by == "Request Type")
            {
                Assert.Equal("Finished:Article=2,Loan=1", Dump(report.FinishedSeries));
                Assert.Equal("Cancelled:Article=2,Loan=0", Dump(report.CancelledSeries));
            }
        }

        [Fact]
        public void DocumentDeliveryFinishedAndLendingFilledCountEndedRequestsByTheChosenField()
        {
            // Document delivery requests take no groups.
            Assert.Equal("User Status,Finished,Cancelled,Total | Faculty,1,1,2 | Graduate,0,1,1 / 1,2,3", Dump(D.DocumentDeliveryReports.GenerateRequestsFinishedAndCancelledReport(
                new D.RequestsFinishedAndCancelledRequest { BeginDate = Begin, EndDate = End, Sites = Strings(), GroupResultsBy = "User Status" })));
            L.RequestsFilledAndUnfilledReport lending = L.LendingReports.GenerateRequestsFilledAndUnfilledReport(
                new L.RequestsFilledAndUnfilledRequest { BeginDate = Begin, EndDate = End, Sites = Strings(), Groups = new List<int>(), GroupResultsBy = "Library" });
            Assert.Equal("Library,Filled,Unfilled,Total | LIBA,1,0,1 | LIBB,0,1,1 | LIBC,0,1,1 | LIBD,1,0,1 / 2,2,4", Dump(lending));
            // For lending, CancelledSeries holds the unfilled counts under the name Unfilled, with
            // a point for every library, zeros included.
            Assert.Equal("Unfilled:LIBA=0,LIBB=1,LIBC=1,LIBD=0", Dump(lending.CancelledSeries));
        }

        [Theory]
        [InlineData("Chemistry", true, "", "Department,Faculty,Graduate,Total | Chemistry,1,1,2", 1)]
        [InlineData("Physics", true, "", "Department,(none),Faculty,Graduate,Total | Physics,1,1,1,3", 2)]
        [InlineData("Physics", false, "", "Department,(none),Graduate,Total | Physics,1,1,2", 1)]
        [InlineData("Physics", true, "Graduate", "Department,Graduate,Total | Physics,1,1", 0)]
        public void RegisteredUsersCountsUsersPerDepartmentAndStatus(string department, bool disavowed, string status, string expected, int electronic)
        {
            // The status columns follow the data: including disavowed users adds Faculty for
            // Physics, and a status filter leaves only that status plus Total.
            B.RegisteredUsersByDepartmentReport report = B.BorrowingReports.GenerateRegisteredUsersByDepartmentReport(new B.RegisteredUsersByDepartmentRequest
            { Department = department, IncludeDisavowed = disavowed, UserStatuses = status == "" ? Strings() : Strings(status) });
            // The last cell of the expected dump is the department's total, e.g. 2 for
            // "Chemistry,1,1,2".
            string total = expected.Split(',').Last();
            Assert.Equal(expected, Dump(report.ResultsTable));
            Assert.Equal(electronic + " of " + total, report.ElectronicDeliveryUsers + " of " + report.TotalUsers);
            // There is one series per column after Department, in column order with Total last, so
            // the names are taken from the header part of the expected dump.
            Assert.Equal(expected.Split('|')[0].Split(',').Skip(1).Select(c => c.Trim()), report.SeriesList.Select(s => s.Name));
            // The Total series has a single point, the department, whose value is the row total.
            Assert.Equal("Total:" + department + "=" + total, Dump(report.SeriesList.Last()));
        }

        [Fact]
        public void RegisteredUsersOfAllDepartmentsCountEveryDepartment()
        {
            // With no department given, every department is listed, so only two rows are picked
            // with DataTable.Select and compared as Department, Graduate and Total.
            DataTable table = B.BorrowingReports.GenerateRegisteredUsersByDepartmentReport(new B.RegisteredUsersByDepartmentRequest { IncludeDisavowed = true, UserStatuses = Strings("Graduate") }).ResultsTable;
            Assert.Equal(new[] { "Chemistry,1,1", "Physics,1,1" }, table.Select("Department IN ('Chemistry', 'Physics')").Select(r => string.Join(",", r.ItemArray)));
        }
    }
}

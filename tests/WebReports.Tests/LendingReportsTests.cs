/*
 * Checks each lending report generator against seeded database rows. Every test builds its request
 * through Req, calls one static generator and compares the result table, flattened by Dump, with
 * one expected string. Some tests then change the request and run it again. Groups given to Req
 * narrow the rows counted, and an added site narrows them further.
 */
using System;
using System.Collections.Specialized;
using System.Data;
using System.Linq;
using RalbeTec.ILLiad.Reporting.Lending;
using Xunit;
using Type = RalbeTec.ILLiad.Reporting.Lending.WhoWeLendToRequest.ReportRequestType;

namespace WebReports.Tests
{
    /// <summary>
    /// Lending generators on Data/30-lending.sql, 2022-03-01 to 2022-03-04 unless a test says
    /// otherwise.
    /// </summary>
    [Collection("Database")]
    public class LendingReportsTests
    {
        /// <summary>
        /// The fixture is injected only so xUnit sets up the shared database first; nothing keeps a
        /// reference to it.
        /// </summary>
        public LendingReportsTests(DatabaseFixture fixture)
        {
        }

        /// <summary>
        /// Builds any lending request type over the same four-day range with an empty, non-null
        /// site collection that tests can Add to. No group arguments give an empty list, and that
        /// returns every system's rows; Req(1) returns fewer.
        /// </summary>
        private static T Req<T>(params int[] groups) where T : LendingRequest, new()
        {
            return new T { BeginDate = new DateTime(2022, 3, 1), EndDate = new DateTime(2022, 3, 4), Sites = new StringCollection(), Groups = groups.ToList() };
        }

        /// <summary>
        /// Rows become "a,b;c,d", with DateTime cells shown as month-day. Other cells use their
        /// default string conversion, so decimals such as 12.5 follow the current culture.
        /// </summary>
        private static string Dump(DataTable table)
        {
            return string.Join(";", table.Rows.Cast<DataRow>().Select(r => string.Join(",", r.ItemArray.Select(v => v is DateTime d ? d.ToString("MM-dd") : v))));
        }

        [Fact]
        public void RequestsReceivedByDayCountsRequestsPerCreationDay()
        {
            var report = LendingReports.GenerateRequestsReceivedByDayReport(Req<RequestsReceivedByDayRequest>());
            // Columns are day, articles, loans, total: the second day has 3 articles and 0 loans,
            // making 3.
            Assert.Equal("03-01,2,1,3;03-02,3,0,3;03-03,2,1,3", Dump(report.ResultsTable));
            Assert.Equal(new DateTime(2022, 3, 2), report.ArticleSeries.Points[1].Argument);
            // ArticleSeries point 1 (second day) carries 3, and LoanSeries point 2 (third day)
            // carries 1, matching the table's article and loan columns.
            Assert.Equal(new[] { 3.0, 1.0 }, new[] { report.ArticleSeries.Points[1].Values[0], report.LoanSeries.Points[2].Values[0] });
        }

        [Fact]
        public void RequestsFilledByDayCountsShipmentsPerDayAndSite()
        {
            var request = Req<RequestsFilledByDayRequest>();
            Assert.Equal("03-01,0,0,0;03-02,3,0,3;03-03,1,1,2", Dump(LendingReports.GenerateRequestsFilledByDayReport(request).ResultsTable));
            // The same request object is reused, so this filter applies to the second run. The
            // second day's article count then drops from 3 to 2.
            request.Sites.Add("MAIN");
            Assert.Equal("03-01,0,0,0;03-02,2,0,2;03-03,1,1,2", Dump(LendingReports.GenerateRequestsFilledByDayReport(request).ResultsTable));
        }

        [Fact]
        public void RequestsReceivedBySystemIDCountsPerSystemAndGroup()
        {
            // With no group filter, rows come in system-name order. Group 1 leaves only DOCLINE
            // and OCLC, and OCLC's loan count of 1 becomes series point 1.
            Assert.Equal("None,1,0,1;DOCLINE,1,0,1;LendingWeb,1,1,2;OCLC,4,1,5", Dump(LendingReports.GenerateRequestsReceivedBySystemIDReport(Req<RequestsReceivedBySystemIDRequest>()).ResultsTable));
            var report = LendingReports.GenerateRequestsReceivedBySystemIDReport(Req<RequestsReceivedBySystemIDRequest>(1));
            Assert.Equal("DOCLINE,1,0,1;OCLC,2,1,3", Dump(report.ResultsTable));
            Assert.Equal("OCLC", report.LoanSeries.Points[1].Argument);
            Assert.Equal(1, report.LoanSeries.Points[1].Values[0]);
        }

        [Fact]
        public void RequestsSubmittedFromLendingWebPagesListsLendingWebRequests()
        {
            Assert.Equal("3005,LIBE,Article,Cell,Conditionalized,03-03;3007,LIBD,Loan,Dune,Shipped,03-01", Dump(LendingReports.GenerateRequestsSubmittedFromLendingWebPagesReport(Req<RequestsSubmittedFromLendingWebPagesRequest>()).ResultsTable));
        }

        [Fact]
        public void IFMChargesListsFilledRequestsWithACostPerLibrary()
        {
            Assert.Equal("LIBA,3001,Article,12.5;LIBA,3002,Article,7.5;LIBA,3006,Loan,20;LIBD,3008,Article,3", Dump(LendingReports.GenerateIFMChargesReport(Req<IFMChargesRequest>()).ResultsTable));
        }

        /// <summary>
        /// Both counts articles plus loans, so LIBA's 3 is 2 articles and 1 loan. A minimum of 2
        /// drops LIBC's single request. Equal counts are ordered by symbol, which puts LIBC before
        /// LIBD.
        /// </summary>
        [Theory]
        [InlineData(Type.Both, 1, "LIBA,Alpha University Library,3;LIBD,Delta Medical Library,2;LIBC,Gamma State Library,1")]
        [InlineData(Type.Both, 2, "LIBA,Alpha University Library,3;LIBD,Delta Medical Library,2")]
        [InlineData(Type.Article, 1, "LIBA,Alpha University Library,2;LIBC,Gamma State Library,1;LIBD,Delta Medical Library,1")]
        [InlineData(Type.Loan, 1, "LIBA,Alpha University Library,1;LIBD,Delta Medical Library,1")]
        public void WhoWeLendToCountsFilledRequestsPerLibrary(Type type, int minimum, string expected)
        {
            var request = Req<WhoWeLendToRequest>();
            request.RequestType = type;
            request.NumberOfRequests = minimum;
            Assert.Equal(expected, Dump(LendingReports.GenerateWhoWeLendToReport(request).ResultsTable));
        }

        /// <summary>
        /// The grouping column decides which requests share a row: Title merges the Nature requests
        /// into one row of 3, while ISxN splits them by ISSN.
        /// </summary>
        [Theory]
        [InlineData("ESPNumber", 2, "100,0028-0836,Nature,2")]
        [InlineData("ISxN", 1, "100,0028-0836,Nature,1;200,0036-8075,Science,1;100,1476-4687,Nature,1")]
        [InlineData("Title", 1, "100,0028-0836,Nature,3;200,0036-8075,Science,1")]
        public void MostLoanedJournalsCountsFilledArticlesPerItem(string groupBy, int minimum, string expected)
        {
            var request = Req<MostLoanedJournalsRequest>();
            request.GroupResultsBy = groupBy;
            request.NumberOfRequests = minimum;
            Assert.Equal(expected, Dump(LendingReports.GenerateMostLoanedJournalsReport(request).ResultsTable));
        }

        [Fact]
        public void MostLoanedMonographsCountsFilledLoansPerTitle()
        {
            var request = Req<MostLoanedMonographsRequest>();
            request.GroupResultsBy = "Title";
            request.NumberOfRequests = 2;
            // A minimum of 2 leaves only Dune among the filled loans.
            Assert.Equal("400,0441013597,Dune,2", Dump(LendingReports.GenerateMostLoanedMonographsReport(request).ResultsTable));
        }

        [Fact]
        public void MostUnfilledJournalsCountsUnfilledArticles()
        {
            var request = Req<MostUnfilledJournalsRequest>();
            request.GroupResultsBy = "ESPNumber";
            request.NumberOfRequests = 1;
            // Rows come by count, highest first, so Science's 2 unfilled articles precede Cell's
            // 1.
            Assert.Equal("200,0036-8075,Science,2;300,0092-8674,Cell,1", Dump(LendingReports.GenerateMostUnfilledJournalsReport(request).ResultsTable));
        }
    }
}

/*
 * Calls each document delivery report generator directly on the seeded document delivery data and
 * compares flattened tables and chart series with expected strings. All requests share one range
 * and take sites as a StringCollection, which is empty for all sites. Text renders dates as
 * month-day so that rows and points do not depend on time of day. Dump joins the column names and
 * rows, or a series name and its points, into one line.
 */
using System;
using System.Collections.Specialized;
using System.Data;
using System.Linq;
using DevExpress.XtraCharts;
using RalbeTec.ILLiad.Reporting.DocumentDelivery;
using Xunit;

namespace WebReports.Tests
{
    /// <summary>
    /// The document delivery generators on Data/40-documentdelivery.sql, range 2023-03-01 to 2023-03-04.
    /// </summary>
    [Collection("Database")]
    public class DocumentDeliveryReportsTests
    {
        private static readonly DateTime Begin = new DateTime(2023, 3, 1), End = new DateTime(2023, 3, 4);

        public DocumentDeliveryReportsTests(DatabaseFixture fixture)
        {
        }

        private static StringCollection Sites(params string[] sites)
        {
            StringCollection collection = new StringCollection();
            collection.AddRange(sites);
            return collection;
        }

        /// <summary>
        /// Non-date values use ToString, so numbers follow the current culture.
        /// </summary>
        private static string Text(object value) => value is DateTime ? ((DateTime)value).ToString("MM-dd") : value.ToString();

        private static string Dump(DataTable table) =>
            string.Join(",", table.Columns.Cast<DataColumn>().Select(c => c.ColumnName)) + " | " +
            string.Join(" | ", table.Rows.Cast<DataRow>().Select(r => string.Join(",", r.ItemArray.Select(Text))));

        /// <summary>
        /// Point arguments are dates here, so they also go through Text; only each point's first
        /// value is shown.
        /// </summary>
        private static string Dump(Series series) =>
            series.Name + ":" + string.Join(",", series.Points.Select(p => Text(p.Argument) + "=" + p.Values[0]));

        [Fact]
        public void RequestsReceivedByDayCountsCreatedRequestsPerDayAndTypeAtTheSites()
        {
            var report = DocumentDeliveryReports.GenerateRequestsReceivedByDayReport(
                new RequestsReceivedByDayRequest { BeginDate = Begin, EndDate = End, Sites = Sites() });
            // One row per day in date order, each with article, loan and total counts.
            Assert.Equal("Date,Articles,Loans,Total | 03-01,3,1,4 | 03-02,1,1,2 | 03-03,2,1,3", Dump(report.ResultsTable));
            Assert.Equal("Articles:03-01=3,03-02=1,03-03=2", Dump(report.ArticleSeries));
            Assert.Equal("Loans:03-01=1,03-02=1,03-03=1", Dump(report.LoanSeries));

            report = DocumentDeliveryReports.GenerateRequestsReceivedByDayReport(
                new RequestsReceivedByDayRequest { BeginDate = Begin, EndDate = End, Sites = Sites("EAST") });
            // The EAST filter keeps only that site's requests: the first day drops from three
            // articles and a loan to the loan alone.
            Assert.Equal("Date,Articles,Loans,Total | 03-01,0,1,1 | 03-02,1,0,1 | 03-03,0,1,1", Dump(report.ResultsTable));
        }

        [Fact]
        public void RequestsFilledByDayCountsFinishedRequestsOnTheirTransactionDate()
        {
            var report = DocumentDeliveryReports.GenerateRequestsFilledByDayReport(
                new RequestsFilledByDayRequest { BeginDate = Begin, EndDate = End, Sites = Sites() });
            Assert.Equal("Date,Articles,Loans,Total | 03-01,1,0,1 | 03-02,2,0,2 | 03-03,1,1,2", Dump(report.ResultsTable));
            // The loan series keeps zero points for days without filled loans.
            Assert.Equal("Loans:03-01=0,03-02=0,03-03=1", Dump(report.LoanSeries));
        }

        [Fact]
        public void CancellationReasonsCountsCancelledRequestsPerReasonMostFirst()
        {
            var report = DocumentDeliveryReports.GenerateCancellationReasonsReport(
                new CancellationReasonsRequest { BeginDate = Begin, EndDate = End, Sites = Sites() });
            // Reasons are ordered by total, highest first, and a request with no reason shows as
            // (none).
            Assert.Equal("Reason,Articles,Loans,Total | Not owned,2,0,2 | (none),0,1,1", Dump(report.ResultsTable));
        }

        [Theory]
        [InlineData(1, "Journal Title,Number of Requests | Journal A,3 | Journal B,1")]
        [InlineData(2, "Journal Title,Number of Requests | Journal A,3")]
        public void MostFilledJournalsListsJournalsWithAtLeastTheNumberOfFilledArticles(int least, string expected)
        {
            // NumberOfRequests is a lower bound, so with 2 Journal B's single request drops out.
            var report = DocumentDeliveryReports.GenerateMostFilledJournalsReport(
                new MostFilledJournalsRequest { BeginDate = Begin, EndDate = End, Sites = Sites(), NumberOfRequests = least });
            Assert.Equal(expected, Dump(report.ResultsTable));
        }

        [Fact]
        public void RequestsByDepartmentAndUserStatusCountsReceivedRequestsPerCustomerDepartmentAndStatus()
        {
            var report = DocumentDeliveryReports.GenerateRequestsByDepartmentAndUserStatusReport(
                new RequestsByDepartmentAndUserStatusRequest { BeginDate = Begin, EndDate = End, Sites = Sites() });
            // Columns are the statuses found plus Total, with (none) used for a missing department
            // or status.
            Assert.Equal("Department,(none),Faculty,Graduate,Undergraduate,Total | (none),1,0,0,0,1 | Biology,0,3,2,0,5 | History,0,1,0,2,3",
                Dump(report.ResultsTable));
        }
    }
}

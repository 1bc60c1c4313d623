/*
 * Checks the turnaround generators of the borrowing, lending and document delivery modules against
 * seeded rows. Each test builds that module's request over one month, runs its static generator
 * and compares tables flattened by Flat. Basic tables hold one row per step: name, request count
 * and average days. Overall tables average articles and loans together, and the manual variant
 * adds a Created to Sent step. Detailed tables have rows only when the request asks for that
 * type's detail.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Data;
using System.Globalization;
using System.Linq;
using Xunit;
using B = RalbeTec.ILLiad.Reporting.Borrowing;
using D = RalbeTec.ILLiad.Reporting.DocumentDelivery;
using L = RalbeTec.ILLiad.Reporting.Lending;

namespace WebReports.Tests
{
    /// <summary>
    /// The turnaround generators on Data/50-turnaround.sql, March 2024 unless a test says otherwise.
    /// </summary>
    [Collection("Database")]
    public class TurnaroundReportsTests
    {
        /// <summary>
        /// The range ends at the first of the next month, so the whole month is covered.
        /// </summary>
        private static readonly DateTime March = new DateTime(2024, 3, 1), April = new DateTime(2024, 4, 1);

        /// <summary>
        /// Taking the fixture makes xUnit create the shared database before these tests run.
        /// </summary>
        public TurnaroundReportsTests(DatabaseFixture fixture)
        {
        }

        /// <summary>
        /// With no arguments it returns an empty collection, which the tests use for all sites.
        /// </summary>
        private static StringCollection S(params string[] sites)
        {
            StringCollection collection = new StringCollection();
            collection.AddRange(sites);
            return collection;
        }

        /// <summary>
        /// The rows as "a,b|c,d", dates as "M-d H".
        /// </summary>
        private static string Flat(DataTable table)
        {
            // Invariant culture keeps 2.25 written with a dot on any machine. The hour in "M-d H"
            // shows half days as 12.
            return string.Join("|", table.Rows.Cast<DataRow>().Select(r => string.Join(",", r.ItemArray.Select(v => v is DateTime ? ((DateTime)v).ToString("M-d H") : Convert.ToString(v, CultureInfo.InvariantCulture)))));
        }

        [Fact]
        public void BorrowingAveragesStepsFromSendingAndFromCreation()
        {
            B.TurnaroundTimeReport report = B.BorrowingReports.GenerateTurnaroundTimeReport(new B.TurnaroundTimeRequest { BeginDate = March, EndDate = April, Sites = S(), Groups = new List<int>(), DetailedArticles = true });
            Assert.Equal("Sent to Received,3,2|Received to Delivered,3,0", Flat(report.ArticlesBasicTable));
            Assert.Equal("Sent to Received,1,3|Received to Delivered,1,2", Flat(report.LoansBasicTable));
            // Overall Sent to Received is (3 articles × 2 + 1 loan × 3) / 4 = 2.25, and Received
            // to Delivered is (0 × 3 + 2 × 1) / 4 = 0.5.
            Assert.Equal("Sent to Received,4,2.25|Received to Delivered,4,0.5", Flat(report.OverallBasicTable));
            Assert.Equal("Created to Sent,4,0.5|Sent to Received,4,2.25|Received to Delivered,4,0.5", Flat(report.OverallManualTable));
            Assert.Equal("5001,3-1 12,3-3 12,3-3 12,2,0,2|5002,3-2 12,3-5 12,3-5 12,3,0,3|5007,3-10 12,3-11 12,3-11 12,1,0,1", Flat(report.ArticlesDetailedTable));
            // Only DetailedArticles was set, so the loan detail stays empty.
            Assert.Equal(0, report.LoansDetailedTable.Rows.Count);
            Assert.Equal("Overall With Manual", report.OverallManualSeries.Name);
            Assert.Equal(new object[] { "Sent to Received", 2.25 }, new[] { report.OverallSeries.Points[0].Argument, report.OverallSeries.Points[0].Values[0] });
        }

        /// <summary>
        /// Starting a day later drops 5001 and brings in 5005. The EAST site leaves only loan 5003,
        /// and group 1 leaves the three articles. Ids list article rows first, then loan rows.
        /// </summary>
        [Theory]
        [InlineData(3, 1, "", 0, "5001 5002 5007 5003")]
        [InlineData(3, 2, "", 0, "5002 5005 5007 5003")]
        [InlineData(3, 1, "EAST", 0, "5003")]
        [InlineData(3, 1, "", 1, "5001 5002 5007")]
        public void BorrowingMeasuresDeliveredRequestsCreatedInRange(int month, int day, string site, int group, string expected)
        {
            DateTime begin = new DateTime(2024, month, day);
            // Both detail flags are set, so every measured request shows up as a row.
            B.TurnaroundTimeReport report = B.BorrowingReports.GenerateTurnaroundTimeReport(new B.TurnaroundTimeRequest
            {
                BeginDate = begin, EndDate = begin.AddMonths(1), Sites = site == "" ? S() : S(site), Groups = group == 0 ? new List<int>() : new List<int> { group }, DetailedArticles = true, DetailedLoans = true
            });
            Assert.Equal(expected, string.Join(" ", report.ArticlesDetailedTable.Rows.Cast<DataRow>().Concat(report.LoansDetailedTable.Rows.Cast<DataRow>()).Select(r => r[0])));
        }

        [Fact]
        public void BorrowingElecDelCoversArticlesDeliveredToWeb()
        {
            B.ElecDelTurnaroundTimeReport report = B.BorrowingReports.GenerateElecDelTurnaroundTimeReport(new B.ElecDelTurnaroundTimeRequest { BeginDate = March, EndDate = April, Sites = S(), Groups = new List<int>(), DetailedArticles = true });
            // Sent to Received averages (2 + 1) / 2 = 1.5, and Received to Delivered averages (0 +
            // 0.5) / 2 = 0.25.
            Assert.Equal("Sent to Received,2,1.5|Received to Delivered,2,0.25", Flat(report.ArticlesBasicTable));
            Assert.Equal("Created to Sent,2,0.5|Sent to Received,2,1.5|Received to Delivered,2,0.25", Flat(report.OverallManualTable));
            // The 5007 row adds its steps: 0.5 + 1 + 0.5 gives a turnaround of 2.
            Assert.Equal("5001,3-1 0,3-1 12,3-3 12,3-3 12,0.5,2,0,2.5|5007,3-10 0,3-10 12,3-11 12,3-12 0,0.5,1,0.5,2", Flat(report.OverallArticlesDetailedTable));
            Assert.Equal(2, report.ArticlesDetailedTable.Rows.Count);
        }

        [Fact]
        public void LendingAveragesReceiptToShipping()
        {
            // The lambda lets the same request be rerun with different group lists.
            Func<int[], L.TurnaroundTimeReport> run = groups => L.LendingReports.GenerateTurnaroundTimeReport(new L.TurnaroundTimeRequest { BeginDate = March, EndDate = April, Sites = S(), Groups = groups.ToList(), DetailedLoans = true });
            L.TurnaroundTimeReport report = run(new int[0]);
            Assert.Equal("Received to Shipped,2,0.75", Flat(report.ArticlesBasicTable));
            Assert.Equal("Received to Shipped,1,3", Flat(report.LoansBasicTable));
            // Overall is (2 × 0.75 + 1 × 3) / 3 = 1.5.
            Assert.Equal("Received to Shipped,3,1.5", Flat(report.OverallBasicTable));
            Assert.Equal("5102,3-3 0,3-6 0,3,3", Flat(report.LoansDetailedTable));
            Assert.Equal(0, report.ArticlesDetailedTable.Rows.Count);
            // A group with no matching requests still yields the step row, with a count and
            // average of 0.
            Assert.Equal("Received to Shipped,0,0", Flat(run(new[] { 2 }).LoansBasicTable));
        }

        [Fact]
        public void DocumentDeliveryAveragesCreationToDelivery()
        {
            D.TurnaroundTimeReport report = D.DocumentDeliveryReports.GenerateTurnaroundTimeReport(new D.TurnaroundTimeRequest { BeginDate = March, EndDate = April, Sites = S() });
            Assert.Equal("Created to Delivered,3,1", Flat(report.ArticlesBasicTable));
            Assert.Equal("Created to Delivered,1,2", Flat(report.LoansBasicTable));
            // (3 × 1 + 1 × 2) / 4 = 1.25. The EAST filter leaves 2 requests averaging 1.5.
            Assert.Equal("Created to Delivered,4,1.25", Flat(report.OverallBasicTable));
            Assert.Equal("Created to Delivered,2,1.5", Flat(D.DocumentDeliveryReports.GenerateTurnaroundTimeReport(new D.TurnaroundTimeRequest { BeginDate = March, EndDate = April, Sites = S("EAST") }).OverallBasicTable));
            D.ElecDelTurnaroundTimeReport electronic = D.DocumentDeliveryReports.GenerateElecDelTurnaroundTimeReport(new D.ElecDelTurnaroundTimeRequest { BeginDate = March, EndDate = April, Sites = S(), DetailedArticles = true });
            Assert.Equal("Created to Delivered,2,1.25", Flat(electronic.ArticlesBasicTable));
            // 5204 is created half a day before the range ends and delivered a day later, yet it
            // still counts.
            Assert.Equal("5201,3-1 0,3-2 12,1.5,1.5|5204,3-31 12,4-1 12,1,1", Flat(electronic.ArticlesDetailedTable));
        }
    }
}

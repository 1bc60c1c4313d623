/*
 * Runs the borrowing report generators on the March 2021 seed and checks their tables and chart
 * series as compact strings. Short helpers build the request inputs: D gives a 2021 date, S gives
 * a one-site or empty site list, and G gives a group list. F, Flat and Points turn values, tables
 * and series into the strings that are compared. Several tests run a generator again with one
 * input changed, so the difference shows that input's filter. The chart series are XtraCharts
 * Series objects, and only each point's argument and first value are read.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Data;
using System.Linq;
using DevExpress.XtraCharts;
using RalbeTec.ILLiad.Reporting.Borrowing;
using Xunit;

namespace WebReports.Tests
{
    /// <summary>
    /// The Borrowing generators on Data/20-borrowing.sql (March 2021, transactions 2001-2009).
    /// </summary>
    [Collection("Database")]
    public class BorrowingReportsTests
    {
        /// <summary>
        /// The Database fixture is requested but not stored; asking for it places the class in that
        /// collection's shared setup.
        /// </summary>
        public BorrowingReportsTests(DatabaseFixture fixture)
        {
        }

        private static DateTime D(int month, int day)
        {
            return new DateTime(2021, month, day);
        }

        /// <summary>
        /// "" gives an empty collection, which the tests use for every site; any other string gives
        /// a one-entry list.
        /// </summary>
        private static StringCollection S(string site)
        {
            StringCollection sites = new StringCollection();
            if (site != "")
            {
                sites.Add(site);
            }
            return sites;
        }

        private static List<int> G(params int[] groups)
        {
            return groups.ToList();
        }

        /// <summary>
        /// DateTime values print as "M-d", so 2021-03-02 becomes "3-2" and day rows or chart
        /// arguments compare without a time. Other values go through Convert.ToString in the
        /// current culture.
        /// </summary>
        private static string F(object value)
        {
            return value is DateTime ? ((DateTime)value).ToString("M-d") : Convert.ToString(value);
        }

        /// <summary>
        /// The table's rows as "a,b|c,d".
        /// </summary>
        private static string Flat(DataTable table)
        {
            // ItemArray keeps column order, so "3-1,2,0,2" in the sent-by-day table reads as date,
            // article, loan and total.
            return string.Join("|", table.Rows.Cast<DataRow>().Select(r => string.Join(",", r.ItemArray.Select(F))));
        }

        /// <summary>
        /// The series' points with a non-zero value as "argument=value ...".
        /// </summary>
        private static string Points(Series series)
        {
            // Only Values[0] is read, and zero points are dropped, so the string lists just the
            // days or hours that have data, e.g. "9=1 10=1".
            return string.Join(" ", series.Points.Where(p => p.Values[0] != 0).Select(p => F(p.Argument) + "=" + p.Values[0]));
        }

        /// <summary>
        /// The range is 3-1 to 3-4, with 3-4 left out, and days with no sendings still appear as
        /// zeros. Including duplicates gives 3-2 three sendings; without them it has two (2,1,3
        /// becomes 1,1,2). EAST keeps only the 3-2 sendings.
        /// </summary>
        [Theory]
        [InlineData(true, "", "3-1,2,0,2|3-2,2,1,3|3-3,0,0,0")]
        [InlineData(false, "", "3-1,2,0,2|3-2,1,1,2|3-3,0,0,0")]
        [InlineData(true, "EAST", "3-1,0,0,0|3-2,1,1,2|3-3,0,0,0")]
        public void RequestsSentByDayCountsSendingsPerDay(bool duplicates, string site, string expected)
        {
            RequestsSentByDayReport report = BorrowingReports.GenerateRequestsSentByDayReport(new RequestsSentByDayRequest { BeginDate = D(3, 1), EndDate = D(3, 4), InludeDuplicates = duplicates, Sites = S(site) });
            Assert.Equal(expected, Flat(report.ResultsTable));
            // Points[1] is the second day, 3-2. Its value must equal the loan count of the second
            // expected row (split on "|" take index 1, then on "," take index 2), so the chart
            // agrees with the table.
            Assert.Equal(D(3, 2), report.LoanSeries.Points[1].Argument);
            Assert.Equal(expected.Split('|')[1].Split(',')[2], report.LoanSeries.Points[1].Values[0].ToString());
        }

        [Fact]
        public void RequestsSentByHourCountsByHourAndWeekday()
        {
            RequestsSentByHourReport report = BorrowingReports.GenerateRequestsSentByHourReport(new RequestsSentByHourRequest { BeginDate = D(3, 1), EndDate = D(3, 4), Sites = S("") });
            // One row per hour, 0 to 23, whether or not anything was sent. Row 9 holds the hour
            // and then the counts; its single 1 matches the Monday series' 9=1, and the last field
            // is the total.
            Assert.Equal(24, report.ResultsTable.Rows.Count);
            Assert.Equal("0,0,0,0,0,0,0,0,0", Flat(report.ResultsTable).Split('|')[0]);
            Assert.Equal("9,0,1,0,0,0,0,0,1", Flat(report.ResultsTable).Split('|')[9]);
            Assert.Equal("9=1 10=1", Points(report.SeriesCollection["Monday"]));
            Assert.Equal("11=1 14=1 16=1", Points(report.SeriesCollection["Tuesday"]));
        }

        [Fact]
        public void RequestsReceivedByDayCountsFirstReceipts()
        {
            RequestsReceivedByDayReport report = BorrowingReports.GenerateRequestsReceivedByDayReport(new RequestsReceivedByDayRequest { BeginDate = D(3, 1), EndDate = D(3, 13), Sites = S("") });
            // 12 rows cover 3-1 through 3-12, since the end date 3-13 is left out, so index 8 is
            // 3-9.
            Assert.Equal(12, report.ResultsTable.Rows.Count);
            Assert.Equal("3-3=1 3-5=1", Points(report.ArticleSeries));
            Assert.Equal("3-9=1", Points(report.LoanSeries));
            Assert.Equal("3-9,0,1,1", Flat(report.ResultsTable).Split('|')[8]);
            // Starting at 3-10 leaves out the 3-9 loan receipt, so the loan series has no non-zero
            // points.
            report = BorrowingReports.GenerateRequestsReceivedByDayReport(new RequestsReceivedByDayRequest { BeginDate = D(3, 10), EndDate = D(3, 13), Sites = S("") });
            Assert.Equal("", Points(report.LoanSeries));
        }

        [Fact]
        public void DeliveryTimeDistributionCountsDaysToReceipt()
        {
            DeliveryTimeDistributionReport report = BorrowingReports.GenerateDeliveryTimeDistributionReport(new DeliveryTimeDistributionRequest { Month = DeliveryTimeDistributionRequest.MonthEnum.March, Year = 2021, Sites = S(""), Groups = G() });
            // Four deliveries took 2, 4 and 31 days (articles) and 7 days (the loan). The total
            // series merges them.
            Assert.Equal("2=1 4=1 31=1", Points(report.ArticleDeliveryTimeDistributionSeries));
            Assert.Equal("7=1", Points(report.LoanDeliveryTimeDistributionSeries));
            Assert.Equal("2=1 4=1 7=1 31=1", Points(report.TotalDeliveryTimeDistributionSeries));
            // Each of the four deliveries adds 25%. The curve is 0 at day 1, 25 at day 2 and 50 at
            // day 4; it stays at 75 through day 30 and reaches 100 at day 31.
            Assert.Equal(new double[] { 0, 25, 50, 75, 100 }, new[] { 1, 2, 4, 30, 31 }.Select(d => report.CumulativePercentageofItemsDelivered.Points[d].Values[0]));
            report = BorrowingReports.GenerateDeliveryTimeDistributionReport(new DeliveryTimeDistributionRequest { Month = DeliveryTimeDistributionRequest.MonthEnum.March, Year = 2021, Sites = S(""), Groups = G(3) });
            // Group 3 leaves only the 7-day loan, so the cumulative share jumps from 0 at day 6 to
            // 100 at day 7.
            Assert.Equal(new double[] { 0, 100 }, new[] { 6, 7 }.Select(d => report.CumulativePercentageofItemsDelivered.Points[d].Values[0]));
        }

        [Theory]
        [InlineData(1, "Cell,2|Nature,1")]
        [InlineData(2, "Cell,2")]
        public void JournalsReceivedCountsReceivedArticles(int least, string expected)
        {
            // NumberOfRequests is a minimum count. 1 keeps Nature, which has one request, while 2
            // keeps only Cell.
            JournalsReceivedReport report = BorrowingReports.GenerateJournalsReceivedReport(new JournalsReceivedRequest { BeginDate = D(3, 1), EndDate = D(4, 1), Sites = S(""), Groups = G(), NumberOfRequests = least });
            Assert.Equal(expected, Flat(report.ResultsTable));
        }

        [Theory]
        [InlineData("ESPNumber", "All", 1, "E1,Cell,2|E2,Nature,1|E3,Cell,1")]
        [InlineData("ISxN", "All", 1, "1111,Cell,3|2222,Nature,1")]
        [InlineData("Title", "All", 2, "Cell,3")]
        [InlineData("Title", "History", 1, "Cell,1|Nature,1")]
        public void MostRequestedJournalsGroupsAndFilters(string groupBy, string department, int least, string expected)
        {
            // The grouping key decides the rows. ESP numbers split Cell into E1 (2) and E3 (1),
            // while ISxN merges them as 1111 (3). Title with a minimum of 2 keeps Cell (3), and
            // the History department gives one of each journal.
            MostRequestedJournalsReport report = BorrowingReports.GenerateMostRequestedJournalsReport(new MostRequestedJournalsRequest { BeginDate = D(3, 1), EndDate = D(4, 1), Sites = S(""), Groups = G(), GroupResultsBy = groupBy, Department = department, NumberOfRequests = least });
            Assert.Equal(expected, Flat(report.ResultsTable));
        }

        [Fact]
        public void MostRequestLoansCountsTitles()
        {
            MostRequestLoansRequest request = new MostRequestLoansRequest { BeginDate = D(3, 1), EndDate = D(4, 1), Sites = S(""), Groups = G(), NumberOfRequests = 1 };
            Assert.Equal("Dune,Herbert,2|Emma,Austen,1", Flat(BorrowingReports.GenerateMostRequestLoansReport(request).ResultsTable));
            request.NumberOfRequests = 2;
            // Raising the minimum to 2 on the same request drops Emma, which has one request.
            Assert.Equal("Dune,Herbert,2", Flat(BorrowingReports.GenerateMostRequestLoansReport(request).ResultsTable));
            request.Groups = G(2);
            request.NumberOfRequests = 1;
            // Group 2 holds only one Dune loan, so the minimum goes back to 1 to keep it.
            Assert.Equal("Dune,Herbert,1", Flat(BorrowingReports.GenerateMostRequestLoansReport(request).ResultsTable));
        }

        [Fact]
        public void RequestsByDepartmentCountsTypesAndStatuses()
        {
            RequestsByDepartmentReport report = BorrowingReports.GenerateRequestsByDepartmentReport(new RequestsByDepartmentRequest { BeginDate = D(3, 1), EndDate = D(4, 1), Sites = S("") });
            Assert.Equal("Biology,2,1,3|History,2,2,4", Flat(report.ResultsTable));
            // MAIN alone keeps only the Biology row.
            report = BorrowingReports.GenerateRequestsByDepartmentReport(new RequestsByDepartmentRequest { BeginDate = D(3, 1), EndDate = D(4, 1), Sites = S("MAIN") });
            Assert.Equal("Biology,2,1,3", Flat(report.ResultsTable));
            DataTable table = BorrowingReports.GenerateRequestsByDepartmentAndUserStatusReport(new RequestsByDepartmentAndUserStatusRequest { BeginDate = D(3, 1), EndDate = D(4, 1), Sites = S("") }).ResultsTable;
            // The columns are joined through each DataColumn's string form, which here is its
            // name, so the header order is checked.
            Assert.Equal("Department,Faculty,Graduate,Undergraduate,Total", string.Join(",", table.Columns.Cast<DataColumn>()));
            Assert.Equal("Biology,2,1,0,3|History,2,0,2,4", Flat(table));
        }

        [Theory]
        [InlineData("Request Type", "Article,3|Loan,1")]
        [InlineData("Lender", "LIBA,2|LIBC,1|LIBD,1")]
        [InlineData("Department", "Biology,3|History,1")]
        [InlineData("User Status", "Faculty,2|Graduate,2")]
        public void RequestsFinishedCountsByChosenField(string groupBy, string expected)
        {
            // GroupResultsBy takes the label of a field, and the counts come from the four
            // finished requests: 3 + 1 in each case.
            RequestsFinishedReport report = BorrowingReports.GenerateRequestsFinishedReport(new RequestsFinishedRequest { BeginDate = D(3, 1), EndDate = D(4, 1), Sites = S(""), Groups = G(), GroupResultsBy = groupBy });
            Assert.Equal(expected, Flat(report.ResultsTable));
        }

        /// <summary>
        /// The type string is parsed into the request's enum. Any numbers after the expected string
        /// become the groups, so the Article case is limited to groups 1 and 2.
        /// </summary>
        [Theory]
        [InlineData("Both", 1, "LIBA,Alpha University Library,2|LIBC,Gamma State Library,1|LIBD,Delta Medical Library,1")]
        [InlineData("Both", 2, "LIBA,Alpha University Library,2")]
        [InlineData("Loan", 1, "LIBD,Delta Medical Library,1")]
        [InlineData("Article", 1, "LIBA,Alpha University Library,2|LIBC,Gamma State Library,1", 1, 2)]
        public void WhoWeBorrowFromCountsFilledPerLender(string type, int least, string expected, params int[] groups)
        {
            WhoWeBorrowFromReport report = BorrowingReports.GenerateWhoWeBorrowFromReport(new WhoWeBorrowFromRequest { BeginDate = D(3, 1), EndDate = D(4, 1), Sites = S(""), Groups = G(groups), NumberOfRequests = least, RequestType = (WhoWeBorrowFromRequest.ReportRequestType)Enum.Parse(typeof(WhoWeBorrowFromRequest.ReportRequestType), type) });
            Assert.Equal(expected, Flat(report.ResultsTable));
        }

        /// <summary>
        /// Values work as patterns with % as the wildcard: "%Press" matches "Cell Press", while a
        /// bare "Press" matches nothing. With two pairs, only the row matching both (Dune with eng
        /// and Ace%) is returned.
        /// </summary>
        [Theory]
        [InlineData("Publisher", "%Press", "", "", "2001,Article,Cell,Cell Press")]
        [InlineData("Publisher", "Press", "", "", "")]
        [InlineData("Language", "eng", "", "", "2001,Article,Cell,eng|2003,Loan,Dune,eng")]
        [InlineData("Language", "eng", "Publisher", "Ace%", "2003,Loan,Dune,eng,Ace Books")]
        public void WorldCatInformationMatchesEveryPair(string type, string value, string type2, string value2, string expected)
        {
            Dictionary<string, string> pairs = new Dictionary<string, string> { { type, value } };
            if (type2 != "")
            {
                // Every case uses a second key that differs from the first, which Dictionary.Add
                // requires.
                pairs.Add(type2, value2);
            }
            DataTable table = BorrowingReports.GenerateWorldCatInformationReport(new WorldCatInformationRequest { BeginDate = D(3, 1), EndDate = D(4, 1), Sites = S(""), Groups = G(), TypeParameters = pairs }).ResultsTable;
            Assert.Equal(expected, Flat(table));
            // The result has three fixed columns, then one column per pair in the dictionary's key
            // order.
            Assert.Equal("Transaction Number,Request Type,Title," + string.Join(",", pairs.Keys), string.Join(",", table.Columns.Cast<DataColumn>()));
        }
    }
}

/*
 * Runs the document delivery pages through LendingPagesTests.Generate with the start of this
 * area's data range and checks that the scraped rows contain the expected parameter summary and
 * table. The local Generate adds the area folder to the page name, and Day formats a day of the
 * month in the US short form the pages use. Field pairs give a label and the value to post, and a
 * null value unchecks that box.
 */
using System;
using Xunit;

namespace WebReports.Tests
{
    /// <summary>
    /// Issue 9: the Document Delivery pages over HTTP on Data/40-documentdelivery.sql, 2023-03-01 to
    /// 2023-03-04; the expected rows are DocumentDeliveryReportsTests' tables as the grids show them.
    /// </summary>
    [Collection("WebApp")]
    public class DocumentDeliveryPagesTests
    {
        private readonly WebAppFixture app;

        public DocumentDeliveryPagesTests(WebAppFixture app)
        {
            this.app = app;
        }

        private string Generate(string page, bool chart, params string[] fields)
        {
            return LendingPagesTests.Generate(app, "DocumentDelivery/" + page, new DateTime(2023, 3, 1), chart, fields);
        }

        private static string Day(int day)
        {
            // For example Day(2) gives the second day of the month as the grid prints it.
            return new DateTime(2023, 3, day).ToString(LendingPagesTests.Us);
        }

        [Fact]
        public void CancellationReasonsShowsTheSitesCancellationsPerReason()
        {
            // Unchecks All sites and checks MAIN, so the summary lists MAIN and only its
            // cancellations are counted.
            string page = Generate("CancellationReasons.aspx", false, "All", null, "MAIN", "on");
            Assert.Contains("Sites,MAIN;Reason,Articles,Loans,Total;(none),0,1,1;Not owned,1,0,1", page);
        }

        [Fact]
        public void MostFilledJournalsShowsJournalsWithTheLeastNumberOfFilledArticles()
        {
            // Only journals with at least two filled requests remain.
            string page = Generate("MostFilledJournals.aspx", false, "Number of Requests", "2");
            Assert.Contains("Number of Requests,2;Sites,All;Journal Title,Number of Requests;Journal A,3", page);
        }

        [Fact]
        public void RequestsByDepartmentAndUserStatusShowsAStatusColumnPerStatusWithTotals()
        {
            // The page adds a Total row that the report table lacks.
            Assert.Contains("Department,(none),Faculty,Graduate,Undergraduate,Total;(none),1,0,0,0,1;Biology,0,3,2,0,5;History,0,1,0,2,3;Total,1,4,2,2,9",
                Generate("RequestsByDepartmentAndUserStatus.aspx", false));
        }

        [Fact]
        public void RequestsFilledByDayShowsFilledRequestsPerDayWithChartAndTotals()
        {
            // Passing true requires a chart image on the page; the rows end with a Total row
            // summing each column.
            Assert.Contains("Date,Articles,Loans,Total;" + Day(1) + ",1,0,1;" + Day(2) + ",2,0,2;" + Day(3) + ",1,1,2;Total,4,1,5",
                Generate("RequestsFilledByDay.aspx", true));
        }

        [Fact]
        public void RequestsReceivedByDayShowsTheSitesRequestsPerDayWithChartAndTotals()
        {
            // The same site switch as above, with EAST in place of MAIN.
            string page = Generate("RequestsReceivedByDay.aspx", true, "All", null, "EAST", "on");
            Assert.Contains("Sites,EAST;Date,Articles,Loans,Total;" + Day(1) + ",0,1,1;" + Day(2) + ",1,0,1;" + Day(3) + ",0,1,1;Total,1,2,3", page);
        }
    }
}

using System;
using System.Text.RegularExpressions;
using Xunit;

namespace WebReports.Tests
{
    /// <summary>
    /// The turnaround pages over HTTP on Data/50-turnaround.sql, three days from the day given in
    /// March 2024; the expected rows are the step times of TurnaroundReportsTests' data as the
    /// grids show them, the footer adding up the step averages.
    /// </summary>
    [Collection("WebApp")]
    public class TurnaroundPagesTests
    {
        private readonly WebAppFixture app;

        public TurnaroundPagesTests(WebAppFixture app)
        {
            this.app = app;
        }

        /// <summary>
        /// Generates the page with detailed records asked for one request type only; expects that
        /// many detailed grids and each "|"-separated run of rows.
        /// </summary>
        [Theory]
        [InlineData("Borrowing/TurnaroundTime.aspx", 2, "Loans", 1, "Detailed Loan Records,Yes;Sites,All;Groups,All;Step,Requests,Average Days;Sent to Received,1,3;Received to Delivered,1,0;Total,,3.00" +
            "|Received to Delivered,1,2;Total,,5.00;Transaction Number,Sent,Received,Delivered,Sent to Received,Received to Delivered,Turnaround Days;5003,3/5/2024 12:00:00 AM,3/8/2024 12:00:00 AM,3/10/2024 12:00:00 AM,3,2,5" +
            "|Sent to Received,2,3;Received to Delivered,2,1;Total,,4.00|Created to Sent,2,0.5;Sent to Received,2,3;Received to Delivered,2,1;Total,,4.50")]
        [InlineData("Borrowing/ElecDelTurnaroundTime.aspx", 1, "Articles", 2, "Sent to Received,1,2;Received to Delivered,1,0;Total,,2.00;Transaction Number|;5001,3/1/2024 12:00:00 PM,3/3/2024 12:00:00 PM,3/3/2024 12:00:00 PM,2,0,2" +
            "|Created to Sent,1,0.5;Sent to Received,1,2;Received to Delivered,1,0;Total,,2.50|;5001,3/1/2024 12:00:00 AM,3/1/2024 12:00:00 PM,3/3/2024 12:00:00 PM,3/3/2024 12:00:00 PM,0.5,2,0,2.5")]
        [InlineData("Lending/TurnaroundTime.aspx", 1, "Loans", 1, "Received to Shipped,1,1;Total,,1.00;Step|Received to Shipped,1,3;Total,,3.00;Transaction Number,Received,Shipped,Received to Shipped,Turnaround Days;" +
            "5102,3/3/2024 12:00:00 AM,3/6/2024 12:00:00 AM,3,3|Received to Shipped,2,2;Total,,2.00")]
        [InlineData("DocumentDelivery/TurnaroundTime.aspx", 1, "Articles", 1, "Created to Delivered,2,1;Total,,1.00;Transaction Number,Created,Delivered,Created to Delivered,Turnaround Days;" +
            "5201,3/1/2024 12:00:00 AM,3/2/2024 12:00:00 PM,1.5,1.5;5202,3/2/2024 12:00:00 AM,3/2/2024 12:00:00 PM,0.5,0.5;Step|Created to Delivered,1,2;Total,,2.00;Step|Created to Delivered,3,1.33;Total,,1.33")]
        [InlineData("DocumentDelivery/ElecDelTurnaroundTime.aspx", 1, "Articles", 1, "Created to Delivered,1,1.5;Total,,1.50;Transaction Number,Created,Delivered,Created to Delivered,Turnaround Days;5201,3/1/2024 12:00:00 AM,3/2/2024 12:00:00 PM,1.5,1.5")]
        public void ShowsStepAveragesWithTotalAndTheDetailedRecordsAskedFor(string page, int day, string detailed, int grids, string expected)
        {
            string rows = LendingPagesTests.Generate(app, page, new DateTime(2024, 3, day), true, "Show Detailed Records for " + detailed, "on");
            Assert.Equal(grids, Regex.Matches(rows, "Transaction Number,").Count);
            foreach (string part in expected.Split('|'))
            {
                Assert.Contains(part, rows);
            }
        }
    }
}
